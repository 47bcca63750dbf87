using UnityEngine;

public class boutonMore : MonoBehaviour {

	public GameObject boutonBack;
	public GameObject label;
	
	// Use this for initialization
	public void Start () {
		boutonBack.SetActive(false);
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public void OnMouseDown() 	{
		GameObject.Find("Camera").animation.Play("camSwitchView");
		
		boutonBack.SetActive(true);
		label.SetActive(true);
		label.animation.Play();
		
		GameObject.Find("sonBlop").audio.Play(); 
	}

}
