/*
 * Shows a slider value as a whole percentage on the attached Text, e.g. 0.456 becomes 46%.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class ShowSliderValue : MonoBehaviour
{

  public void UpdateLabel(float value)
  {
    Text guiText = GetComponent<Text>();

    if (guiText != null)
    {
      guiText.text = Mathf.RoundToInt(value * 100F) + "%";
    }
  }
}
