/*
 * Loads the named scene or quits the application when called.
 */
using UnityEngine;


public class ChangeScene : MonoBehaviour {

	public void ChangeToScene(string sceneToChangeTo)
	{
		Application.LoadLevel(sceneToChangeTo);
	}
	
	public void QuitGame()
	{
		Application.Quit();
	}

}
