/*
 * Exposes Application.Quit through a public instance method that other components can call.
 */
using UnityEngine;

public class ApplicationManager : MonoBehaviour
{
  public void Quit()
  {
    Application.Quit();
  }
}
