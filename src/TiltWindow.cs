/*
 * Tilts the object from its starting rotation toward the mouse: the pointer's offset from screen
 * center, normalized to -1..1 and smoothed, scales range into degrees.
 */
using UnityEngine;

public class TiltWindow : MonoBehaviour
{
  public Vector2 range = new Vector2(5f, 3f);
  private Transform mTrans;
  private Vector2 mRot = Vector2.zero;
  private Quaternion mStart;

  void Start()
  {
    mTrans = transform;
    mStart = mTrans.localRotation;
  }

  void Update()
  {
    Vector3 pos = Input.mousePosition;

    float halfWidth = Screen.width * 0.5f;
    float halfHeight = Screen.height * 0.5f;

    float x = Mathf.Clamp((pos.x - halfWidth) / halfWidth, -1f, 1f);
    float y = Mathf.Clamp((pos.y - halfHeight) / halfHeight, -1f, 1f);
    mRot = Vector2.Lerp(mRot, new Vector2(x, y), Time.deltaTime * 5f);

    // A pointer at the right edge eases toward 5 degrees of yaw with the default range.
    mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * range.y, mRot.x * range.x, 0f);
  }
}
