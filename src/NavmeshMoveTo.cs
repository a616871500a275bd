/*
 * Steers this object's NavMeshAgent toward targetPosition, re-sending the destination every frame.
 */
using UnityEngine;

public class NavmeshMoveTo : MonoBehaviour
{
	public Vector3 targetPosition;
	private NavMeshAgent agent;

	private void Awake()
	{
		agent = GetComponent<NavMeshAgent>();
		Debug.Log(agent);
	}

	private void Update()
	{
		agent.SetDestination(targetPosition);
	}
}
