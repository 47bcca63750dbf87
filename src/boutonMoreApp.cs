using UnityEngine;

public class boutonMoreApp : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public void OnMouseDown() 	{
		
		Application.OpenURL("http://www.studio.example/apps");
			
		}
}
