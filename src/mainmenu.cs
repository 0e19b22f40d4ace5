/*
 * Drives the main menu. On start-up it hides the sub-panels and starts the ad SDK and the music.
 * Each frame it rereads the three stored high scores into their text fields. Button handlers swap
 * panels in pairs, hiding one and showing the next, and the level buttons hide the banner before
 * loading a scene by name. Escape and the quit button share the quitshown flag, so a second Escape
 * or the no button closes the prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class mainmenu : MonoBehaviour {

public int hs1;
public int hs2;
public int hs3;
public GameObject highscorepanel;
public GameObject highscorepanel1;
public GameObject highscorepanel2;
public Text highscore;
public Text highscore2;
public Text highscore3;
public GameObject crosssingle;
public GameObject crossarcade;
public GameObject crosstime;
public AudioSource aud2;
public GameObject quitepanel;

public GameObject Loadingscreen;
public GameObject arcadeplaypanel;
public GameObject timeplaypanel;
public GameObject singleplaypanel;
public GameObject arcadelevelspanel;
public GameObject singlelevelspanel;
public GameObject mainhud;

private bool isquite;
private bool quitshown;

	// Use this for initialization
	void Start () {
	quitshown=false;
		// The SDK is initialised here before any loadAd. Quite and quitee each show an ad and then
		// load the next one.
		StartApp.StartAppWrapper.init();
                StartApp.StartAppWrapper.loadAd();
	aud2.Play();
	highscorepanel.SetActive(false);
        quitepanel.SetActive(false);
        arcadeplaypanel.SetActive(false);
        singleplaypanel.SetActive(false);
        timeplaypanel.SetActive(false);
        // Only these panels are hidden. highscorepanel1, highscorepanel2 and singlelevelspanel
        // keep their state from the scene.
        arcadelevelspanel.SetActive(false);
	
	}
	
	/// <summary>
	/// Opens the quit prompt and shows an ad. Unlike quitee, it leaves the music playing.
	/// </summary>
	public void Quite()
    {
    	 StartApp.StartAppWrapper.showAd();
     StartApp.StartAppWrapper.loadAd();
        quitepanel.SetActive(true);
        quitshown = true;
    }
    public void NoQuite()
    {
        quitepanel.SetActive(false);
        quitshown = false;
    }

	
	
	// Update is called once per frame
	void Update () {
	// The scores are read every frame, so a saved score shows without reopening the menu. A key
	// that is not set yields 0.
	hs1= PlayerPrefs.GetInt("highscore",  0);
	hs2= PlayerPrefs.GetInt("highscore2",  0);
	hs3= PlayerPrefs.GetInt("highscore3",  0);
	highscore.text=hs1.ToString();
	highscore2.text=hs2.ToString();
	highscore3.text=hs3.ToString();
	
	 // Escape toggles the quit prompt using the quitshown flag.
	 if (Input.GetKeyDown(KeyCode.Escape) && !quitshown)
                {
                Quite();
                
                }
                
                else if (Input.GetKeyDown(KeyCode.Escape) && quitshown)
                {
                NoQuite();
                }
        
	
	
	}
	
	/// <summary>
	/// Each mode button replaces the main HUD with that mode's play panel. back, backtime and
	/// backsingle undo this.
	/// </summary>
	public void oneball()
	{
	singleplaypanel.SetActive(true);
	mainhud.SetActive(false);
	}
	public void timeout()
	{
	timeplaypanel.SetActive(true);
	mainhud.SetActive(false);
	}
	public void arcade()
	{
        arcadeplaypanel.SetActive(true);
        mainhud.SetActive(false);
	}
	/// <summary>
	/// Each highscore button shows a panel with its close button. The matching cross method hides
	/// both.
	/// </summary>
	public void highscorearcade()
	{
	highscorepanel.SetActive(true);
	crossarcade.SetActive(true);
	}
	public void crossarcadee()
	{
	highscorepanel.SetActive(false);
	crossarcade.SetActive(false);
	}
	public void highscoresingle()
	{
	highscorepanel1.SetActive(true);
	crosssingle.SetActive(true);
	}
	public void crosssinglee()
	{
	highscorepanel1.SetActive(false);
	crosssingle.SetActive(false);
	}
	public void highscoreetime()
	{
	highscorepanel2.SetActive(true);
	crosstime.SetActive(true);
	}
	public void crosstimee()
	{
	highscorepanel2.SetActive(false);
	crosstime.SetActive(false);
	}
	public void moree()
	{
	Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}
	
	/// <summary>
	/// The quit button also stops the music, and no restarts it before closing the prompt.
	/// </summary>
	public void quitee()
	{
	 StartApp.StartAppWrapper.showAd();
	 StartApp.StartAppWrapper.loadAd();
	aud2.Stop();
	quitepanel.SetActive(true);
	quitshown = true;
	
	}
	public void yes()
	{
	Application.Quit();
	
	}
	public void no()
	{
	aud2.Play();
	NoQuite();
	}
	public void fruit()
	{
	Application.OpenURL("https://play.google.com/store/apps/details?id=com.games.archery.fruits.shooter.free");
	}
	
	public void Golf()
	{
	
	Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.real.golf.championship");
	}
	
	/// <summary>
	/// Arcade and single modes step to a level panel. Time mode loads its scene directly from
	/// playtime.
	/// </summary>
	public void playarcade()
	{
	
	arcadeplaypanel.SetActive(false);
	arcadelevelspanel.SetActive(true);
	
	}
	
	public void playsingle()
	{
	
	singleplaypanel.SetActive(false);
	singlelevelspanel.SetActive(true);
	
	}
	
	public void playtime()
	{
	GoogleMobileAdsDemoScript.HideBanner();
	// The scene switch finishes on a later frame, so the next two lines still run and show the
	// loading screen.
	Application.LoadLevel("timemode");
	timeplaypanel.SetActive(false);
	Loadingscreen.SetActive(true);
	
	}
	
	public void arcadelevel()
	{
	GoogleMobileAdsDemoScript.HideBanner();
	Application.LoadLevel("arcade");
	
	}
	public void oneballlevel()
	{
	GoogleMobileAdsDemoScript.HideBanner();
	Application.LoadLevel("oneball");
	
	}
	public void back()
	{
	
	arcadeplaypanel.SetActive(false);
	mainhud.SetActive(true);
	
	}
	
	public void backtime()
	{
	
	timeplaypanel.SetActive(false);
	mainhud.SetActive(true);
	
	}
	public void backsingle()
	{
	
	singleplaypanel.SetActive(false);
	mainhud.SetActive(true);
	
	}
	
	/// <summary>
	/// backarrow and backarrowsingle return from a level panel to its play panel.
	/// </summary>
	public void backarrow()
	{
	arcadelevelspanel.SetActive(false);
	arcadeplaypanel.SetActive(true);
	}
	
	public void backarrowsingle()
	{
	singlelevelspanel.SetActive(false);
	singleplaypanel.SetActive(true);
	}
	
	
	
	
	
	
	
}
