using UnityEngine;

public class audioControlEvent1 : MonoBehaviour {
	public Event1 audioType;
	public GameObject Player;
	public static audioControlEvent1 Instance;
	void Awake(){
		Instance = this;
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		Debug.Log (gameController.Instance.ArrayEvent2[(int)audioControlEvent2.Instance.audioType]);
		// Once this terrain is chosen, the source rides one unit above the player. The log needs
		// audioControlEvent2.Instance set.
		if (gameController .Instance.ArrayEvent1[(int)audioType] ) {
			transform.position = Player.transform.position+Vector3.up;
	}
}
}
