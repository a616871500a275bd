/*
 * Empty component; ExecuteInEditMode makes Unity run it in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class xARMProxy : MonoBehaviour {
    
}
