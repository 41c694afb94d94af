/*
 * Toggles the main camera's AudioSource with a button whose first child holds an on icon and an
 * off icon. The choice is kept in the "zvukOn" PlayerPrefs key as -1 for off and 1 for on. Start
 * applies a stored off state so the icon and sound match after a scene load, and boolZvuka tracks
 * the current state between presses.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Zvuk_On_Off : MonoBehaviour
{
    #region Variables
    private GameObject imgOn;
    private GameObject imgOff;
    private Transform cam;
    private bool boolZvuka = true;
    #endregion

    #region Start
    void Start()
    {
        cam = GameObject.Find("Main Camera").transform;
        imgOn = transform.GetChild(0).GetChild(0).gameObject;
        imgOff = transform.GetChild(0).GetChild(1).gameObject;

        // With no key, or any value other than -1, the scene's own icon and audio settings stay as
        // they are.
        if (PlayerPrefs.HasKey("zvukOn") && PlayerPrefs.GetInt("zvukOn") == -1)
        {
            imgOn.SetActive(false);
            imgOff.SetActive(true);
            cam.GetComponent<AudioSource>().enabled = false;
            boolZvuka = false;
        }
    }
    #endregion

    public void OnOffZvuk()
    {
        if (boolZvuka)
        {
            imgOn.SetActive(false);
            imgOff.SetActive(true);
            boolZvuka = false;
            PlayerPrefs.SetInt("zvukOn", -1);
            cam.GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            imgOn.SetActive(true);
            imgOff.SetActive(false);
            boolZvuka = true;
            PlayerPrefs.SetInt("zvukOn", 1);
            cam.GetComponent<AudioSource>().enabled = true;
        }
    }
}
