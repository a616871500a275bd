/*
 * Keeps a shadow under its followed object. Unlike PositionTranslator, it ignores the object's
 * height, so only depth lifts the 2D y: for example, (2,5,10) maps to (2,9,10).
 */
using UnityEngine;

[ExecuteInEditMode]
public class ShadowPositionTranslator : MonoBehaviour {
    public Transform fromObject;
    public bool isStatic = false;
    public Vector3 offset;

    private void Start()
    {
        transform.position = from3D(fromObject.transform.position) + offset;
    }

    private void Update()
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
		result.y = input.z * PositionTranslator.depthFactor;
		result.z = input.z;
		
		return result;
	}
	
	/// <summary>
	/// Matches PositionTranslator.from2D, returning a point on the y 0 plane.
	/// </summary>
	public static Vector3 from2D(Vector3 input)
	{
		Vector3 result = new Vector3();
		result.x = input.x;
		result.z = input.y / PositionTranslator.depthFactor;
		result.y = 0f;
		
		return result;
	}
}
