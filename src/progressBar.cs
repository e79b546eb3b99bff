/*
 * Loads the scene with build index nextLevelNumb asynchronously on Start, showing a loading screen
 * whose slider tracks the load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class progressBar : MonoBehaviour {

	// Use this for initialization
	void Start () {

		StartCoroutine(LevelCoroutine (nextLevelNumb));
	
	}

	public GameObject loadingScreen;
	public Slider loadingBar;
	public int nextLevelNumb;
	public Text loadingText;

	IEnumerator LevelCoroutine (int LvlNumb)
	{
		loadingScreen.SetActive (true);
		loadingBar.gameObject.SetActive (true);
		loadingText.gameObject.SetActive (true);
		AsyncOperation async = SceneManager.LoadSceneAsync (LvlNumb);

		async.allowSceneActivation = true;

		while (!async.isDone) {

			// progress runs from 0 toward 1 and is copied to the slider once per frame until the
			// load finishes.
			loadingBar.value = async.progress;
			
			Debug.Log (async.progress);
			yield return null;
		
		}

		loadingScreen.SetActive (false);
	}
	
}
