/*
 * Reloads the currently active scene one second after starting, resetting timeScale to 1 first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class perezapuskUrovna : MonoBehaviour {

	void Start () {
        Invoke("Invokaiu", 1);
	}

    void Invokaiu()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
