using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Types the text into textObject one character at a time, waiting speed seconds per character,
/// then optionally sends methodNamed to onCompletionReflect.
/// </summary>
public class SlowTypeMessage : MonoBehaviour
{
	public AudioClip typingSound;
	public string text;
	public float speed;
	public Text textObject;
	public bool playOnStart;
	public float delay;
	public float delayBeforeCompletion;
	
	//Allows for the use of a method at the end of the animation
	//IE: Give the keys back to the player at the end of the cut scene
	public GameObject onCompletionReflect;
	public string methodNamed;
		
	private IEnumerator writeText(Text obj, string text, float speed)
	{
		yield return new WaitForSeconds(delay);
		string gradualText = string.Empty;
		obj.text = string.Empty;
		for (int i = 0; i < text.Length; i++)
		{
			gradualText += text[i];
			obj.text = gradualText;
			StartCoroutine(playTypingSound());
			yield return new WaitForSeconds(speed);
		}
		 
		// Sets the full string once more so the label ends exactly on the source text.
		obj.text = text;
		
		// The wait before completion happens only when both a target and a method name are set.
		if (onCompletionReflect != null && methodNamed != null)
		{
			yield return new WaitForSeconds(delayBeforeCompletion);
			onCompletionReflect.SendMessage(methodNamed);
		}
	}
	
	IEnumerator playTypingSound()
	{
		// Each character starts its own one-shot clip, so sounds overlap when speed is shorter
		// than the clip.
		AudioSource.PlayClipAtPoint(typingSound, transform.position);
		yield return null;
	}
	
	public void beginTyping()
	{
		StartCoroutine(writeText(textObject, text, speed));
	}
	
	void Start()
	{
		if (playOnStart)
		{
			beginTyping();
		}
	}
	
	
	void Update()
	{
	}
}
