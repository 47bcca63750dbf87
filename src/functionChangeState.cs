/*
 * ReverseState retags this object spawnOK, the tag that the spawn detectors give visible spawn
 * points.
 */
using UnityEngine;

public class functionChangeState : MonoBehaviour {

		public void ReverseState() 
		{
			gameObject.tag =  "spawnOK"; 
		}
}
