// Stand-in for Prime31.GoogleCloudMessaging (the Prime31 Google Cloud Messaging plug-in is not available here): nothing is registered and no notification arrives; the calls do nothing.
namespace Prime31
{
	public static class GoogleCloudMessaging
	{
		public static void setPushNotificationDefaultValueForKey(string key, string value)
		{
		}

		public static void setPushNotificationAlternateKey(string key, string alternateKey)
		{
		}

		public static void checkForNotifications()
		{
		}

		public static void register(string gcmSenderId)
		{
		}
	}
}
