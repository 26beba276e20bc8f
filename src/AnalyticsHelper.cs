/*
 * Static wrappers that turn game moments into named custom analytics events. Each public method
 * builds a new one-entry dictionary under a fixed key and passes it, with a fixed event name, to
 * TrackCustomMetric. TrackCustomMetric is the single place that calls UnityAnalytics.CustomEvent.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Cloud.Analytics;

public static class AnalyticsHelper
{
	/// <summary>
	/// Hands the event name and dictionary straight to the analytics SDK without copying or
	/// checking them.
	/// </summary>
	public static void TrackCustomMetric(string metric, IDictionary<string, object> data)
	{
		UnityAnalytics.CustomEvent(metric, data);
	}
	
	public static void PurchasedGun(string name)
	{
		string metric = "purchasedGun";
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict.Add("name", name);
		TrackCustomMetric(metric, dict);
	}
	
	public static void CurrentWave(int wave)
	{
		string metric = "currentWave";
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict.Add("wave", wave);
		TrackCustomMetric(metric, dict);
	}
	
	public static void ScoreAtDeath(int score)
	{
		string metric = "scoreAtDeath";
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict.Add("score", score);
		TrackCustomMetric(metric, dict);
	}
	
	public static void PlayedSlotMachine(string item)
	{
		string metric = "playedSlotMachine";
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict.Add("item", item);
		TrackCustomMetric(metric, dict);
	}
	
	public static void EnablePaintballMode()
	{
		string metric = "enabledPaintballMode";
		Dictionary<string, object> dict = new Dictionary<string, object>();
		// The payload is always the constant "on", so this event carries no per-call data.
		dict.Add("paintballs", "on");
		TrackCustomMetric(metric, dict);
	}
}
