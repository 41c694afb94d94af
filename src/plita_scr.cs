using UnityEngine;

/// <summary>
/// Pressure plate: while a ball presses it, it sits lower and what it holds shut is open.
/// </summary>
public class plita_scr : MonoBehaviour {
  public GameObject zakrivaet;
  public float glubina = 0.1f;
  private bool najata;

  /// <summary>
  /// Pressed, the plate sinks and opens what it holds shut; released, it springs back and shuts it
  /// again. A call that repeats the current state changes nothing.
  /// </summary>
  public void Najatie(bool naj) {
    if (naj != najata) {
      najata = naj;
      transform.Translate(0, naj ? -glubina : glubina, 0);
      zakrivaet.SetActive(!naj);
    }
  }
}
