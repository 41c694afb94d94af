/*
 * Handles a colored ball: it plays impact sounds, presses plates, counts colored tiles and reports
 * finish or failure to bonusLVLosn on the iScripts object. Falling below y -10 or touching a konec
 * collider fails the level, and entering the finish trigger of its own color passes it. enabled
 * doubles as an in-play flag: once the ball fails or finishes, the component is disabled, and the
 * checks on enabled stop further trigger and konec effects, since Unity still sends physics
 * callbacks to disabled scripts.
 */
using UnityEngine;

public class Sphera : MonoBehaviour {
  public bool gr_shar;
  public bool re_shar;
  public bool bl_shar;
  public AudioClip hit;
  public AudioClip hit2;
  public AudioClip stonedown;
  private AudioSource AudioSo;
  private float speedSphere;
  private Vector3 lastpos;
  public Material osnMaterial;

  // Use this for initialization
  private void Start() {
    AudioSo = GetComponent<AudioSource>();
  }

  // Update is called once per frame
  private void Update() {
    Padenie();
  }

  private void itsSpeed() {
    // Distance moved since the last call, times 40, clamped to 0..5, then negated and scaled by
    // 30: a move of 0.05 gives 2 and ends as -60.
    speedSphere = Mathf.Clamp(Vector3.Distance(lastpos, transform.position) * 40, 0, 5);
    print(speedSphere);
    lastpos = transform.position;
    speedSphere = -speedSphere * 30;
  }

  private void OnCollisionEnter(Collision collision) {
    if (collision.collider.name == "steni") {
      AudioSo.pitch = Random.Range(0.8f, 1);
      AudioSo.PlayOneShot(hit, 0.25f);
    }

    if (enabled && collision.collider.tag == "konec") {
      GetComponent<MeshRenderer>().material = osnMaterial;
      // The spark effect is copied from a scene object chosen by this ball's name.
      if (transform.name == "Sphere_re") {
        Instantiate(GameObject.Find("iskri_red").transform, transform.position, Quaternion.identity);
      }
      else if (transform.name == "Sphere_gr") {
        Instantiate(GameObject.Find("iskri_green").transform, transform.position, Quaternion.identity);
      }
      else if (transform.name == "Sphere_bl") {
        Instantiate(GameObject.Find("iskri_blue").transform, transform.position, Quaternion.identity);
      }
      GameObject.Find("iScripts").GetComponent<bonusLVLosn>().YouFail();
      enabled = false;
      AudioSo.PlayOneShot(hit2, 0.8f);
    }
  }

  private void OnTriggerEnter(Collider other) {
    if (enabled) {
      if (other.tag == "plita") {
        other.GetComponent<plita_scr>().Najatie(true);
        AudioSo.pitch = 1f;
        AudioSo.PlayOneShot(stonedown, 0.8f);
      }
      if (other.tag == "red") {
        // Renaming the tile to est makes it count only once toward the parent's red total; later
        // entries skip the count and sound but still set najato and call DestroyColor.
        if (other.name != "est") {
          other.transform.parent.GetComponent<plita_cvetnaya>().red++;
          other.name = "est";
          AudioSo.pitch = 0.8f;
          AudioSo.PlayOneShot(stonedown, 0.8f);
        }
        other.transform.parent.GetComponent<plita_cvetnaya>().najato = other.transform;
        other.transform.parent.GetComponent<plita_cvetnaya>().DestroyColor(false);
      }
      if (other.tag == "blue") {
        // Blue tiles use the same once-only counting.
        if (other.name != "est") {
          other.transform.parent.GetComponent<plita_cvetnaya>().blue++;
          other.name = "est";
          AudioSo.pitch = 1.2f;
          AudioSo.PlayOneShot(stonedown, 0.8f);
        }
        other.transform.parent.GetComponent<plita_cvetnaya>().najato = other.transform;
        other.transform.parent.GetComponent<plita_cvetnaya>().DestroyColor(true);
      }
      if (other.tag == "padaet") {
        other.GetComponent<Padauschiy_kub>().Upast();
      }
      // A finish of another color only returns; the matching one reports success, destroys the
      // ball after 0.3 s and disables it so it cannot report twice.
      if (other.tag == "finish_blue") {
        if (bl_shar) {
          GameObject.Find("iScripts").GetComponent<bonusLVLosn>().Proideno();
          Destroy(gameObject, 0.3f);
          enabled = false;
        }
        return;
      }
      else if (other.tag == "finish_red") {
        if (re_shar) {
          GameObject.Find("iScripts").GetComponent<bonusLVLosn>().Proideno();
          Destroy(gameObject, 0.3f);
          enabled = false;
        }
        return;
      }
      else if (other.tag == "finish_green") {
        if (gr_shar) {
          GameObject.Find("iScripts").GetComponent<bonusLVLosn>().Proideno();
          Destroy(gameObject, 0.3f);
          enabled = false;
        }
        return;
      }
    }
  }

  private void OnTriggerExit(Collider other) {
    // This is not guarded by enabled, so a plate is released even after the ball has finished or
    // failed.
    if (other.tag == "plita") {
      other.GetComponent<plita_scr>().Najatie(false);
    }
  }

  private void Padenie() {
    if (transform.position.y < -10) {
      GameObject.Find("iScripts").GetComponent<bonusLVLosn>().YouFail();
      Destroy(gameObject);
    }
  }
}
