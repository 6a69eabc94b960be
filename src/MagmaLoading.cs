/*
 * Splash loader. Awake picks the scene from the stored launch count, or the main scene when
 * CheckAmazon.isAmazon() is true. Start fades the logo in, and the end of that fade starts the
 * async load. Update waits for the load to finish, then fades out and destroys this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MagmaLoading : MonoBehaviour {
	[Header ("Settings")]
	public int displayIntroSceneAfterXLaunch = 0;		//Number of launch after we displaying the intro scene, 0 = every launch
	[Space (10)]
	private int SceneToLoadIndex = 1;					//Scene you want to load first
	private int MainGameSceneIndex = 2;


	private int IntroSceneIndex = 1;

	[Header ("Touch and I break your legs")]
	public RawImage back;
	public Image mainLogo;
	private AsyncOperation asyncOp;
	private float duration = 1.5f;
	private bool startedFadeOut;


	private void Awake(){
		if (CheckAmazon.isAmazon()) {
			SceneToLoadIndex = MainGameSceneIndex;
		} else {
			// The count is read before Start increments it. With 0, intro every launch; with 3,
			// launches one to three go to main and later ones to intro.
			if (getlaunchCount () >= displayIntroSceneAfterXLaunch) {
				SceneToLoadIndex = IntroSceneIndex;
			} else {
				SceneToLoadIndex = MainGameSceneIndex;
			}
		}
		checkScreenRotation ();
	}

	private void Start () {
		// Keeps this object alive through the load so it can run the fade-out.
		DontDestroyOnLoad (gameObject);
		launchCountIncrement ();
		StartCoroutine (startFade (true));
		checkScreenRotation ();
	}

	private void launchCountIncrement(){
		PlayerPrefs.SetInt ("MMUSIA_PreHomeCount", getlaunchCount() + 1);
		PlayerPrefs.Save ();
	}

	private int getlaunchCount(){
		return PlayerPrefs.GetInt ("MMUSIA_PreHomeCount", 0);
	}


	private void Update () {
		if (asyncOp != null) {
			if (asyncOp.isDone) {
				// Stops Update starting a new fade-out each frame once loading is done.
				if (!startedFadeOut) {
					startedFadeOut = true;
					StartCoroutine (startFade (false));
				}
			}
		}
	}

	public IEnumerator startFade(bool fadeIn){
		float timeStart = Time.time;

		while (Time.time < timeStart + duration) {
			// Example: after 0.75 s of a 1.5 s fade, percent is 0.5.
			float percent = (Time.time - timeStart) / duration;
			float fade;

			if(fadeIn){
				fade = percent;
			}else{
				fade = 1.0f - percent;
				back.color = new Color (1.0f, 1.0f, 1.0f, fade);
			}

			mainLogo.color = new Color (1.0f, 1.0f, 1.0f, fade);

			yield return null;
		}

		if(fadeIn){
			// asyncOp stays null until the fade-in ends, so Update does nothing before then.
			asyncOp = Application.LoadLevelAsync (SceneToLoadIndex);
		}else{
			Destroy(this.gameObject);
		}
	}

	public void checkScreenRotation(){
	}
}
