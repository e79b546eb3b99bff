/*
 * Drives an underwater air bar. The bar refills when the player is within one unit below
 * waterLevel or higher and drains while the player is deeper. At zero it runs a restart coroutine
 * that preloads the SwimmingTraining scene, may show a rewarded ad, then activates the scene.
 * Triggers toggle the bar's visibility and count flowers, and the static count and flag are shared
 * with swimBlockTriggers.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using UnityStandardAssets.Characters.FirstPerson;

public class swimHealth : MonoBehaviour {
    public Slider swimHealthBar;
    public Color maxHealthColor = Color.cyan;
    public Color minHealthColor = Color.red;
    public Image healthFill;
    /// <summary>
    /// Stops levelRestart from starting again on later frames while the bar stays at zero.
    /// </summary>
    bool playerdead;
    public GameObject myPlayer = null;
    public bool canDie = true;
    /// <summary>
    /// Static fields survive a scene reload, so the count and flowerArea are reset in levelRestart.
    /// </summary>
    static int flowersCount;
    public Image dieImage;
    public Image fadeImage;
    public GameObject replayText;
    public AudioClip itemCollectClip;
    public Text displayText;
    public ParticleSystem bubbles;
    /// <summary>
    /// Bubbles start at 0.2 or less and stop only above 0.5; this flag keeps Play from being called
    /// every frame in between.
    /// </summary>
    private bool playerDying;


    public static bool flowerArea = true;

    public AudioSource playerAudio;

    // Use this for initialization
    void Start () {
        fadeImage.gameObject.SetActive(false);
        dieImage.gameObject.SetActive(false);
        replayText.gameObject.SetActive(false);
        playerdead = false;
        bubbles.Stop();
    }
	
	// Update is called once per frame

	void Update ()
    {
        if (swimHealthBar.value <= 0.2f && !playerDying) {
            bubbles.Play();
            playerDying = true;
        }
        if (swimHealthBar.value>0.5f)
        {
            bubbles.Stop();
            playerDying = false;
        }


        if (canDie ==true)
        {
            if (swimHealthBar.value <= 0.5f)
            {

                fadeImage.gameObject.SetActive(true);

                if(swimHealthBar.value==0 && playerdead==false)
                {

                    playerdead = true;
                    StartCoroutine(levelRestart());
                }


            }
            else {

                fadeImage.gameObject.SetActive(false);
            }
        }


        if (myPlayer.transform.position.y >= (myPlayer.GetComponent<isSwimming>().waterLevel - 1))
        {
            swimHealthBar.value = 1;
            healthFill.color = maxHealthColor;

           
        }
        else
        {
            // Drains 0.05 per second, so a full bar empties in 20 seconds; at 0.5 the color is
            // halfway between the two.
            swimHealthBar.value = swimHealthBar.value - 0.05f * Time.deltaTime;
            healthFill.color = Color.Lerp(minHealthColor, maxHealthColor, (swimHealthBar.value / 1));

        }

        // Clearing flowerArea makes this announcement happen only once and stops further flower
        // pickups.
        if (flowerArea == true && flowersCount >= 3)
        {

            StartCoroutine(textDisplay());

            flowerArea = false;



        }




    }



    void OnTriggerEnter(Collider coll)
    {
        if (coll.gameObject.tag == "nearWater")
        {
            swimHealthBar.gameObject.SetActive(true);
           
          
        }
        if (coll.gameObject.tag == "outofWater")
        {
            swimHealthBar.gameObject.SetActive(false);

        }



        if (flowerArea == true && coll.gameObject.tag == "Arrow")
        {
            playerAudio.clip = itemCollectClip;
            playerAudio.Play();
           


            // The coroutine runs up to its first yield at once, before the increment, so on the
            // third flower it still shows the single-pickup text; the full message then comes from
            // Update.
            StartCoroutine(textDisplay());
            flowersCount++;

        }


    }
    IEnumerator textDisplay() {



        if (flowersCount >= 3)
        {

            displayText.text = "All flowers collected. Meet the priest";
        }
        else {
            displayText.text = "flower collected";

        }
        yield return new WaitForSeconds(3);

        displayText.text = string.Empty;
    }

    IEnumerator levelRestart() {

        AsyncOperation async = SceneManager.LoadSceneAsync("SwimmingTraining");
        // Holding activation keeps the current scene running for the death sequence while the next
        // one loads.
        async.allowSceneActivation = false;
         flowersCount = 0;
        flowerArea = true;
        dieImage.gameObject.SetActive(true);

        yield return new WaitForSeconds(2);


       

        replayText.SetActive(true);

        yield return new WaitForSeconds(2);

        if (Advertisement.IsReady())
        {

            // WaitForSeconds uses scaled time, so the next wait does not advance until
            // HandleAdResult restores the time scale after a finished ad.
            Time.timeScale = 0.0f;
            Advertisement.Show("rewardedVideo", new ShowOptions()
            {
                resultCallback = HandleAdResult
            });
        }

        yield return new WaitForSeconds(2);

        swimHealthBar.value = 1;
       
        async.allowSceneActivation = true;

    }

    private void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Time.timeScale = 1.0f;
                break;
            // A skipped or failed ad quits the application instead of resuming.
            case ShowResult.Skipped:
               Application.Quit();
                break;
            case ShowResult.Failed:
                Application.Quit();
                break;

        }
    }
}
