// Stand-in for Prime31's Google Cloud Messaging (push) plugin: GoogleCloudMessaging, GoogleCloudMessagingManager.
// register() succeeds on the next frame with a fixed local registration id; no notification ever arrives.
using System;
using System.Collections.Generic;

namespace Prime31
{
	public static class GoogleCloudMessaging
	{
		public static void register(string gcmSenderId)
		{
			PluginLoop.Later(() => {
				if (GoogleCloudMessagingManager.registrationSucceededEvent != null)
					GoogleCloudMessagingManager.registrationSucceededEvent("stand-in-registration-id");
			});
		}
	}

	public static class GoogleCloudMessagingManager
	{
		public static Action<string> registrationSucceededEvent;	// registration id
		public static Action<Dictionary<string, object>> notificationReceivedEvent;

		static GoogleCloudMessagingManager() { PluginLoop.OnReset(() => { registrationSucceededEvent = null; notificationReceivedEvent = null; }); }
	}
}
