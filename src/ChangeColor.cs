/*
 * Edits the color of this object's Renderer material, or of its Light when there is no Renderer,
 * through per-channel setters and a random opaque color on pointer click. Objects with neither
 * component are left unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ChangeColor : MonoBehaviour, IPointerClickHandler
{
  private void OnEnable()
  {
  }

  public void SetRed(float value)
  {
    OnValueChanged(value, 0);
  }

  public void SetGreen(float value)
  {
    OnValueChanged(value, 1);
  }

  public void SetBlue(float value)
  {
    OnValueChanged(value, 2);
  }

  public void OnValueChanged(float value, int channel)
  {
    // White is only a fallback; with neither component the edited color is discarded.
    Color color = Color.white;

    if (GetComponent<Renderer>() != null)
    {
      color = GetComponent<Renderer>().material.color;
    }
    else if (GetComponent<Light>() != null)
    {
      color = GetComponent<Light>().color;
    }

    // Color's indexer maps 0, 1 and 2 to red, green and blue, so SetRed(0.5) keeps green and blue.
    color[channel] = value;

    if (GetComponent<Renderer>() != null)
    {
      GetComponent<Renderer>().material.color = color;
    }
    else if (GetComponent<Light>() != null)
    {
      GetComponent<Light>().color = color;
    }
  }

  public void OnPointerClick(PointerEventData data)
  {
    if (GetComponent<Renderer>() != null)
    {
      GetComponent<Renderer>().material.color = new Color(Random.value, Random.value, Random.value, 1F);
    }
    else if (GetComponent<Light>() != null)
    {
      GetComponent<Light>().color = new Color(Random.value, Random.value, Random.value, 1F);
    }
  }
}
