/*
 * Toggles sound for seven inspector-assigned objects by enabling or disabling each one's
 * AudioSource. It uses the same on/off icon pair and the same "zvukOn" key and values as the main
 * camera toggle, so a choice made with either carries over to the other and across scenes. Start
 * only applies the off state, and OnOffZvuk flips boolZvuka, the icons, the stored value and all
 * seven sources together.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Zvuk_On_Off2 : MonoBehaviour
{
    #region Variables
    private GameObject imgOn;
    private GameObject imgOff;

    /// <summary>
    /// Each of these seven Transforms needs an AudioSource component, because GetComponent is
    /// called on it at Start and on every toggle.
    /// </summary>
    public Transform shar1;
    public Transform shar2;
    public Transform shar3;
    public Transform shar4;

    public Transform shar11;
    public Transform shar22;
    public Transform shar33;

    private bool boolZvuka = true;
    #endregion

    void Start()
    {
        imgOn = transform.GetChild(0).GetChild(0).gameObject;
        imgOff = transform.GetChild(0).GetChild(1).gameObject;

        // When sound is on, nothing here enables the sources, so they keep whatever state the
        // scene gave them.
        if (PlayerPrefs.HasKey("zvukOn") && PlayerPrefs.GetInt("zvukOn") == -1)
        {
            imgOn.SetActive(false);
            imgOff.SetActive(true);
            shar1.GetComponent<AudioSource>().enabled = false;
            shar2.GetComponent<AudioSource>().enabled = false;
            shar3.GetComponent<AudioSource>().enabled = false;
            shar4.GetComponent<AudioSource>().enabled = false;

            shar11.GetComponent<AudioSource>().enabled = false;
            shar22.GetComponent<AudioSource>().enabled = false;
            shar33.GetComponent<AudioSource>().enabled = false;

            boolZvuka = false;
        }
    }
    
    /// <summary>
    /// Called from the button. Each press writes the new state to PlayerPrefs, so the next Start in
    /// any scene reads it.
    /// </summary>
    public void OnOffZvuk()
    {
        if (boolZvuka)
        {
            imgOn.SetActive(false);
            imgOff.SetActive(true);
            boolZvuka = false;
            PlayerPrefs.SetInt("zvukOn", -1);
            shar1.GetComponent<AudioSource>().enabled = false;
            shar2.GetComponent<AudioSource>().enabled = false;
            shar3.GetComponent<AudioSource>().enabled = false;
            shar4.GetComponent<AudioSource>().enabled = false;
            shar11.GetComponent<AudioSource>().enabled = false;
            shar22.GetComponent<AudioSource>().enabled = false;
            shar33.GetComponent<AudioSource>().enabled = false;
        }
        else
        {
            imgOn.SetActive(true);
            imgOff.SetActive(false);
            boolZvuka = true;
            PlayerPrefs.SetInt("zvukOn", 1);
            shar1.GetComponent<AudioSource>().enabled = true;
            shar2.GetComponent<AudioSource>().enabled = true;
            shar3.GetComponent<AudioSource>().enabled = true;
            shar4.GetComponent<AudioSource>().enabled = true;
            shar11.GetComponent<AudioSource>().enabled = true;
            shar22.GetComponent<AudioSource>().enabled = true;
            shar33.GetComponent<AudioSource>().enabled = true;
        }
    }
}
