/*
 * Unity component whose Start and Update callbacks run no code.
 */
using UnityEngine;

public class CollisionManager : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
