/*
 * Drives the level-select and in-game menus: it scrolls a row of level buttons, tracks the
 * selected 1-based level, grades a finished run in stars by its time and stores progress in
 * PlayerPrefs. Key LastOpend holds the last chosen level, and a key named by the level number
 * holds that level's best star count. SmenaUrovna on the same object spawns the chosen level and
 * calls OpenFinishMenu and then SaveFinish when the last finish is reached; OpenFinishMenu caches
 * the time that SaveFinish reads. isFail blocks pausing while the fail or finish menu is up, and
 * isNext lets NextLevelAfterFinish advance only after a finish.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menuska : MonoBehaviour {
  [Header("Knopki")]
  [Space(10)]
  public GameObject menu1;

  public GameObject menu2;
  public GameObject menu3;
  public GameObject menufinish;
  public GameObject menuFail;
  public RectTransform BtnParent;
  public Button butStart;
  /// <summary>
  /// Index into btnpos of the current scroll position; it is clamped to 0..childCount-4 wherever it
  /// changes.
  /// </summary>
  private int btnnompos = 0;
  private bool pausaactive = false;
  private bool isFail = false;
  private float timelevel;
  public GameObject zvez1;
  public GameObject zvez2;
  public GameObject zvez3;
  public bool isNext = false;
  public GameObject proideno25;
  public GameObject rateOnFinish;
  /// <summary>
  /// Local x of BtnParent for each scroll index, stepping by -100 from -150; index 7, for example,
  /// gives -850.
  /// </summary>
  private int[] btnpos = new int[26] { -150, -250, -350, -450, -550, -650, -750, -850, -950, -1050, -1150, -1250, -1350, -1450, -1550, -1650, -1750, -1850, -1950, -2050, -2150, -2250, -2350, -2450, -2550, -2650 };
  /// <summary>
  /// Per-level times (index = level - 1) a run must beat for two stars; triZvezdi holds the
  /// stricter three-star limits.
  /// </summary>
  private float[] dveZvezdi = new float[] { 30f, 20f, 34f, 17f, 29f, 40f, 25f, 23f, 21f, 15.5f, 16.5f, 12f, 43f, 36f, 65f, 32f, 9f, 73f, 70f, 36.5f, 30f, 40f, 19f, 56f, 31f };
  private float[] triZvezdi = new float[] { 25f, 17.5f, 31.5f, 15f, 23f, 37f, 22.5f, 21f, 18.5f, 14f, 14.5f, 10.5f, 40f, 31.5f, 60f, 26f, 7.5f, 65f, 63f, 30f, 28f, 30f, 15.5f, 48f, 27f };
  private int rastoyanieKnopok = 0;
  /// <summary>
  /// 1-based number of the selected level, so the arrays and button children are indexed with
  /// nomerCurrentLevel - 1.
  /// </summary>
  private int nomerCurrentLevel = 1;
  private int nomerUr;
  private CamposScript camposscr;
  private SmenaUrovna smenaUrovna;

  private void Start() {
    camposscr = transform.GetComponent<CamposScript>();
    smenaUrovna = transform.GetComponent<SmenaUrovna>();
    // Child 0 of a button marks it as selected; the first button stays marked unless a save
    // selects another.
    BtnParent.GetChild(0).GetChild(0).gameObject.SetActive(true);
    //==========Если есть сохранение=========
    if (PlayerPrefs.HasKey("LastOpend")) {
      // SmenaUrovna counts levels from 0, hence the -1.
      smenaUrovna.nomLevela = PlayerPrefs.GetInt("LastOpend") - 1;
      nomerCurrentLevel = PlayerPrefs.GetInt("LastOpend");
      for (int i = 0; i < BtnParent.childCount; i++) {
        BtnParent.GetChild(i).GetChild(0).gameObject.SetActive(false);
      }
      BtnParent.GetChild(nomerCurrentLevel - 1).GetChild(0).gameObject.SetActive(true);
      // Scrolls so the saved level sits third from the left where possible: level 10 gives index 7
      // and x -850, while levels 1 to 3 clamp to index 0.
      btnnompos = nomerCurrentLevel - 3;
      btnnompos = Mathf.Clamp(btnnompos, 0, BtnParent.childCount - 4);
      BtnParent.localPosition = new Vector3(btnpos[btnnompos], 0, 0);
    }
  }

  public void QualityUp() {
    QualitySettings.IncreaseLevel(true);
  }

  public void QualityDown() {
    QualitySettings.DecreaseLevel(true);
  }

  public void YouFail(bool openss) {
    // isFail also suppresses the pause toggle while the fail menu is shown; clearing isNext stops
    // a later NextLevelAfterFinish.
    isFail = openss;
    menuFail.SetActive(openss);
    isNext = false;
  }

  public void OpenFinishMenu(bool opens) {
    menufinish.SetActive(opens);
    isFail = opens;
    if (opens) {
      // The time is cached here because SaveFinish reads it and must run after this call.
      timelevel = transform.GetComponent<ControlStates>().timeLevel;
      // A lower time earns more stars; for level 1 a time of 22 is not under 25 but is under 30,
      // giving two stars.
      if (timelevel < triZvezdi[nomerCurrentLevel - 1]) {
        zvez3.SetActive(true);
        zvez2.SetActive(true);
        zvez1.SetActive(true);
      }
      else if (timelevel < dveZvezdi[nomerCurrentLevel - 1]) {
        zvez2.SetActive(true);
        zvez1.SetActive(true);
      }
      else {
        zvez1.SetActive(true);
      }

      isNext = true;
      // rateOnFinish appears only for levels 5 and above.
      if (nomerCurrentLevel > 4) {
        rateOnFinish.SetActive(true);
      }
    }
    else {
      // Closing hides every star so the next finish starts from none.
      zvez1.SetActive(false);
      zvez2.SetActive(false);
      zvez3.SetActive(false);
    }
  }

  public void NextLevelAfterFinish() {
    // Only advances when there is a next button, it is unlocked and a finish just happened;
    // GetChild(nomerCurrentLevel) is the next level because children are zero-based.
    if (nomerCurrentLevel < BtnParent.childCount && BtnParent.GetChild(nomerCurrentLevel).GetComponent<Button>().interactable && isNext) {
      smenaUrovna.nomLevela++;
      nomerCurrentLevel++;
      for (int i = 0; i < BtnParent.childCount; i++) {
        BtnParent.GetChild(i).GetChild(0).gameObject.SetActive(false);
      }
      BtnParent.GetChild(nomerCurrentLevel - 1).GetChild(0).gameObject.SetActive(true);
      // Saving LastOpend here makes the next launch reopen the advanced level.
      PlayerPrefs.SetInt("LastOpend", nomerCurrentLevel);
      btnnompos = nomerCurrentLevel - 3;
      btnnompos = Mathf.Clamp(btnnompos, 0, BtnParent.childCount - 4);
      BtnParent.localPosition = new Vector3(btnpos[btnnompos], 0, 0);
      // Shown once: the proideno25 key is written the first time the level number reaches 24 and
      // is checked on every later pass.
      if (nomerCurrentLevel == 24) {
        if (!PlayerPrefs.HasKey("proideno25")) {
          PlayerPrefs.SetInt("proideno25", 42);
          PlayerPrefs.Save();
          proideno25.SetActive(true);
        }
      }
    }
  }

  public void SaveFinish() {
    // Three stars always overwrite; two are written only over a lower or absent value (GetInt
    // returns 0 when absent); one is written only if nothing is stored, so a better saved result
    // is never lowered.
    if (timelevel < triZvezdi[nomerCurrentLevel - 1]) {
      PlayerPrefs.SetInt(nomerCurrentLevel.ToString(), 3);
    }
    else if (timelevel < dveZvezdi[nomerCurrentLevel - 1]) {
      if (PlayerPrefs.GetInt(nomerCurrentLevel.ToString()) < 2) {
        PlayerPrefs.SetInt(nomerCurrentLevel.ToString(), 2);
      }
    }
    else {
      if (!PlayerPrefs.HasKey(nomerCurrentLevel.ToString())) {
        PlayerPrefs.SetInt(nomerCurrentLevel.ToString(), 1);
      }
    }
    PlayerPrefs.Save();
  }

  /// <summary>
  /// Key i holds the stars of level i, whose button is child i-1; a saved level also removes the
  /// lock (child 1) of button i, unlocking the next level, if there is one.
  /// </summary>
  public void LoadSaveLevels() {
    // Runs to childCount inclusive because key i unlocks button i: key 3 holding 2 hides the lock
    // of button index 3 and lights star children 3 and 4 of button index 2.
    for (int i = 0; i < BtnParent.childCount + 1; i++) {
      int j = i - 1;
      if (PlayerPrefs.HasKey(i.ToString())) {
        // The last level's key has no following button to unlock.
        if (i < BtnParent.childCount) {
          BtnParent.GetChild(j + 1).GetChild(1).gameObject.SetActive(false);
        }
        if (PlayerPrefs.GetInt(i.ToString()) == 1) {
          BtnParent.GetChild(j).GetChild(3).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt(i.ToString()) == 2) {
          BtnParent.GetChild(j).GetChild(3).gameObject.SetActive(true);
          BtnParent.GetChild(j).GetChild(4).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt(i.ToString()) == 3) {
          BtnParent.GetChild(j).GetChild(3).gameObject.SetActive(true);
          BtnParent.GetChild(j).GetChild(4).gameObject.SetActive(true);
          BtnParent.GetChild(j).GetChild(5).gameObject.SetActive(true);
        }
      }
    }
  }

  public void MenuPausi() {
    // Ignored while isFail is set. Pausing shows child 1 of menu3 and freezes time with timeScale
    // 0; unpausing restores 1 and clears isNext.
    if (!isFail) {
      pausaactive = !pausaactive;
      menu3.transform.GetChild(1).gameObject.SetActive(pausaactive);
      if (pausaactive) {
        Time.timeScale = 0;
      }
      else {
        Time.timeScale = 1;
        isNext = false;
      }
    }
  }

  public void MenuPausiClosed() {
    if (!isFail) {
      // Toggles like MenuPausi but always resumes time and leaves isNext untouched.
      pausaactive = !pausaactive;
      menu3.transform.GetChild(1).gameObject.SetActive(pausaactive);
      Time.timeScale = 1;
    }
  }

  public void btnPravo() {
    // Scrolls one step; the clamp stops at index 0 at the near end and at childCount - 4 at the
    // far end.
    btnnompos++;
    btnnompos = Mathf.Clamp(btnnompos, 0, BtnParent.childCount - 4);
    BtnParent.localPosition = new Vector3(btnpos[btnnompos], 0, 0);
  }

  public void btnLevo() {
    btnnompos--;
    btnnompos = Mathf.Clamp(btnnompos, 0, BtnParent.childCount - 4);
    BtnParent.localPosition = new Vector3(btnpos[btnnompos], 0, 0);
  }

  public void btnViborUrovnya(int nomerurovnya) {
    // Picks are ignored while the conveyor in SmenaUrovna is still sliding.
    if (!smenaUrovna.isChangePos()) {
      nomerCurrentLevel = nomerurovnya;
      for (int i = 0; i < BtnParent.childCount; i++) {
        BtnParent.GetChild(i).GetChild(0).gameObject.SetActive(false);
      }
      // The level is spawned even when locked; an active child 1 means locked, which disables
      // Start and moves the level's objects to layer 5 through Zatemnenie.
      smenaUrovna.SmenaNomera(nomerurovnya - 1);
      BtnParent.GetChild(nomerurovnya - 1).GetChild(0).gameObject.SetActive(true);
      if (BtnParent.GetChild(nomerurovnya - 1).GetChild(1).gameObject.activeInHierarchy) {
        butStart.interactable = false;
        transform.GetComponent<SmenaUrovna>().Zatemnenie();
      }
      else {
        butStart.interactable = true;
        // Only unlocked picks are stored as LastOpend.
        PlayerPrefs.SetInt("LastOpend", nomerurovnya);
      }
    }
  }

  public void RateGame() {
    Application.OpenURL("market://details?id=APP_ID_PLACEHOLDER");
  }
}
