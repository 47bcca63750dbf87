using UnityEngine;

public class boutonBack : MonoBehaviour {

	public GameObject labelMore;
	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public void OnMouseDown() 	{
		GameObject.Find("Camera").animation.Play("camSwitchViewBack");
		
		GameObject.Find("sonBlop").audio.Play(); 
		
		labelMore.SetActive(false);
		}

}
