/*
 * Moves levels in and out on a sliding conveyor and tracks how many finishes the current level
 * still needs. SmenaNomera spawns a level prefab and a carriage under levelParent and shifts the
 * slide target 40 units left; each frame Update slides levelParent toward it, scrolls the chain
 * texture and turns two wheels by the lever's rotation. While sliding, isChangePos reports true
 * and Menuska ignores level picks. Nachinaem attaches the level to the lever end once the slide
 * stops, and Proideno counts finishes down and opens the finish menu at zero.
 */
using UnityEngine;

public class SmenaUrovna : MonoBehaviour {
  [Header("Рычаг")]
  [Space(10)]
  public Transform richag;

  public Transform richagKonec;
  public Transform kolesoPr;
  public Transform kolesoLv;
  private float richagSpeed;
  /// <summary>
  /// Lever x angle from the previous frame, used to turn the wheels by the change.
  /// </summary>
  private float richagOld;

  [Header("Перевозка")]
  [Space(10)]
  public Transform levelParent;

  public Transform[] prefabiUrovney;
  public int nomLevela = 0;
  /// <summary>
  /// Slide target in steps of 40 units; it starts at 0 and drops by one per spawned level.
  /// </summary>
  private float parentposx;
  public Transform povozka;
  public Transform chain;
  private float chainGo;
  private Transform lvl;
  private Transform perevozka;
  /// <summary>
  /// The previous level and carriage, kept until the slide ends or the next spawn.
  /// </summary>
  private Transform oldlvl;
  private Transform oldperevozka;
  private bool changePos = false;
  private bool nachinaemBool;
  /// <summary>
  /// Finishes remaining in the current level.
  /// </summary>
  private int finali;

  private void Start() {
    richagOld = richag.localEulerAngles.x;
    //======если есть сохранение=======
    if (PlayerPrefs.HasKey("LastOpend")) {
      SmenaNomera(PlayerPrefs.GetInt("LastOpend") - 1);
    }
    else {
      SmenaNomera(0);
    }
  }

  private void Update() {
    PovorotShesterney();
    ParentChangePos();
  }

  public void VklSpawn(bool vkl) { //включение и выключение спавнов
    for (int i = 0; i < lvl.GetChild(0).childCount; i++) {
      if (lvl.GetChild(0).GetChild(i).tag == "spawn") {
        lvl.GetChild(0).GetChild(i).gameObject.SetActive(vkl);
      }
    }
  }

  public void Zakanchivaem() {
    richag.GetComponent<Animator>().SetBool("vnizu", true);
  }

  public void Zakancivaem2() {
    lvl.parent = null;
    lvl.parent = levelParent;
    // Respawns nomLevela, so a level advanced by Menuska before this call is the one loaded.
    SmenaNomera(nomLevela);
  }

  public void Nachinaem() {
    nachinaemBool = true;
  }

  private void PovorotShesterney() {
    // The wheel turn equals the lever's angle change this frame: moving from 30 to 25 degrees
    // turns each wheel 5 degrees about y.
    richagSpeed = richagOld - richag.localEulerAngles.x;
    richagOld = richag.localEulerAngles.x;
    kolesoPr.Rotate(0f, richagSpeed, 0f);
    kolesoLv.Rotate(0f, richagSpeed, 0f);
  }

  public void SmenaNomera(int nom) {
    nomLevela = nom;
    // A level two spawns old is removed after 2 seconds; the previous one stays to slide out.
    if (oldlvl != null) {
      Destroy(oldlvl.gameObject, 2);
      Destroy(oldperevozka.gameObject, 2);
    }
    oldlvl = lvl;
    oldperevozka = perevozka;
    lvl = Instantiate(prefabiUrovney[nomLevela], new Vector3(40, -9.84f, 14.25f), Quaternion.Euler(0, 90, 0));
    lvl.parent = levelParent;
    perevozka = Instantiate(povozka, new Vector3(49.8f, -7.5f, 22.6f), Quaternion.Euler(0, 180, 90));
    perevozka.parent = levelParent;
    // After the first spawn parentposx is -1, so levelParent slides to x -40.
    parentposx--;
    KolvoFinalov();
  }

  public void RestartUrovna() {
    // The fresh copy keeps the old position and is attached to the lever end; spawns are
    // re-enabled, the timer is zeroed and the finishes are recounted.
    Vector3 oldpos = lvl.position;
    Destroy(lvl.gameObject);
    lvl = Instantiate(prefabiUrovney[nomLevela], oldpos, Quaternion.Euler(0, 90, 0));
    lvl.parent = richagKonec;
    VklSpawn(true);
    transform.GetComponent<ControlStates>().timeLevel = 0;
    KolvoFinalov();
  }

  public void Zatemnenie() {
    for (int i = 0; i < lvl.GetChild(0).childCount; i++) {
      lvl.GetChild(0).GetChild(i).gameObject.layer = 5;
    }
  }

  /// <summary>
  /// The conveyor slides at 60 units per second toward parentposx*40; changePos stays true until
  /// it arrives, blocking level selection.
  /// </summary>
  private void ParentChangePos() {
    if (levelParent.position != new Vector3(parentposx * 40, 0, 0)) {
      // A 40-unit step at this speed takes about 0.67 s.
      levelParent.position = Vector3.MoveTowards(levelParent.position, new Vector3(parentposx * 40, 0, 0), 60 * Time.deltaTime);
      changePos = true;
      ChainPull();
    }
    else {
      // On arrival the outgoing level and carriage are removed at once.
      if (oldlvl != null) {
        Destroy(oldlvl.gameObject);
        Destroy(oldperevozka.gameObject);
      }
      if (nachinaemBool) {
        // Raising the lever and parenting the level to its end makes the level follow the lever;
        // this happens once per Nachinaem.
        richag.GetComponent<Animator>().SetBool("vnizu", false);
        lvl.parent = richagKonec;
        nachinaemBool = false;
      }
      changePos = false;
    }
  }

  public bool isChangePos() {
    return changePos;
  }

  private void ChainPull() {
    // The offset grows by 7 per second only while sliding, so the chain moves with the conveyor.
    chainGo += 7 * Time.deltaTime;
    chain.GetComponent<MeshRenderer>().material.SetTextureOffset("_MainTex", new Vector2(chainGo, 0));
  }

  private void KolvoFinalov() {
    // Recounted on each spawn and restart; it counts the direct children named fin under the
    // level's first child.
    finali = 0;
    for (int i = 0; i < lvl.GetChild(0).childCount; i++) {
      if (lvl.GetChild(0).GetChild(i).name == "fin") {
        finali++;
      }
    }
  }

  public void Proideno() {
    finali--;
    // Fires once: with two fin objects the second call reaches 0, and further calls go negative
    // and do nothing. OpenFinishMenu must come before SaveFinish because it caches the time.
    if (finali == 0) {
      print("konec");
      transform.GetComponent<Menuska>().OpenFinishMenu(true);
      transform.GetComponent<Menuska>().SaveFinish();
    }
  }
}
