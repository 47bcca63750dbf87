using UnityEngine;
using System.Collections;

public class loadScene : MonoBehaviour {

	// Use this for initialization
	void Start () {
			StartCoroutine(openLevel());
	}
	
	// Update is called once per frame
	void Update () {
	 
	}

	/// <summary>
	/// Waits one second after Start, then loads the scene at build index 1.
	/// </summary>
	IEnumerator openLevel(){
		yield return new WaitForSeconds(1);
			Application.LoadLevel (1);
	}
}
