using UnityEngine;

public class Follow : MonoBehaviour {
	public GameObject target;
	public float delayRandom;
	public float lastRotationTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Integer Random.Range excludes its maximum: yaw is 0 to 359 whole degrees and the next
		// delay 5 to 9 seconds.
		if (Time.time >= lastRotationTime + delayRandom) {
			transform.rotation = Quaternion.Euler (0,Random.Range(0,360),0);
			delayRandom = Random.Range (5,10);
			lastRotationTime = Time.time;
		}
		transform.position = target.transform.position;
	}
}
