using UnityEngine;

public class ShieldAniamtionHandler : MonoBehaviour
{
    public Shield shield;
    /// <summary>
    /// Passes the disappeared call on to the assigned shield's shieldDisappeared method.
    /// </summary>
    public void disappeared()
    {
        shield.shieldDisappeared();
    }
}
