using UnityEngine;

/// <summary>
/// Parent of the coloured tiles tagged red and blue; Sphera counts each tile once in red or blue.
/// </summary>
public class plita_cvetnaya : MonoBehaviour {
  public int red;
  public int blue;
  public Transform najato;
  public GameObject vorotaRed;
  public GameObject vorotaBlue;

  /// <summary>
  /// Once every tile of the colour under this object has been counted, that colour's gate is destroyed.
  /// </summary>
  public void DestroyColor(bool isBlue) {
    string cvet = isBlue ? "blue" : "red";
    int vsego = 0;
    for (int i = 0; i < transform.childCount; i++) {
      if (transform.GetChild(i).tag == cvet) {
        vsego++;
      }
    }
    if ((isBlue ? blue : red) == vsego) {
      Destroy(isBlue ? vorotaBlue : vorotaRed);
    }
  }
}
