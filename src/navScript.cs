/*
 * Sends this NavMesh agent toward targetForward, and chases Player instead while the player stays
 * inside its trigger.
 */
using UnityEngine;

public class navScript : MonoBehaviour {

	public GameObject targetForward;
	public GameObject Player;
	public bool playerNear;

	// Use this for initialization
	void Start () {

	}	
	
	// Update is called once per frame
	void Update () {
		if(playerNear==false){
			gameObject.GetComponent<NavMeshAgent>().SetDestination(targetForward.transform.position);
		}
	}
	void OnTriggerStay (Collider other) {
		
		if (other.tag == "Player") {
			// Stay fires every physics step the player is inside, so the destination keeps
			// tracking; playerNear stops Update from overriding it.
			playerNear=true;
			gameObject.GetComponent<NavMeshAgent>().SetDestination(Player.transform.position);
		}
	}
	void OnTriggerExit (Collider other) {
		
		if (other.tag == "Player") {
			playerNear=false;
			gameObject.GetComponent<NavMeshAgent>().SetDestination(targetForward.transform.position);
		}
	}

}
