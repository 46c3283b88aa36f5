/*
 * Plays a sound and records the universe choice when entered, then on the next frame replaces the
 * parent object with a copy of newMap at the same position and rotation.
 */
using UnityEngine;

public enum Event2
{
	Fire = 0,
	Ice = 1,
	Nature = 2,
};
public class Event_2 : MonoBehaviour {
	public Event2 universeType;
	private bool hasChosenEvent2;
	public GameObject parent;
	public GameObject son;
	public GameObject newMap;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (gameController.Instance.ArrayEvent2[(int)universeType] && hasChosenEvent2 == true) {

			// Cleared first so the swap runs only once.
			hasChosenEvent2 = false;
			Instantiate(newMap, parent.transform.position, parent.transform.rotation);
			Destroy (parent);
			
		}

	}
	void OnTriggerEnter () {
		son.audio.Play();
		gameController.Instance.ArrayEvent2[(int)universeType]=true;
		print (universeType);
		hasChosenEvent2 = true;
	}
}
