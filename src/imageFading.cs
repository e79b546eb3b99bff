/*
 * Pulses a UI Image or RawImage between extremeColor and centerColor over loopTime*60 frames,
 * counted in Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class imageFading : MonoBehaviour {

    public bool isImageSprite;
    public bool isRawImage;	
    
    public int loopTime;

	// Use this for initialization
	void Start () {
	
	}

    public Color extremeColor;
    public Color centerColor;

    private Color currentColor;

    private int x;
    private float i;

    private int alpha;

	// Update is called once per frame
	void Update () {

        // True only when exactly one flag is set, because !a == b holds just when a and b differ.
        if (!isImageSprite == isRawImage){

		if (x == (loopTime * 60)) {

			x = 0;
			i = 0;

			}


			// i climbs for the first half of the cycle, then falls; with loopTime 2 the turn comes
			// at x = 60.
			if (x <= ((loopTime * 30))) {
				i += 1;
				
			} else {
				i -= 1;
			}

        currentColor = Color.Lerp (extremeColor, centerColor, (i / (loopTime * 30)));
		x += 1;
		alphaChanging();

        }
    }

    void alphaChanging(){
        if (this.isImageSprite == true)
        {
            this.gameObject.GetComponent<Image>().color = currentColor;
        }
		
		if (this.isRawImage == true)
        {
            this.gameObject.GetComponent<RawImage>().color = currentColor;
        }
    }
}
