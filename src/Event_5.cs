using UnityEngine;

public class Event_5 : MonoBehaviour {
	public GameObject sceneToDestroy;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Any collider entering sends the game back to MainMenu; sceneToDestroy is only logged.
	/// </summary>
	void OnTriggerEnter () {
		Debug.Log("Destroy"+sceneToDestroy.name);
		Application.LoadLevel("MainMenu");
	}
}
