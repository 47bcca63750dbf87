using UnityEngine;

public class boutonCredits : MonoBehaviour {
	public GameObject ecranCredits ;
	public GameObject menuMore ;
	
	// Use this for initialization
	public void Start () {
	this.ecranCredits.SetActive (false);
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public void OnMouseDown() 	{
	this.ecranCredits.SetActive (true);
	menuMore.SetActive (false);

	GameObject.Find("sonBlop").audio.Play(); 
	
	
	}
}
