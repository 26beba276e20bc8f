/*
 * Moves a human along one of two routes and sets its animator state. With moveToPosition, it steps
 * straight toward that point each frame. Within 1 unit it snaps to rotationOnArrival and plays
 * animationOnArrival once. With navPoints, it walks the points in order, removing each once
 * reached, and snaps its rotation when the list is empty. While moveToPosition is set and not yet
 * reached, both routes run in the same frame; once it is reached, Update returns before the
 * navPoints route is checked.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class HumanController : MonoBehaviour {

	Animator humanAnimator;
    public StartingAnimation startingAnimation;
	public Transform moveToPosition;
	public float moveToSpeed;
	public Transform rotationOnArrival;
	public List<Transform> navPoints;
    public StartingAnimation animationOnArrival;
    bool arrivedAtFinalDest;
    bool playedFinalAnimation;

	void Start ()
	{
		humanAnimator = gameObject.GetComponent<Animator>();
		PlayAnimationNamed(startingAnimation);

		// Falls back to its own transform, so the arrival snap keeps the current rotation.
		if (rotationOnArrival == null)
			rotationOnArrival = transform;
	}

	void Update ()	
	{
		if (moveToPosition != null)
		{
			if (Vector3.Distance(moveToPosition.position, transform.position) < 1)
			{
				transform.rotation = rotationOnArrival.rotation;
                arrivedAtFinalDest = true;
				
				if (arrivedAtFinalDest && !playedFinalAnimation)
				{
					PlayAnimationNamed(animationOnArrival);
					playedFinalAnimation = true;
				}

				return;
			}
			else
			{
				float step = moveToSpeed * Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, moveToPosition.position, step);
			}
		}

		if (navPoints != null)
		{
			if (navPoints.Count() > 0)
			{
				float step = moveToSpeed * Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, navPoints[0].position, step);

				// MoveTowards lands exactly on the target when the remaining distance fits in one
				// step, which is what lets this equality check pass.
				if (transform.position == navPoints[0].position)
				{
					navPoints.RemoveAt(0);
				}
			}
			else
			{
				transform.rotation = rotationOnArrival.rotation;
                arrivedAtFinalDest = true;
				return;
			}
		}
	}

    public void PlayAnimationNamed(StartingAnimation animationToPlay)
    {
        // Each bool is cleared first so only the chosen state stays set.
        try
        {
            humanAnimator.SetBool("MakeIdle", false);
        }catch{}

        try
        {
            humanAnimator.SetBool("MakeRun", false);
        }catch{}

        try
       {
			humanAnimator.SetBool("MakeWalk", false);
	   }catch{}
		
		switch(animationToPlay)
		{
		    case StartingAnimation.Idle:
				humanAnimator.SetBool("MakeIdle", true);
				break;
		    case StartingAnimation.Running:
				humanAnimator.SetBool("MakeRun", true);
				break;
		    case StartingAnimation.Walking:
				humanAnimator.SetBool("MakeWalk", true);
				break;
		}
    }
}
