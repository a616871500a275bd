using UnityEngine;

public class ShowInEditor : MonoBehaviour
{
    /// <summary>
    /// Turns off this object's renderer when play starts, so it is not drawn.
    /// </summary>
    void Start()
    {
        renderer.enabled = false;
    }
}
