/*
 * Each frame eases this object's x and y toward the target's with SmoothDamp, one axis at a time,
 * leaving z untouched.
 */
using UnityEngine;

[System.Serializable]
public class SmoothFollow2D : MonoBehaviour {

	public Transform target;
	public float smoothTime = 0.3F;
	private Transform thisTransform;
	/// <summary>
	/// Holds the speed on each axis; SmoothDamp reads and updates it through ref, so the easing
	/// carries over from frame to frame.
	/// </summary>
	private Vector2 velocity;

	void Start () {
		thisTransform = transform;
	}

	void Update () {
		float newPositionX = Mathf.SmoothDamp (thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
		Vector3 newVector3X = thisTransform.position;
		newVector3X.x = newPositionX;
		thisTransform.position = newVector3X;

		float newPositionY = Mathf.SmoothDamp (thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
		Vector3 newVector3Y = thisTransform.position;
		newVector3Y.y = newPositionY;
		thisTransform.position = newVector3Y;
	}
}
