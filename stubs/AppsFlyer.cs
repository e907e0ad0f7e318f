// Stand-in for the AppsFlyer attribution plug-in: it sends nothing and records its calls.
using System.Collections.Generic;

public static class AppsFlyer
{
	public static readonly List<string> Calls = new List<string>();

	public static void setAppsFlyerKey(string key) => Calls.Add("setAppsFlyerKey " + key);
	public static void setAppID(string appID) => Calls.Add("setAppID " + appID);
	public static void init(string devKey, string callbackObject) => Calls.Add("init " + devKey + " " + callbackObject);
}
