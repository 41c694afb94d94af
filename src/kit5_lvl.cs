/*
 * Moves the object along its local x once zapusk becomes active, with speed easing toward 3; on
 * its first Update it is placed 8 units behind the saved checkpoint on x, unless the checkpoint
 * index is 0.
 */
using UnityEngine;

public class kit5_lvl : MonoBehaviour {



	public float speed;
	public GameObject zapusk;
	bool zapuscheno;

	bool posSpawn;
	
	void Start () {
		
	}
	
	
	void Update () {

		if(posSpawn == false){
			posSpawn = true;
			if (save_optimisations.nomerPoint != 0) {	
				float pos = GameObject.Find("Struktura").transform.GetComponent<save_optimisations>().checkpointi[save_optimisations.nomerPoint].position.x - 8f;

				transform.position = new Vector3 (pos, transform.position.y, transform.position.z);	
			}
		}

		if(zapuscheno == false){
			if(zapusk.activeSelf){
				zapuscheno = true;
			}
		}else{
			speed = Mathf.Lerp(speed,3, 0.3f * Time.deltaTime);

			transform.Translate (speed * Time.deltaTime, 0, 0);
		}
	}
}
