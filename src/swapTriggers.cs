/*
 * Reacts to trigger colliders by tag: two tags switch scenes by name, two others show or hide
 * lockedIcon.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class swapTriggers : MonoBehaviour
{
	void OnTriggerEnter(Collider col){
		
		if (col.gameObject.tag == "nearWater") {
			
			isOutside = false;
			SceneManager.LoadScene ("forest");
		
		}
		
		if (col.gameObject.tag == "outofWater") {

			isOutside = false;
			SceneManager.LoadScene ("outsideKingdom");
		}

		if (col.gameObject.tag == "block") {
			
			lockedIcon.SetActive (true);

		}

		if (col.gameObject.tag == "blockexit") {
			
			lockedIcon.SetActive (false);

		}

	}

	/// <summary>
	/// Static, so the value persists across scene loads; both scene switches set it to false.
	/// </summary>
	public static bool isOutside = true;
	public GameObject lockedIcon;
}
