/*
 * Shows the first child once per install, marked by the "obuchenie1" PlayerPrefs key, and freezes
 * game time while it is open.
 */
using UnityEngine;

public class obuchenie : MonoBehaviour {

	void Start () {
        if (PlayerPrefs.HasKey("obuchenie1"))
        {
            this.enabled = false;
        }
        else
        {
            PlayerPrefs.SetInt("obuchenie1", 1);
            PlayerPrefs.Save();

            transform.GetChild(0).gameObject.SetActive(true);
            // With timeScale 0, anything driven by Time.deltaTime stays still until ZakritOK runs.
            Time.timeScale = 0;

        }
    }

    public void ZakritOK()
    {
        gameObject.SetActive(false);
        // Resumes the game at 1.25 times normal speed.
        Time.timeScale = 1.25f;
    }
}
