/*
 * Counts scene starts in the "rated" PlayerPrefs key and shows the rating panel once the stored
 * count passes 15. Each button writes a different count, which sets how many starts pass before
 * the panel returns.
 */
using UnityEngine;
 
public class RateGame : MonoBehaviour
{
    public GameObject panelRate;
     
    void Start()
    {
        if (PlayerPrefs.HasKey("rated"))
        {
        if (PlayerPrefs.GetInt("rated") > 15)
        {
        panelRate.SetActive(true);
        PlayerPrefs.SetInt("rated", 0);
        }
        PlayerPrefs.SetInt("rated", PlayerPrefs.GetInt("rated") + 1);
        }
        else
        {
        PlayerPrefs.SetInt("rated", 1);
        }
    }
 
    public void ClosePanel()
    {
        PlayerPrefs.SetInt("rated", -30);
        panelRate.SetActive(false);
    }
     
    public void OpnMarket()
    {
        PlayerPrefs.SetInt("rated", -80);
        panelRate.SetActive(false);
        Application.OpenURL("market://details?id=APP_PACKAGE_ID");
    }
     
    public void OpnLater()
    {
        // From 7, the panel shows again on the tenth start after this one.
        PlayerPrefs.SetInt("rated", 7);
        panelRate.SetActive(false);
    }
}
