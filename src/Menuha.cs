/*
 * Handles level buttons: toggling the pause panels, recording the furthest level finished, and
 * reloading or switching scenes. Before each scene load it writes a nonzero GoGoBob coin count to
 * PlayerPrefs and resets the static stars, checkpoint index and HP to their level-start values.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menuha : MonoBehaviour
{
    public GameObject menuPausi;
    public GameObject menuInterfeisa;
    public GameObject menuProigrish;
    public GameObject menuViigrash;

    void Start()
    {
        // Gravity is roughly double the usual 9.81. The 1.25 time scale speeds up motion driven by
        // Time.deltaTime, and PauseOff and both scene loads restore that same 1.25.
        Physics.gravity = new Vector3(0, -19.81f, 0);
        Time.timeScale = 1.25f;

        if (PlayerPrefs.HasKey("zvukOn") && PlayerPrefs.GetInt("zvukOn") == -1)
        {
            GameObject.Find("Main Camera").transform.GetComponent<AudioSource>().enabled = false;
        }
    }

    public void LoadSceneNomer(int nom)
    {
        if (GoGoBob.coins != 0)
        {
            PlayerPrefs.SetInt("coins", GoGoBob.coins);
        }
        GoGoBob.zvezdochki = 0;
        Time.timeScale = 1.25f;
        save_optimisations.nomerPoint = 0;
        GoGoBob.ostalosHP = 3;
        SceneManager.LoadScene(nom);
    }

    public void ZapisProidennogoUrovna()
    {
        // GetInt returns 0 for a missing key, so finishing build index 2 first stores 3. A later,
        // lower index never lowers the stored value.
        if (PlayerPrefs.GetInt("proideno") < SceneManager.GetActiveScene().buildIndex + 1)
        PlayerPrefs.SetInt("proideno", SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void PauseOn()
    {
        Time.timeScale = 0f;
        menuPausi.SetActive(true);
        menuInterfeisa.SetActive(false);
    }

    public void PauseOff()
    {
        Time.timeScale = 1.25f;
        menuPausi.SetActive(false);
        menuInterfeisa.SetActive(true);
    }

    public void RestartLvl()
    {
        if (GoGoBob.coins != 0)
        {
            PlayerPrefs.SetInt("coins", GoGoBob.coins);
        }
        GoGoBob.ostalosHP = 3;
        GoGoBob.zvezdochki = 0;
        save_optimisations.nomerPoint = 0;
        Time.timeScale = 1.25f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
