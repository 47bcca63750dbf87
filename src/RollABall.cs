/*
 * Pushes the rigidbody with the device's tilt, then spins the ball's transform to match how far it
 * moved each frame.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Rigidbody))]
public class RollABall : MonoBehaviour
{
    public Vector3 tilt=Vector3.zero;
    public float speed;
    float circ;
    Vector3 previousPosition;

    // Use this for initialization
    public virtual void Start ()
    {
        circ=2 * Mathf.PI * collider.bounds.extents.x;
        previousPosition=transform.position;
    }

    // Update is called once per frame
    public virtual void Update ()
    {
        tilt.x=-Input.acceleration.y;
        tilt.z=Input.acceleration.x;
        rigidbody.AddForce((tilt*speed)*Time.deltaTime);
    }

    public virtual void LateUpdate ()
    {
        Vector3 offset;
        offset=transform.position-previousPosition;
        offset=new Vector3(offset.z,0,-offset.x);
        // Rotation is distance over circumference, in turns. For radius 0.5, circ is about 3.14,
        // so moving 1.57 along x gives (0,0,-1.57) and turns the ball -180 degrees about world z.
        transform.Rotate(offset/circ*360,Space.World);
        previousPosition=transform.position;
    }

    public virtual void Main ()
    {
    }
}
