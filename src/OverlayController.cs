/*
 * Base overlay type whose show and hide do nothing unless overridden.
 */
using System;
using UnityEngine;

public class OverlayController : MonoBehaviour {

    public virtual void show() {
       
    }

    public virtual void hide(Action callback = null) {
        
    }
}
