/*
 * Makes a UI element grow from zero to full scale when trigger is called, over scaleTime seconds
 * after delayTime. The animation itself is handed to UIEffects.scaleElementFromZero.
 */
using UnityEngine;

public class scaleIn : MonoBehaviour {

	Vector3 startScale;
	Vector3 endScale;
	float scaleTime = 1f;
	float delayTime;
	
	bool triggerStatus;
	float triggerTimer;
	
	void Start () {

		startScale = new Vector3 (0f, 0f, 0f);
		endScale = new Vector3 (1f, 1f, 1f);

	}
	
	public void trigger()
	{
		reset ();
		triggerStatus = true;

		startScale = new Vector3 (0f, 0f, 0f);
		endScale = new Vector3 (1f, 1f, 1f);

		UIEffects.scaleElementFromZero(this.gameObject,startScale,endScale,scaleTime,delayTime);
	}
	
	
	public void reset()
	{
		triggerStatus = false;
		triggerTimer = 0;
		
	}

	// Update is called once per frame
	void Update () {
	
	}
}
