using UnityEngine;

[System.Serializable]
public class rotateDecor : MonoBehaviour
{
    public float vitesse;
    public float acceleration;

    // Use this for initialization
    public virtual void Start ()
    {
        vitesse=2;
    }

    // Update is called once per frame
    public virtual void Update ()
    {
        // vitesse is degrees per second, but acceleration is added whole each frame, so its effect
        // scales with frame rate.
        transform.Rotate(0,0,Time.deltaTime*vitesse+acceleration);
    }

    public virtual void Restart ()
    {
        vitesse=5;
    }

    public virtual void Main ()
    {
    }
}
