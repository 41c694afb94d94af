using UnityEngine;

public class NoSleep : MonoBehaviour {
  // Use this for initialization
  private void Start() {
    // Stops the screen dimming during play, since input comes from tilting, not touch.
    Screen.sleepTimeout = SleepTimeout.NeverSleep;
  }
}
