/*
 * Records the ambiance choice in the shared gameController array when something enters this
 * trigger; the update only clears the local flag, so nothing else changes here.
 */
using UnityEngine;

public enum Event4
{
	Day = 0,
	Daybreak = 1,
	Night = 2,
};
public class Event_4 : MonoBehaviour {
	public Event4 AmbianceType;
	public GameObject[] ObjectsToDestroy= new GameObject[6];
	private bool hasChosenEvent4;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (gameController.Instance.ArrayEvent4[(int)AmbianceType] && hasChosenEvent4 == true) {
			hasChosenEvent4 = false;
		}

		
	}
	void OnTriggerEnter () {
		gameController.Instance.ArrayEvent4[(int)AmbianceType]=true;
		print (AmbianceType);
		hasChosenEvent4 = true;
	}
}
