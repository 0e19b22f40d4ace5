using UnityEngine;
using StartApp;

public class StartAppBackPlugin : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        StartAppWrapper.loadAd();
    }
    // Update is called once per frame
    void Update()
    {
        // Back key: quit only when onBackPressed returns false.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (!StartAppWrapper.onBackPressed(gameObject.name))
            {
                exit();
            }

        }
    }


    void exit()
    {
        Application.Quit();
    }
}
