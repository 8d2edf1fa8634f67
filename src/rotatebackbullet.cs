/*
 * Spins this object about its local Z axis at 200 degrees per second.
 */
using UnityEngine;

public class rotatebackbullet : MonoBehaviour
{

	float rotVal;

	void Start ()
	{
		
	}

	void Update ()
	{

		transform.localRotation = Quaternion.Euler (new Vector3 (0f, 0f, rotVal));
		rotVal += Time.deltaTime * 200f;
	}
}
