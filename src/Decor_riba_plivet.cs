using UnityEngine;

public class Decor_riba_plivet : MonoBehaviour
{
    /// <summary>
    /// Zero means the fish lives forever; otherwise, it is destroyed after that many seconds.
    /// </summary>
    public int razdestroit;
    public float speedgo=2;

    // Start is called before the first frame update
    void Start()
    {
        if (razdestroit != 0) Destroy(gameObject, razdestroit);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(0, 0, -speedgo * Time.deltaTime);
    }
}
