using UnityEngine;

public class brouillardMove : MonoBehaviour {
	public float speed ;
	// Use this for initialization
	public void Start () 
	{
		
	}
	
	// Update is called once per frame
	public void Update ()
	{
		Vector2 offset = gameObject.renderer.material.mainTextureOffset;
		offset.y = offset.y + Time.deltaTime * speed;
		offset.x = offset.x + Time.deltaTime * speed/2;
		gameObject.renderer.material.mainTextureOffset = offset;
	}
}
