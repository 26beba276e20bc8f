using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the story level's acts in order: one act is on at a time, and each is sent Begin when it
/// starts.
/// </summary>
public class ActManager : MonoBehaviour
{
	public static ActManager instance;

	public GameObject[] acts;
	public CanvasGroup cover;
	public float fadeTime = 2;

	int currentAct;

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		for (int i = 0; i < acts.Length; i++)
			acts[i].SetActive(i == currentAct);

		BeginCurrentAct();
	}

	public void CompletedCurrentAct ()
	{
		acts[currentAct].SetActive(false);
		currentAct++;
		acts[currentAct].SetActive(true);
		BeginCurrentAct();
	}

	// Begin reaches the spawners on the act's children.
	void BeginCurrentAct ()
	{
		acts[currentAct].BroadcastMessage("Begin", SendMessageOptions.DontRequireReceiver);
	}

	public void FadeAndReveal ()
	{
		StartCoroutine(Fade());
	}

	// The cover goes from opaque to clear over fadeTime.
	IEnumerator Fade ()
	{
		for (float t = 0; t < fadeTime; t += Time.deltaTime)
		{
			cover.alpha = 1 - t / fadeTime;
			yield return null;
		}

		cover.alpha = 0;
	}
}
