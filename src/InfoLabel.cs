/*
 * Wraps the attached Text component, lowercases every string set through it, and lets subclasses
 * add Awake work through handleAwake.
 */
using UnityEngine;

using UnityEngine.UI;

public class InfoLabel : MonoBehaviour {
    
    protected Text _label;

    void Awake() {
        _label = GetComponent<Text>();
        handleAwake();
    }

    protected  virtual void handleAwake() {}

    public  void setText(string text)
    {
        if (_label != null) {
            _label.text = text.ToLower();
        }
    }
}
