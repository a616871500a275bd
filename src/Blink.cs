/*
 * Toggles the sprite renderer endlessly through chained Invoke calls: visible for three seconds,
 * hidden for a tenth.
 */
using UnityEngine;

public class Blink : MonoBehaviour
{
    SpriteRenderer eyes;

    void Start()
    {
        eyes = GetComponent<SpriteRenderer>();
        openEye();
    }

    public void closeEye()
    {
        eyes.enabled = false;
        Invoke("openEye", 0.1f);
    }

    void openEye()
    {
        eyes.enabled = true;
        Invoke("closeEye", 3);
    }
}
