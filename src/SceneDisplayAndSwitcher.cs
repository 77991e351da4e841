using UnityEngine;

/// <summary>
/// Debug overlay that shows the scene name and loads the previous or next scene by build index.
/// Both indices must exist in the build settings. PreviousScene defaults to 0.
/// </summary>
public class SceneDisplayAndSwitcher : MonoBehaviour
{
	public int PreviousScene;

	public string SceneDisplayName = "Scene01";
	public int NextScene = 2;
	
	void OnGUI()
	{
		GUI.Box(new Rect(10, 10, 200, 75), "Current Scene:\n" + SceneDisplayName);
		
		//Check to change the scene.
		if (GUI.Button(new Rect(20, 55, 80, 20), "Previous"))
		{
			Application.LoadLevel(PreviousScene); //Change to the previous scene.
		}
		
		if (GUI.Button(new Rect(120, 55, 80, 20), "Next"))
		{
			Application.LoadLevel(NextScene); //Change to the next scene.
		}	
	}
}
