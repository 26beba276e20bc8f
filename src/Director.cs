/*
 * Runs the defending stage. Each frame it checks whether the HumanSpawner has spawned all its
 * humans and none tagged Human remain. When both hold, it stops every ActOne spawner, notifies the
 * player and adds a one-shot NearTarget to John. When the Player reaches John, NearTarget sends
 * RunFollowPlayer here. That starts a coroutine that types John's line, then runs John and Will to
 * their end points.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Director : MonoBehaviour {

	public bool areOfficersAtNavPoint = false;
	public bool isPlayerAtNavPoint = false;

	public float timeForActOne;
	HumanSpawner spawner;
	ActOne zombieSpawner;

	public GameObject john;
	public GameObject will;
	public Transform johnsEndNavPoint;
	public Transform willsEndNavPoint;
	public Camera johnsCamera;

	bool defendingStageComplete;

	void Start ()
	{
		spawner = FindObjectOfType<HumanSpawner>();
		zombieSpawner = FindObjectOfType<ActOne>();
		johnsCamera.gameObject.SetActive( false );
	}

	void Update ()
	{
		DefendingPhase();
	}

	public void DefendingPhase()
	{
		// Makes the stage end run only once; without it the notice and a new NearTarget would be
		// added every frame.
		if (defendingStageComplete)
			return;

		if (spawner.AllHumansSpawned() && GameObject.FindGameObjectsWithTag("Human").Length == 0)
		{
			ActOne [] actOnes = FindObjectsOfType<ActOne>();
			foreach(ActOne actOne in actOnes)
			{
				actOne.enabled = false;
				actOne.StopSpawning();
			}

			zombieSpawner.StopSpawning();
			defendingStageComplete = true;
			InformUserDefendingPhaseComplete();
		}
	}

	public void InformUserDefendingPhaseComplete ()
	{
		Settings.instance.PlayNotifySound();
		johnsCamera.gameObject.SetActive( true );
		Settings.instance.SetOfficerMessage("Come see me when you're ready.");
		will.GetComponentInChildren<Text>().text = string.Empty;

		NearTarget near = john.AddComponent<NearTarget>();
		near.triggerForTag = "Player";
		near.triggerObject = FindObjectOfType<Director>().gameObject;
		near.triggerMethod = "RunFollowPlayer";
		near.maxRuns = 1;
		near.isEnabled = true;
	}

	IEnumerator TellUserToFollow ()
	{
		johnsCamera.gameObject.SetActive( false );
		Settings.instance.SetOfficerMessage(string.Empty);
		SlowTypeMessage slowText = john.GetComponentInChildren<SlowTypeMessage>();
		slowText.text = "Let's head to the bus and get out of here!";
		slowText.speed = 0.09f;
		slowText.beginTyping();

		// Waits for the typing to finish plus one second: the 42-character line at 0.09 s each
		// waits about 4.8 seconds.
		yield return new WaitForSeconds( ((slowText.text.Length * slowText.speed) + 1) );

		john.GetComponent<Animator>().SetBool("MakeRun", true);
		NavMeshAgent johnsAgent = john.GetComponent<NavMeshAgent>();
		johnsAgent.speed = 5;
		johnsAgent.acceleration = 4;
		johnsAgent.SetDestination(johnsEndNavPoint.position);

		will.GetComponent<Animator>().SetBool("MakeRun", true);
		NavMeshAgent willsAgent = will.GetComponent<NavMeshAgent>();
		willsAgent.speed = 5;
		willsAgent.acceleration = 4;
		willsAgent.SetDestination(willsEndNavPoint.position);
	}

	public void RunFollowPlayer ()
	{
		StartCoroutine(TellUserToFollow());
	}
}
