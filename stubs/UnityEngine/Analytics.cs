// Stand-in for Unity Analytics: each call is written to the console and kept in Analytics.Calls; nothing is sent.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	public enum Gender { Male, Female, Unknown }

	public static class Analytics
	{
		/// <summary>Host/test hook: every call so far, as text like "CustomEvent OPEN_IAP".</summary>
		public static List<string> Calls = new List<string>();

		static void record(string call)
		{
			Calls.Add(call);
			Debug.Log("Analytics." + call);
		}

		public static void CustomEvent(string customEventName) { record("CustomEvent " + customEventName); }

		public static void Transaction(string productId, decimal amount, string currency, string receiptPurchaseData, string signature)
		{
			record("Transaction " + productId + " " + amount + " " + currency);
		}

		public static void SetUserId(string userId) { record("SetUserId " + userId); }

		public static void SetUserBirthYear(int birthYear) { record("SetUserBirthYear " + birthYear); }

		public static void SetUserGender(Gender gender) { record("SetUserGender " + gender); }
	}
}
