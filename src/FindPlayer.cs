using UnityEngine;

/// <summary>
/// Keeps the object's NavMeshAgent heading for the target's current position.
/// </summary>
public class FindPlayer : MonoBehaviour
{
	public Transform target;

	void Update ()
	{
		GetComponent<NavMeshAgent>().SetDestination(target.position);
	}
}
