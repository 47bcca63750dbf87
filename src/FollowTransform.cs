/*
 * Each frame copies the target's world position onto this object and, when faceForward is set, its
 * forward direction, so it trails the target without being parented.
 */
using UnityEngine;

[System.Serializable]
public class FollowTransform : MonoBehaviour
{
    public Transform targetTransform;
    public bool faceForward;
    Transform thisTransform;

    // Use this for initialization
    public virtual void Start ()
    {
        thisTransform=transform;
    }

    // Update is called once per frame
    public virtual void Update ()
    {
        // targetTransform must be assigned, because it is read unchecked every frame.
        thisTransform.position=targetTransform.position;
        if(faceForward)
            thisTransform.forward=targetTransform.forward;
    }

    public virtual void Main ()
    {
    }
}
