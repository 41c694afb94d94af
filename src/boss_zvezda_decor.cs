/*
 * Moves a decorative copy of the boss along its local x at 6 units per second, with a scrolling
 * texture and faster animation, and removes it once it falls below y -9. MinusJiznZv passes a hit
 * on to the assigned boss_zvezda, so striking this copy costs the real boss a life.
 */
using UnityEngine;

public class boss_zvezda_decor : MonoBehaviour
{
    #region Variables
    private Animator anima;
    private Material mat;
    private float matpos;

    public Transform zvezda_Natural;
    #endregion

    #region Start
    void Start()
    {
        anima = transform.GetChild(0).GetComponent<Animator>();
        mat = transform.GetChild(0).GetChild(0).GetComponent<Renderer>().materials[1];
        anima.speed = 1.5f;
    }
    #endregion

    #region Update
    void Update()
    {
        if (transform.position.y < -9f)
        {
            anima.speed = 1f;
            Destroy(gameObject, 0.1f);
        }
        matpos += 0.3f * Time.deltaTime;
        mat.SetTextureOffset("_MainTex", new Vector2(matpos, 0));
        transform.Translate(6f * Time.deltaTime, 0f, 0f);
    }
    #endregion

    public void MinusJiznZv()
    {
        zvezda_Natural.GetComponent<boss_zvezda>().MinusJiznZv();
    }
}
