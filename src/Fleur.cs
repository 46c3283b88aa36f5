/*
 * Makes a hidden creature pop up when the player comes near and, while its animator plays the Run
 * state, run straight away from where the player stood.
 */
using UnityEngine;

public class Fleur : MonoBehaviour {
	Animator anim;
	public Vector3 dir;
	public float speed;
	CharacterController controller;
	public float gravity = 9.81f;


	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		controller = GetComponent<CharacterController>();
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 dir2;
		if (anim.GetCurrentAnimatorStateInfo(0).IsName ("Run")){
			dir2 = dir * (speed * Time.deltaTime);
			// Gravity is a fixed downward step each frame, not an accumulating fall speed.
			dir2.y = dir2.y - gravity * Time.deltaTime;
			controller.Move(dir2);
		}

	}

	void OnTriggerEnter (Collider other) {
		if (other.tag == "Player") {
			anim.SetBool("unHide", true);
			// Pointing from the player to this object gives the flee direction; at (3,0,4) with
			// the player at the origin it normalizes to (0.6,0,0.8).
			dir = transform.position - other.transform.position;
			dir.Normalize();
		}
	}
	void OnTriggerExit (Collider other) {
		
		if (other.tag == "Player" ) {
			anim.SetBool("unHide", false);
			anim.SetBool("Hide", true);
		}
	}

}
