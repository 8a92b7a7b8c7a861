// Stand-in for Prime31.GoogleCloudMessaging (the Prime31 Google Cloud Messaging plug-in is not available here): nothing is registered and no notification arrives; each call is only recorded in calls.
using System.Collections.Generic;

namespace Prime31
{
	public static class GoogleCloudMessaging
	{
		// Not Prime31 API: every call made, as "name(arg, ...)", in order.
		public static readonly List<string> calls = new List<string>();

		static void Record(string call)
		{
			lock (calls)
				calls.Add(call);
		}

		public static void setPushNotificationDefaultValueForKey(string key, string value)
		{
			Record("setPushNotificationDefaultValueForKey(" + key + ", " + value + ")");
		}

		public static void setPushNotificationAlternateKey(string key, string alternateKey)
		{
			Record("setPushNotificationAlternateKey(" + key + ", " + alternateKey + ")");
		}

		public static void checkForNotifications()
		{
			Record("checkForNotifications()");
		}

		public static void register(string gcmSenderId)
		{
			Record("register(" + gcmSenderId + ")");
		}
	}
}
