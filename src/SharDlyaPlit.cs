/*
 * Lets this object press plates: entering a trigger tagged plita plays a sound, staying calls
 * Najatie(true) on every physics step, and leaving calls Najatie(false).
 */
using UnityEngine;

public class SharDlyaPlit : MonoBehaviour {
  public AudioClip stonedown;
  public AudioSource AudioSo;

  private void OnTriggerEnter(Collider other) {
    if (other.tag == "plita") {
      AudioSo.pitch = 0.9f;
      AudioSo.PlayOneShot(stonedown, 0.8f);
    }
  }

  private void OnTriggerStay(Collider other) {
    if (other.tag == "plita") {
      other.GetComponent<plita_scr>().Najatie(true);
    }
  }

  private void OnTriggerExit(Collider other) {
    if (other.tag == "plita") {
      other.GetComponent<plita_scr>().Najatie(false);
    }
  }
}
