/*
 * Declares two UI Text references and integer and float counters for a frame-rate readout; its
 * Start body is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class fps : MonoBehaviour
{
    #region Variables
    public Text fpss;
    public Text fpss2;
    private int kadri;
    private int sekundi;
    private int okruglenno;
    private int oldsekundi;
    private float vesfps;
    #endregion

    #region Start
    void Start()
    {

    }

    #endregion
}
