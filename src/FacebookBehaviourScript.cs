using UnityEngine;
using Prime31;

/// <summary>
/// On the object tagged "fbObj"; Main keeps it in Main.fbObj after OnAgeVerificationCriteriaMet
/// and hands it the shares and invites of the result and rank-up screens. Without an open
/// Facebook session each of them asks for a login instead; with one, it logs the story.
/// It keeps the logged-in user's id in FB_ID, which the friends' board reads.
/// </summary>
public class FacebookBehaviourScript : MonoBehaviour
{
	private string[] readPermissions = new[] { "user_friends", "email" };

	/// <summary>
	/// Main calls it once, at boot: each login from then on is kept by fbLoginSucceeded, and a
	/// user who logged in on an earlier launch gets the friends' board again.
	/// </summary>
	public void init()
	{
		FacebookManager.sessionOpenedEvent += fbLoginSucceeded;
		if (PlayerPrefs.GetString("FB_ID").Length > 1)
			Main.instance.getFBLeaderBoard(1);
	}

	/// <summary>
	/// Keeps the user's id in FB_ID, encrypted as the boards decrypt it. The next score post sends
	/// it, and that post's answer loads the friends' board once (FirstTime, Main.postedScoreFB).
	/// </summary>
	void fbLoginSucceeded()
	{
		Facebook.instance.getMe((error, result) => {
			if (error != null || result == null)
				return;
			PlayerPrefs.SetString("FB_ID", Main.instance.Encrypt(result.id));
			PlayerPrefs.SetString("FirstTime", "firsttime");
		});
	}

	public void postFB(string _desc, string _caption)
	{
		if (!loginIfNeeded())
			return;
		Debug.Log("Facebook post: " + _desc + "\n" + _caption);
	}

	public void postRankFB(string _desc, string _caption, int rank)
	{
		postFB(_desc + " " + I2.Loc.ScriptLocalization.Rank + " " + rank, _caption);
	}

	public void inviteFBFriends()
	{
		if (!loginIfNeeded())
			return;
		Debug.Log("Facebook invite friends");
	}

	/// <summary>
	/// True when a session is open; else starts the login and returns false.
	/// </summary>
	private bool loginIfNeeded()
	{
		if (FacebookCombo.isSessionValid())
			return true;
		FacebookCombo.loginWithReadPermissions(readPermissions);
		return false;
	}
}
