using UnityEngine;

public class FollowGolem : MonoBehaviour {
	public GameObject target;
	public float delayRandom;
	public float lastRotationTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// As in Follow, but the next delay is 10 to 14 whole seconds. With both fields at 0, the
		// first turn happens on the first frame.
		if (Time.time >= lastRotationTime + delayRandom) {
			transform.rotation = Quaternion.Euler (0,Random.Range(0,360),0);
			delayRandom = Random.Range (10,15);
			lastRotationTime = Time.time;
		}
		transform.position = target.transform.position;
	}
}
