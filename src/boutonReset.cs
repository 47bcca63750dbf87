using UnityEngine;

public class boutonReset : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public void OnMouseDown() 	{
	GameObject.Find("sonBlop").audio.Play(); 
	PlayerPrefs.DeleteAll();
		}
}
