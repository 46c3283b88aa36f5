using UnityEngine;

public class navCyclope : MonoBehaviour {

	
	public GameObject targetCyclope;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Recomputes the path every frame and needs a NavMeshAgent on this object.
		gameObject.GetComponent<NavMeshAgent>().SetDestination(targetCyclope.transform.position);
	}
}
