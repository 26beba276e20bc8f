/*
 * Walk and Run set the human's animation and add a NavMeshAgent and a FindPlayer aimed at moveTo;
 * with no moveTo nothing happens.
 */
using UnityEngine;

public class MoveTo : MonoBehaviour {

	public Transform moveTo;

	void Start ()
	{
	
	}

	public void Walk()
	{
		Move(StartingAnimation.Walking);
	}

	public void Run()
	{
		Move(StartingAnimation.Running);
	}

	void Move (StartingAnimation animation)
	{
		if (moveTo == null)
			return;

		// Stored as startingAnimation as well as played at once.
		gameObject.GetComponent<HumanController>().startingAnimation = animation;
		gameObject.GetComponent<HumanController>().PlayAnimationNamed(animation);

		NavMeshAgent agent = gameObject.AddComponent<NavMeshAgent>();
		agent.speed = 5;
		agent.acceleration = 4;

		FindPlayer finder = gameObject.AddComponent<FindPlayer>();
		finder.target = moveTo;
	}
}
