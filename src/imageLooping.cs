/*
 * Flips a RawImage through imageSequence, splitting loopTime*60 frames among the images and
 * wrapping back to the first.
 */
using UnityEngine;
using UnityEngine.UI;

public class imageLooping : MonoBehaviour
{

	public int loopTime;

	public Texture2D[] imageSequence;

	private RawImage backLoop;

	private int i;
	private int x;

	// Use this for initialization
	void Start ()
	{
		backLoop = this.GetComponent<RawImage> ();
		// Starting x at the threshold makes the first Update show a texture at once.
		x = loopTime * 60 / imageSequence.Length;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Integer division: loopTime 2 with 10 images gives a threshold of 12 frames.
		if (x == loopTime * 60 / imageSequence.Length && loopTime * 60 != imageSequence.Length) {

			if (i < imageSequence.Length) {

				backLoop.texture = imageSequence [i];
				i += 1;

			} else {

				backLoop.texture = imageSequence [0];
				i = 1;

			}

			x = 0;
			
		} else if (loopTime * 60 == imageSequence.Length) {

			if (i < imageSequence.Length) {

				backLoop.texture = imageSequence [i];
				i += 1;

			} else {

				backLoop.texture = imageSequence [0];
				i = 1;

			}

		} else {
			
			x += 1;
			
		}
	}
}
