using UnityEngine;

public class boutonFacebook : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public void OnMouseDown() 	{
		
		Application.OpenURL("http://www.facebook.com/pages/example-game-page/000000000000000");
			
		}
}
