/*
 * Handles game over, pause and resume for a round. Each frame it checks the loaded scene's own end
 * condition and schedules gameend. Escape toggles pause through the paused flag. Pausing and game
 * over freeze time with timeScale 0. Resume restores it and, after a short delay, clears flags on
 * the player's shoot1 component.
 */
using UnityEngine;

public class gameover : MonoBehaviour {
public GameObject gameoverpanel;
public GameObject pausepanel;
public GameObject pausebutton;
public GameObject scorebutton;
public GameObject hudoff;
public GameObject playerscript;
public AudioSource aud5;

private bool isadshowgover;

	// Use this for initialization
	private bool paused;
	void Start () {
		paused=false;
		gameoverpanel.SetActive(false);
		pausepanel.SetActive(false);
		aud5.Play();
	}
	
	// Update is called once per frame
	 void Update () {
	 	
	 	// While an end condition holds, Invoke is queued again every frame. isadshowgover keeps
	 	// the interstitial ad to a single showing.
	 	if(Application.loadedLevelName=="arcade" && playerscript.GetComponent<shoot1>().availableshots==0)
	 	{
	 	Invoke("gameend",1.0f);
	 	
	 	}
	 	if(Application.loadedLevelName=="timemode" && shoot1.timeupp<=0)
	 	{
	 	
	 	Invoke("gameend",1.0f);
	 	
	 	
	 	}
	 	 if(Application.loadedLevelName=="oneball" && playerscript.GetComponent<shoot1>().ballleft==0)
	 	{
	 	
	 	Invoke("gameend",1.0f);
	 	
	 	
	 	}
	 	
	 	
	 	
	 	if (Input.GetKeyDown(KeyCode.Escape) && !paused)
                {
                pausee();
                
                }
                
                else if (Input.GetKeyDown(KeyCode.Escape) && paused)
                {
                resume();
                }
                

	
	}
	
	public void restart()
	{
	
		Application.LoadLevel(Application.loadedLevel);
		
	}
	
	
	public void gameend()
	{
	 if(!isadshowgover)
        {
        HZInterstitialAd.show("default");
        isadshowgover=true;
        
        }
	aud5.Stop();
	gameoverpanel.SetActive(true);
	
	hudoff.SetActive(false);
	Time.timeScale=0.0f;
	
	
	
	
	
	}
	
	public void pausee()
	{
	
	StartApp.StartAppWrapper.showAd();
            StartApp.StartAppWrapper.loadAd();
	aud5.Stop();
	Time.timeScale=0.0f;
	pausepanel.SetActive(true);
	hudoff.SetActive(false);
	paused=true;
	}
	
	public void resume()
	{
	
	aud5.Play();
	Time.timeScale=1.0f;
	pausepanel.SetActive(false);
	// Time resumes first, because Invoke runs on scaled time and would never fire at timeScale 0.
	// After 0.05 s it resets thrown and stopslider.
	Invoke("delay",0.05f);
	
	hudoff.SetActive(true);
	
	paused=false;
	}
	public void delay()
	{
	playerscript.GetComponent<shoot1>().thrown=false;
		playerscript.GetComponent<shoot1>().stopslider=false;
	
	
	}
	public void mainmenu()
	{
	
	Application.LoadLevel(0);
	}
	
	
	
	
	
}
