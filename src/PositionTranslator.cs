/*
 * Projects 3D positions into the 2D view by raising y by z times depthFactor. The component
 * applies this to its followed object each frame unless isStatic is set, and it also runs in the
 * editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PositionTranslator : MonoBehaviour {
    public const float depthFactor = 0.9f;

    public Transform fromObject;
    public bool isStatic = false;
    public Vector3 offset;

    void Start()
    {
		transform.position = from3D(fromObject.transform.position) + offset;
    }

    void Update()
    {
        if (!isStatic)
        {
            transform.position = from3D(fromObject.transform.position) + offset;
        }
    }

    public static Vector3 from3D(Vector3 input)
    {
        Vector3 result;
        result.x = input.x;
        result.y = input.y + input.z * depthFactor;
        result.z = input.z;

        return result;
    }

    public static Vector3 from2D(Vector3 input)
    {
        Vector3 result = new Vector3();
        result.x = input.x;
        // The inverse puts the point on the ground: the 2D y becomes depth, so y 9 gives z 10 and
        // height 0.
        result.z = input.y / depthFactor;
        result.y = 0f;
        
        return result;
    }
}
