/*
 * Spawns plates that travel along a chain and scrolls the chain's texture to match. After a first
 * wait of timeTospawn, and then every 5 seconds, it creates a plastina. With vniz set, the
 * plastina appears 7.5 units above this object with speed -2; otherwise it appears 7.5 units below
 * with speed 2. Each plastina is destroyed 10 seconds later.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class chainGo : MonoBehaviour
{
    #region Variables
    private float chain_go;
    public Transform chain;
    public Transform plastina;
    public float timeTospawn = 1f;
    private float chainSpeed = 1f;
    public bool vniz = true;
    #endregion

    #region Start
    void Start()
    {
        if (vniz)
        {
            chainSpeed = 1f;
        }
        else
        {
            chainSpeed = -1f;
        }
    }

    #endregion

    void Update()
    {
        timeTospawn -= Time.deltaTime;

        if (timeTospawn < 0)
        {
            timeTospawn = 5;

            if (vniz)
            {
                Transform novayaPlastina = Instantiate(plastina, new Vector3(transform.position.x, transform.position.y + 7.5f, transform.position.z), Quaternion.identity);
                Destroy(novayaPlastina.gameObject, 10f);
                novayaPlastina.GetComponent<plastina_verh_vniz>().speed = -2;
            }
            else
            {
                Transform novayaPlastina = Instantiate(plastina, new Vector3(transform.position.x, transform.position.y - 7.5f, transform.position.z), Quaternion.identity);
                Destroy(novayaPlastina.gameObject, 10f);
                novayaPlastina.GetComponent<plastina_verh_vniz>().speed = 2;
            }
        }
        chain_go += chainSpeed * Time.deltaTime;
        // Reading material gives this renderer its own material instance, so the offset does not
        // change other objects that share the material.
        chain.GetComponent<MeshRenderer>().material.SetTextureOffset("_MainTex", new Vector2(chain_go, 0f));
    }
}
