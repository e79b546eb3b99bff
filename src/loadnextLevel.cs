using UnityEngine;
using UnityEngine.SceneManagement;

public class loadnextLevel : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// 12 is a build-settings index, so reordering the build changes the target.
		SceneManager.LoadScene (12);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
