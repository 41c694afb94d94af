/*
 * Holds the checkpoint index in a static field, so the value survives a scene reload. On Start it
 * spawns bob at the current checkpoint: at its x, its second child's y, and z 1.2, yawed 90
 * degrees. If a checkpoint after the first is active, the previous one's collider becomes solid.
 * Optimisacia records a new checkpoint index and turns on child 0 of that checkpoint and the next
 * one, turning off the previous one's.
 */
using UnityEngine;

public class save_optimisations : MonoBehaviour {
    public static int nomerPoint = 0;
    public Transform[] checkpointi;
    public Transform bob;

	void Start () {
        Instantiate(bob, new Vector3(checkpointi[nomerPoint].position.x, checkpointi[nomerPoint].GetChild(1).position.y, 1.2f), Quaternion.Euler(0, 90, 0));
        if (nomerPoint != 0)
        {
            // Turning the trigger into a solid collider blocks the way back past the earlier
            // checkpoint.
            checkpointi[nomerPoint - 1].GetComponent<BoxCollider>().isTrigger = false;
        }
	}

    public void Optimisacia(int nomer4ekpointa)
    {
        nomerPoint = nomer4ekpointa;
        if (nomerPoint == 0)
        {
            checkpointi[nomerPoint].GetChild(0).gameObject.SetActive(true);
            checkpointi[nomerPoint + 1].GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            // With five checkpoints, index 3 takes this branch and activates 2, 3 and 4, while
            // index 4 takes the else branch because no checkpoint follows it.
            if (nomerPoint < checkpointi.Length - 1)
            {
                checkpointi[nomerPoint - 1].GetChild(0).gameObject.SetActive(false);
                checkpointi[nomerPoint].GetChild(0).gameObject.SetActive(true);
                checkpointi[nomerPoint + 1].GetChild(0).gameObject.SetActive(true);
            }
            else {
                checkpointi[nomerPoint - 1].GetChild(0).gameObject.SetActive(false);
                checkpointi[nomerPoint].GetChild(0).gameObject.SetActive(true);
            }
        }
    }
}
