using UnityEngine;

/// <summary>
/// On the result panel canvas of the match. At the end of a match it shows its victory part or
/// its defeat part and hides the other; the heading, bonus texts and buttons are filled by
/// MultiplayerScript.
/// </summary>
public class ResultPanel : MonoBehaviour
{
	public GameObject victoryObj;
	public GameObject defeatObj;

	public void triggerVictory()
	{
		defeatObj.SetActive(false);
		victoryObj.SetActive(true);
		UIEffects.scaleElementFromZero(victoryObj, Vector3.zero, Vector3.one, 0.8f, 0.2f);
	}

	public void triggerDefeat()
	{
		victoryObj.SetActive(false);
		defeatObj.SetActive(true);
		UIEffects.scaleElementFromZero(defeatObj, Vector3.zero, Vector3.one, 0.8f, 0.2f);
	}
}
