/*
 * Waits ojidanie seconds, then enables the Animator and switches itself off; Vistrel spawns a
 * plevok copy that is destroyed after destrPlu seconds.
 */
using UnityEngine;

public class gusenica_scr : MonoBehaviour {

	public float ojidanie;

	public Transform plevok;
	Transform plevokPos;
	public float destrPlu = 6f;

	void Start () {
		// The spawn point is the first child five levels down.
		plevokPos = transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(0);
	}

	void Update () {
		if(ojidanie > 0){
			ojidanie = ojidanie - Time.deltaTime;
		}else{
			GetComponent<Animator>().enabled = true;
			this.enabled = false;
		}
	}

	public void Vistrel(){
		Transform nowPlevok = Instantiate(plevok,plevokPos.position,Quaternion.identity);
		Destroy(nowPlevok.gameObject,destrPlu);
	}

}
