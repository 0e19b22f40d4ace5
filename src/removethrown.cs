/*
 * When the Player-tagged object hits this object, it restores normal time, clears shoot1's thrown
 * flag, switches back to the first camera with follow enabled, and re-enables the shield's
 * collider.
 */
using UnityEngine;

public class removethrown : MonoBehaviour {

public GameObject camchanger;
public GameObject spherescript;
public GameObject shield1;
public camfollow cam1;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision col)
	{
	
		if(col.gameObject.tag=="Player")
		{
		Time.timeScale=1.0f;
		spherescript.GetComponent<shoot1>().thrown=false;
		camchanger.GetComponent<camchange>().cam2.SetActive(false);
	camchanger.GetComponent<camchange>().cam1.SetActive(true);
	
	cam1.enabled=true;
	shield1.GetComponent<MeshCollider>().enabled = true;
	}
	
	
	}
}
