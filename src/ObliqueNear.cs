/*
 * Before each cull, replaces the camera's near clipping plane with a tilted plane through
 * plane.position that faces world down. OnPreCull builds that plane in camera space, and
 * CalculateObliqueMatrix folds it into the projection's third row.
 */
using UnityEngine;

[System.Serializable]
public class Boundary
{
    public Vector2 min=Vector2.zero;
    public Vector2 max=Vector2.zero;
}

[System.Serializable]
public class ObliqueNear : MonoBehaviour
{
    public Transform plane;

    public virtual Matrix4x4 CalculateObliqueMatrix (Matrix4x4 projection, Vector4 clipPlane)
    {
        Vector4 q;
        // q is the clip-space corner opposite the plane, picked by the signs of its x and y and
        // mapped back into camera space.
        q=projection.inverse*new Vector4(Mathf.Sign(clipPlane.x),Mathf.Sign(clipPlane.y),1f,1f);
        Vector4 c;
        c=clipPlane*(2F/(Vector4.Dot(clipPlane,q)));
        //third row = clip plane - fourth row
        projection[2]=c.x-projection[3];
        projection[6]=c.y-projection[7];
        projection[10]=c.z-projection[11];
        projection[14]=c.w-projection[15];
        return projection;
    }

    public virtual void OnPreCull ()
    {
        Matrix4x4 matrix;
        matrix=camera.projectionMatrix;
        Matrix4x4 worldToCameraMatrix;
        worldToCameraMatrix=camera.worldToCameraMatrix;
        Vector3 pos;
        pos=worldToCameraMatrix.MultiplyPoint(plane.position);
        Vector3 normal;
        normal=worldToCameraMatrix.MultiplyVector(-Vector3.up);
        normal.Normalize();
        Vector4 clipPlane;
        clipPlane=normal;
        clipPlane.w=-Vector3.Dot(normal,pos);
        camera.projectionMatrix=CalculateObliqueMatrix(matrix,clipPlane);
    }

    public virtual void Main ()
    {
    }
}
