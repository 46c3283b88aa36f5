/*
 * Records the player's terrain choice in the shared gameController array when something enters
 * this trigger, then on the next frame removes the listed scenery objects.
 */
using UnityEngine;

public enum Event1
{
	Mountain = 0,
	Plain = 1,
	Hole = 2,
};
public class Event_1 : MonoBehaviour {
	public Event1 TerrainType;
	public GameObject[] ObjectsToDestroy= new GameObject[6];
	public GameObject Player;
	private bool hasChosenEvent1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Both flags are needed: the shared slot alone would fire every instance with this
		// TerrainType, and the local flag limits it to the one entered. Empty slots are skipped.
		if (gameController.Instance.ArrayEvent1[(int)TerrainType] && hasChosenEvent1 == true) {
			hasChosenEvent1 = false;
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
		gameController.Instance.ArrayEvent1[(int)TerrainType]=true;
		print (TerrainType);
		hasChosenEvent1 = true;
	}
}
