/*
 * Waits one second, then loads the scene named in the static sceneToLoad asynchronously while
 * loadSpinner spins. Once the load is done, it unloads unused assets and runs garbage collection.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class LoadManager : MonoBehaviour {

	public static string sceneToLoad = "Start";
    private float loadProgress = 0.0f;
    public GameObject loadSpinner;
    private AsyncOperation async;
	void Start () {
        LeanTween.delayedCall(1.0f, 
            
            ()
            =>
            {
                StartCoroutine(StartLoad());
            }
            
            );



        LeanTween.cancel(this.loadSpinner);
        // Turning to -14000 degrees over 35 seconds spins at about 400 degrees per second.
        LeanTween.rotateZ(this.loadSpinner, -14000.0f, 35.0f);
	}
    
    IEnumerator StartLoad()
    {
        async = Application.LoadLevelAsync(sceneToLoad);

        yield return async;
        if (async.isDone) {
            Resources.UnloadUnusedAssets();
            System.GC.Collect ();
        }
    }
}
