using UnityEngine;

/// <summary>
/// Tilts the board from the device's accelerometer while tilting is allowed; the maze scene starts it
/// off and the red spawner allows it, a bonus level starts it on.
/// </summary>
public class rotation : MonoBehaviour {
  public Transform doska;
  public bool razresheno;
  public float naklon = 20;
  private Quaternion nachalo;

  // Use this for initialization
  private void Start() {
    nachalo = doska.localRotation;
  }

  // Update is called once per frame
  private void Update() {
    if (razresheno) {
      // Tipping the device forward turns the board about x and sideways about z, naklon degrees at 1 g.
      doska.localRotation = nachalo * Quaternion.Euler(Input.acceleration.y * naklon, 0, -Input.acceleration.x * naklon);
    }
  }

  public void Razreshenie(bool razr) {
    razresheno = razr;
  }
}
