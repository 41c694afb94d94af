/*
 * Slides the assigned kit transform downward along its local y axis at three units per second.
 */
using UnityEngine;

public class kit_naDno : MonoBehaviour {

    public Transform kit;

    void Update () {
        kit.Translate(0, -3 * Time.deltaTime, 0);
    }
}
