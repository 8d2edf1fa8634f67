using UnityEngine;
using Prime31;

/// <summary>
/// On the object tagged "fbObj"; Main keeps it in Main.fbObj after OnAgeVerificationCriteriaMet
/// and hands it the shares and invites of the result and rank-up screens. Without an open
/// Facebook session each of them asks for a login instead; with one, it logs the story.
/// </summary>
public class FacebookBehaviourScript : MonoBehaviour
{
	private string[] readPermissions = new[] { "user_friends", "email" };

	/// <summary>
	/// Nothing to set up: the logins start from loginIfNeeded.
	/// </summary>
	public void init()
	{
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
