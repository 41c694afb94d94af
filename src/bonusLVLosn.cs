using UnityEngine;

/// <summary>
/// Bonus ball level on "iScripts": shows the chosen level and counts the balls home. In the maze scene,
/// where SmenaUrovna sits beside it, it hands the ball's calls on to SmenaUrovna and Menuska.
/// </summary>
public class bonusLVLosn : MonoBehaviour {
  /// <summary>
  /// Set by karta before it loads scene 23: which bonus level (0 to 2) and how many balls must get home.
  /// </summary>
  public static int nomerUrovnaBonus;
  public static int kolichestvoSharow;
  public GameObject[] urovni;
  private int sharowOstalos;
  private Menuha1 menuha;
  private SmenaUrovna smenaUrovna;

  // Use this for initialization
  private void Start() {
    menuha = GetComponent<Menuha1>();
    smenaUrovna = GetComponent<SmenaUrovna>();
    for (int i = 0; i < urovni.Length; i++) {
      urovni[i].SetActive(i == nomerUrovnaBonus);
    }
    // An own copy, so a restart of the scene counts from the full number again.
    sharowOstalos = kolichestvoSharow;
  }

  /// <summary>
  /// A ball in its colour's finish; when every ball is home the win menu replaces the interface.
  /// </summary>
  public void Proideno() {
    if (smenaUrovna != null) {
      smenaUrovna.Proideno();
      return;
    }
    sharowOstalos--;
    if (sharowOstalos == 0) {
      menuha.menuViigrash.SetActive(true);
      menuha.menuInterfeisa.SetActive(false);
    }
  }

  /// <summary>
  /// A ball on konec or below y -10: the lose menu replaces the interface.
  /// </summary>
  public void YouFail() {
    if (smenaUrovna != null) {
      GetComponent<Menuska>().YouFail(true);
      return;
    }
    menuha.menuProigrish.SetActive(true);
    menuha.menuInterfeisa.SetActive(false);
  }
}
