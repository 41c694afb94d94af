/*
 * Sets up two moving plates, the first and second children, and hides children 2 to 5. Start moves
 * both plates to a local z chosen by nomspawna. For the first second, Update eases their local y
 * toward 0 and 3.283; after that it slides both along local -z at speed. The script disables
 * itself once the first plate's world x exceeds 315.
 */
using UnityEngine;

public class circularka3 : MonoBehaviour
{
    #region Variables
    public float speed = 1f;
    private Transform plastina;
    private Transform plastina2;
    private float doNachala = 1f;
    private bool verh = true;

    public string nomspawna = "1";
    #endregion

    #region Start
    void Start()
    {
        plastina = transform.GetChild(0);
        plastina2 = transform.GetChild(1);
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(3).gameObject.SetActive(false);
        transform.GetChild(4).gameObject.SetActive(false);
        transform.GetChild(5).gameObject.SetActive(false);

        // Values other than "2", "3" or "4", including the default "1", keep the z set in the
        // scene.
        if (nomspawna == "2")
        {
            plastina.localPosition = new Vector3(plastina.localPosition.x, plastina.localPosition.y, -45.7f);
            plastina2.localPosition = new Vector3(plastina2.localPosition.x, plastina2.localPosition.y, -45.7f);
        }
        else if (nomspawna == "3")
        {
            plastina.localPosition = new Vector3(plastina.localPosition.x, plastina.localPosition.y, -70f);
            plastina2.localPosition = new Vector3(plastina2.localPosition.x, plastina2.localPosition.y, -70f);
        }
        else if (nomspawna == "4")
        {
            plastina.localPosition = new Vector3(plastina.localPosition.x, plastina.localPosition.y, -101.4f);
            plastina2.localPosition = new Vector3(plastina2.localPosition.x, plastina2.localPosition.y, -101.4f);
        }
    }
    #endregion

    void Update()
    {
        if(plastina.position.x > 315f)
        {
            this.enabled = false;
        }

        if (doNachala < 0f)
        {
            plastina.Translate(0f, 0f, -speed * Time.deltaTime);
            plastina2.Translate(0f, 0f, -speed * Time.deltaTime);
        }
        else
        {
            // At 2 units per second over one second, each plate moves at most 2 units toward its
            // target height, so a larger gap is not closed.
            plastina.localPosition = Vector3.MoveTowards(plastina.localPosition, new Vector3(plastina.localPosition.x, 0, plastina.localPosition.z), 2 * Time.deltaTime);
            plastina2.localPosition = Vector3.MoveTowards(plastina2.localPosition, new Vector3(plastina2.localPosition.x, 3.283f , plastina2.localPosition.z), 2 * Time.deltaTime);
            doNachala -= Time.deltaTime;
        }
    }
}
