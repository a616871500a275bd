using UnityEngine;

public class Shield : MonoBehaviour
{
    /// <summary>
    /// Called when the disappear animation ends: the shield is hidden.
    /// </summary>
    public void shieldDisappeared()
    {
        gameObject.SetActive(false);
    }
}
