using UnityEngine;
using Prime31;

/// <summary>
/// On the object tagged "fbObj"; Main keeps it in Main.fbObj after OnAgeVerificationCriteriaMet
/// and hands it the shares and invites of the result and rank-up screens. Without an open
/// Facebook session each of them asks for a login instead; with one, it records the story in
/// lastPost and logs it.
/// </summary>
public class FacebookBehaviourScript : MonoBehaviour
{
	public bool initialized;
	public string lastPost;

	private string[] readPermissions = new[] { "user_friends", "email" };

	public void init()
	{
		initialized = true;
	}

	public void postFB(string _desc, string _caption)
	{
		if (!loginIfNeeded())
			return;
		lastPost = _desc + "\n" + _caption;
		Debug.Log("Facebook post: " + lastPost);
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
