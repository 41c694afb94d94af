/*
 * Spins this object about its local x axis at 220 degrees per second.
 */
using UnityEngine;

public class circularka1 : MonoBehaviour
{
    #region Update

    void Update()
    {
        transform.Rotate(220 * Time.deltaTime, 0f, 0f);
    }
    #endregion
}
