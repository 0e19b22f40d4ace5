using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level picker. Each level button passes its number to levelselect before its scene loads;
/// shoot1 reads levelselected on Start and loadnext raises it.
/// </summary>
public class loadlevels : MonoBehaviour {

public static int levelselected;
public Button[] arcadebuttons;
public Button[] singlebuttons;

	// Level 1 is always open; level n only once loadnext has raised "unlock" (arcade) or
	// "unlockk" (single ball) to n.
	void Start () {
	for (int i = 1; i < arcadebuttons.Length; i++)
	{
	arcadebuttons[i].interactable = PlayerPrefs.GetInt("unlock") > i;
	}
	for (int i = 1; i < singlebuttons.Length; i++)
	{
	singlebuttons[i].interactable = PlayerPrefs.GetInt("unlockk") > i;
	}
	}
	
	public void levelselect(int level)
	{
	levelselected = level;
	}
}
