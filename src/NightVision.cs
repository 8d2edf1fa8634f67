/*
 * A MonoBehaviour holding two shader references, a bright flag and a brightness of 2; its OnEnable
 * and OnPreCull callbacks have no body.
 */
using UnityEngine;

    public class NightVision : MonoBehaviour
	{
		public bool bright;
        public Shader nightvisionShader;
        public Shader nightvisionRedShader;

        public float brightness = 2.0f;

		public void OnEnable()
		{
        }

        public void OnPreCull()
        {
        }
    }
