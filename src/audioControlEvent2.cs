using UnityEngine;

public class audioControlEvent2 : MonoBehaviour {
	public Event2 audioType;
	public GameObject Player;
	public static audioControlEvent2 Instance;
	void Awake(){
		Instance = this;
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Once this theme is chosen, the source rides one unit above the player every frame.
		if (gameController .Instance.ArrayEvent2[(int)audioType] ) {
			transform.position = Player.transform.position+Vector3.up;

			}
	}
}
