using UnityEngine;

public class boutonRules : MonoBehaviour {
	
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
	this.ecranCredits.animation.Play("scaleRule");
	menuMore.SetActive (false);

	GameObject.Find("sonBlop").audio.Play(); 
	
	
	}
}
