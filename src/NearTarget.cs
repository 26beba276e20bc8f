/*
 * Sends triggerMethod to triggerObject when an object with triggerForTag enters or stays in this
 * trigger, up to maxRuns times while isEnabled is set.
 */
using UnityEngine;

public class NearTarget : MonoBehaviour {

	public string triggerForTag;
	public GameObject triggerObject;
	public string triggerMethod;

	public bool isEnabled;

	public int maxRuns;
	int totalRuns;

	void OnTriggerEnter(Collider col)
	{
		if (!isEnabled || totalRuns >= maxRuns)
			return;

		if (col.gameObject.tag == triggerForTag)
		{
			triggerObject.SendMessage(triggerMethod);
			totalRuns++;
		}
	}

	/// <summary>
	/// Stay also counts, so an object already inside when this is enabled still fires it.
	/// </summary>
	void OnTriggerStay(Collider col)
	{
		if (!isEnabled || totalRuns >= maxRuns)
			return;

		if (col.gameObject.tag == triggerForTag)
		{
			triggerObject.SendMessage(triggerMethod);
			totalRuns++;
		}
	}
}
