/*
 * Plays a spawn sequence for a sphere and then hands it to play; children 0, 1 and 2 must be boom,
 * polet and sphera. polet moves to boom at 6 units per second; once within 0.1, sphera grows to
 * scale 0.68 in about 0.34 s and polet hides after 0.7 s. Three seconds after arrival sphera gets
 * physics and the level timer on iScripts is zeroed once; 2 seconds later boom hides,
 * rotation.Razreshenie(true) is called and the component disables itself.
 */
using UnityEngine;

public class SpawnSphare_red : MonoBehaviour {
  private Transform boom;
  private Transform polet;
  private Transform sphera;
  private float scalee;
  private bool zapusk;
  [Space(10)]
  private float timer1 = 0.7f;

  private float timer2 = 1f;
  private float timer3 = 3f;
  private float timer4 = 2f;

  // Use this for initialization
  private void Start() {
    zapusk = true;
    boom = transform.GetChild(0);
    polet = transform.GetChild(1);
    sphera = transform.GetChild(2);
  }

  // Update is called once per frame
  private void Update() {
    if (Vector3.Distance(boom.position, polet.position) > 0.1f) {
      polet.position = Vector3.MoveTowards(polet.position, boom.position, 6 * Time.deltaTime);
    }
    else {
      timer1 -= Time.deltaTime;
      scalee = Mathf.MoveTowards(scalee, 0.68f, 2 * Time.deltaTime);
      sphera.localScale = new Vector3(scalee, scalee, scalee);
      timer3 -= Time.deltaTime;
      if (timer1 < 0) {
        polet.gameObject.SetActive(false);
      }
    }
    if (Vector3.Distance(boom.position, polet.position) < 0.5f) {
      boom.gameObject.SetActive(true);
    }
    if (timer3 < 0) {
      sphera.GetComponent<Rigidbody>().isKinematic = false;
      if (zapusk) {
        GameObject.Find("iScripts").transform.GetComponent<ControlStates>().timeLevel = 0;
        print("gogogo");
        zapusk = false;
      }
      timer4 -= Time.deltaTime;
      if (timer4 < 0) {
        boom.gameObject.SetActive(false);
        GameObject.Find("iScripts").transform.GetComponent<rotation>().Razreshenie(true);
        enabled = false;
      }
    }
  }
}
