/*
 * Draws four borderless, textless buttons over rectangles set in the inspector, in screen pixels;
 * the close button loads the first scene in the build list.
 */
using UnityEngine;

/// <summary>
/// Lets OnGUI draw the buttons in the editor outside play mode as well.
/// </summary>
[ExecuteInEditMode]
public class ecranBuy : MonoBehaviour {

	public Rect btBuy  ;
	public Rect brRestore ;
	public Rect btVideo ;
	public Rect btClose ;

	// Use this for initialization
	public void Start () 
	{

	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public void OnGUI () 
	{
		if  (GUI.Button(new Rect(btClose), string.Empty, new GUIStyle(string.Empty)))
		{
 
			Application.LoadLevel (0);
 		}
 
		if  (GUI.Button(new Rect(btBuy), string.Empty, new GUIStyle(string.Empty)))
		{
 
			
 		}
		if  (GUI.Button(new Rect(brRestore), string.Empty, new GUIStyle(string.Empty)))
		{
 			
 		}
		if  (GUI.Button(new Rect(btVideo), string.Empty, new GUIStyle(string.Empty)))
		{
 			
		}

	}
}
