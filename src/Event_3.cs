/*
 * Records the props choice when entered, then on the next frame switches on the listed hidden
 * objects and destroys the listed ones, skipping empty array slots.
 */
using UnityEngine;

public enum Event3
{
	Rock = 0,
	Vegetable = 1,
	Water = 2,
};
public class Event_3 : MonoBehaviour {
	public Event3 PropsType;
	public GameObject[] ObjectsToDestroy= new GameObject[3];
	public GameObject[] ObjectsToEnable= new GameObject[4];
	private bool hasChosenEvent3;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (gameController.Instance.ArrayEvent3[(int)PropsType] && hasChosenEvent3 == true) {
			hasChosenEvent3=false;
			// Enabling runs before destroying, so an object listed in both arrays ends up
			// destroyed.
			for (int i = 0; i < ObjectsToEnable.Length; i++)
			{
				if(ObjectsToEnable[i])
				{
					ObjectsToEnable[i].SetActive(true);
				}
			}
			for (int i = 0; i < ObjectsToDestroy.Length; i++)
			{
				if(ObjectsToDestroy[i])
				{
					Destroy (ObjectsToDestroy[i]);
				}
			}
		}

	}
	void OnTriggerEnter () {
		// The enum value, 0 to 2, indexes one of the three shared slots.
		gameController.Instance.ArrayEvent3[(int)PropsType]=true;
		print (PropsType);
		hasChosenEvent3 = true;
	}
}
