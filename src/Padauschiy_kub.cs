/*
 * Makes a block fall one second after Upast: physics is enabled, a fall sound plays at a random
 * pitch, and the block is destroyed 3 seconds later.
 */
using UnityEngine;

public class Padauschiy_kub : MonoBehaviour {
  public AudioClip stonefall;
  public AudioSource AudioSo;

  public void Upast() {
    Invoke("UpastInvoke", 1f);
  }

  private void UpastInvoke() {
    transform.GetComponent<Rigidbody>().isKinematic = false;
    AudioSo.pitch = Random.Range(1.8f, 2.1f);
    AudioSo.PlayOneShot(stonefall, 0.8f);
    Destroy(gameObject, 3);
  }
}
