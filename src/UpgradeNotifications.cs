using System.Collections.Generic;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The queue of upgrade messages: "&lt;item&gt; Upgrade" when a timed upgrade completes
/// (UpgradeTimers.showNotificationsAndSet) and "Upgrade in progress - &lt;item&gt;" when a buy is
/// refused because another upgrade runs (logicScript.BuyPopupButtons). The messages are shown one after the
/// other in notificationText, each for showTime seconds. getInstance makes the object when no
/// live one exists, so the timers can queue a message from any scene.
/// </summary>
public class UpgradeNotifications : MonoBehaviour
{
	public Text notificationText;
	public float showTime = 2.5f;

	/// <summary>
	/// True from the moment an "in progress" message is queued until it has been shown, so that
	/// repeated refused buys queue it only once.
	/// </summary>
	public bool upgradeProgressNotIfInProgress;

	private static UpgradeNotifications instance;

	private Queue<string> notifications = new Queue<string>();
	private Queue<bool> progressNotifications = new Queue<bool>();
	private string currentNotification;
	private bool currentIsProgress;
	private float showTimer;

	public static UpgradeNotifications getInstance()
	{
		if (instance == null)
		{
			GameObject obj = new GameObject("UpgradeNotifications");
			instance = obj.AddComponent<UpgradeNotifications>();
			DontDestroyOnLoad(obj);
		}
		return instance;
	}

	void Awake()
	{
		if (instance == null)
			instance = this;
		if (notificationText == null)
			notificationText = gameObject.AddComponent<Text>();
		notificationText.text = string.Empty;
	}

	public void addNotifications(string notification)
	{
		bool isProgress = notification.StartsWith(ScriptLocalization.upgradeinProgress);
		if (isProgress)
			upgradeProgressNotIfInProgress = true;
		notifications.Enqueue(notification);
		progressNotifications.Enqueue(isProgress);
	}

	void Update()
	{
		if (currentNotification != null)
		{
			showTimer += Time.deltaTime;
			if (showTimer < showTime)
				return;
			if (currentIsProgress && !progressNotifications.Contains(true))
				upgradeProgressNotIfInProgress = false;
			currentNotification = null;
			notificationText.text = string.Empty;
		}
		if (notifications.Count > 0)
		{
			currentNotification = notifications.Dequeue();
			currentIsProgress = progressNotifications.Dequeue();
			showTimer = 0f;
			notificationText.text = currentNotification;
		}
	}
}
