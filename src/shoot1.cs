/*
 * Runs one ball-throwing round: a meter slider swings between 85 and 115, a press on the "stop"
 * layer freezes it and frees the ball, and on release the swipe and the meter value set the launch
 * force. Start picks the mode from the scene name (arcade, timemode or oneball) and, for arcade
 * and one-ball, sets the level's shots, meter speed and target text. Leaving a "hop" trigger adds
 * points, and hitting a "shield" ends the throw, costs a shot or ball if nothing scored, and calls
 * positionn 1.5 s later to reset the ball and camera. Update keeps per-mode high scores in
 * PlayerPrefs and checks the level target, then waitt shows an ad and pauses, and loadnext moves
 * to the next level by reloading the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;

public class shoot1 : MonoBehaviour
{
    /// <summary>
    /// Arcade shot counter. It drops by one for each throw that reaches the shield without scoring,
    /// and Update hides one ball icon per value from 4 down to 0.
    /// </summary>
    public int availableshots = 5;
    /// <summary>
    /// Single-ball counter. Only a throw with no score lowers it, and at 0 Update hides the ball3
    /// icon.
    /// </summary>
    public int ballleft = 1;
    public GameObject hud2;
    public Slider slider;
    public GameObject camanim;
    public GameObject changecam2;

    public int hs1;
    public int hs2;
    public int hs3;

    int meterspeed;
    public int counthit;
    public int countscore;
    public int countscoree;
    public int highscores;
    public int highscores2;
    public int highscores3;

    /// <summary>
    /// Guards DoInput so the launch force is applied only while this is false. Within this class
    /// only Start sets it back to false.
    /// </summary>
    public bool thrown = false;


    public GameObject CurrentPlayer;
    Vector3 touchStart;
    Vector3 touchEnd;
    bool touched;
    Vector3 p1 = new Vector3();
    Vector3 p2 = new Vector3();
    Vector3 m1 = new Vector3();
    Vector3 m2 = new Vector3();
    public Transform spwan;
    bool scored;
    public AudioSource aud;
    public AudioClip music2;
    public AudioClip music4;
    public AudioClip music5;
    public GameObject ball;
    public GameObject ball2;
    public GameObject ball3;
    public GameObject ball4;
    public GameObject ball5;
    public Text obj;
    public Text obj2;
    public Text obj3;
    public Text target;
    public Text levelnum;

    RaycastHit hit;
    /// <summary>
    /// downvlaue and upvalue are the meter's direction flags. The ping-pong in Update expects
    /// exactly one of them to be true.
    /// </summary>
    public bool downvlaue;
    public bool upvalue = true;
    Vector3 startposition;
    bool iscollide;
    bool click;
    public bool stopslider;
    /// <summary>
    /// Layer mask for "stop", built in Start. The click raycast only hits colliders on that layer.
    /// </summary>
    int stopmask;
    public camfollow cam;
    public Transform camposition;
    Vector3 startcamposition;
    public Transform camposition2;
    /// <summary>
    /// Whole seconds left in time mode, truncated from timeup (99.7 gives 99). It is static, so
    /// other classes can read it without a reference.
    /// </summary>
    public static int timeupp;

    bool arcade;
    bool timemode;
    bool singleball;

    public GameObject loadnextpanel;
    /// <summary>
    /// Arcade level copied from loadlevels.levelselected. Update reads it to choose which counthit
    /// target ends the level.
    /// </summary>
    static int level;
    int levelball;
    int timeattackk;

    public static float timeup = 100;

    /// <summary>
    /// Makes sure the ad in waitt is shown only once per scene load. Start clears it, and so does
    /// each reload from loadnext.
    /// </summary>
    bool isadshow=false;

    void Start()
    {
        isadshow = false;
        Advertisement.Initialize("YOUR_GAME_ID", false);


        thrown = false;
        // These values are reset on every scene load, since loadnext replays a level by reloading
        // the same scene. That includes the static timeup.
        availableshots = 5;
        ballleft = 1;
        timeup = 100;
        Time.timeScale = 1f;
        counthit = 0;
        countscore = 0;
        countscoree = 0;
        // The three flags come only from the scene name. In any other scene all three stay false,
        // so no scoring, target, timer or high-score text code runs.
        if (Application.loadedLevelName == "arcade")
        {
            arcade = true;
        }
        else
        {
            arcade = false;
        }
        if (Application.loadedLevelName == "timemode")
        {
            timemode = true;
        }
        else
        {
            timemode = false;
        }
        if (Application.loadedLevelName == "oneball")
        {
            singleball = true;
        }
        else
        {
            singleball = false;
        }
        // meterspeed is the meter's swing speed in slider units per second. Random.Range on ints
        // excludes the max, so Range(10, 20) gives 10..19. Each target text must match the counthit
        // value Update waits for, e.g. level 3 shows 18 and completes at 18.
        if (arcade)
        {
            // Each level block overwrites availableshots and meterspeed. If the level number is
            // outside 1..10, the defaults of 5 shots and a meterspeed of 0 remain, so the meter
            // does not move.
            level = loadlevels.levelselected;
            if (level == 1)
            {
                availableshots = 5;
                meterspeed = UnityEngine.Random.Range(10, 20);
                target.text = "Target 10";
                levelnum.text = "Level 1";
            }
            if (level == 2)
            {
                availableshots = 5;
                meterspeed = UnityEngine.Random.Range(20, 30);
                target.text = "Target 14";
                levelnum.text = "Level 2";
            }

            if (level == 3)
            {
                availableshots = 5;
                meterspeed = UnityEngine.Random.Range(30, 40);
                target.text = "Target 18";
                levelnum.text = "Level 3";
            }

            if (level == 4)
            {
                availableshots = 5;
                meterspeed = UnityEngine.Random.Range(30, 40);
                target.text = "Target 22";
                levelnum.text = "Level 4";
            }
            if (level == 5)
            {
                availableshots = 5;
                meterspeed = UnityEngine.Random.Range(40, 50);
                target.text = "Target 26";
                levelnum.text = "Level 5";
            }

            if (level == 6)
            {
                availableshots = 5;
                meterspeed = UnityEngine.Random.Range(40, 50);
                target.text = "Target 28";
                levelnum.text = "Level 6";
            }

            if (level == 7)
            {
                availableshots = 5;
                meterspeed = UnityEngine.Random.Range(50, 60);
                target.text = "Target 30";
                levelnum.text = "Level 7";
            }

            if (level == 8)
            {
                availableshots = 5;
                meterspeed = UnityEngine.Random.Range(50, 60);
                target.text = "Target 32";
                levelnum.text = "Level 8";
            }

            if (level == 9)
            {
                // Level 9 gets 9 shots. The ball icons only react at counts 4 through 0, so all
                // five stay visible until four shots have been used.
                availableshots = 9;
                meterspeed = UnityEngine.Random.Range(60, 70);
                target.text = "Target 36";
                levelnum.text = "Level 9";
            }

            if (level == 10)
            {
                availableshots = 5;
                meterspeed = UnityEngine.Random.Range(70, 80);
                target.text = "Target 40";
                levelnum.text = "Level 10";
            }

           
        }

        if (singleball)
        {
            // In one-ball mode the value of availableshots is not read anywhere else in this
            // class. The throw budget is ballleft, which Start sets to 1.
            levelball = loadlevels.levelselected;
            if (levelball == 1)
            {
                availableshots = 1;
                meterspeed = UnityEngine.Random.Range(10, 20);
                target.text = "Target 8";
                levelnum.text = "Level 1";
            }
            if (levelball == 2)
            {
                availableshots = 1;
                meterspeed = UnityEngine.Random.Range(20, 30);
                target.text = "Target 12";
                levelnum.text = "Level 2";
            }

            if (levelball == 3)
            {
                availableshots = 1;
                meterspeed = UnityEngine.Random.Range(30, 40);
                target.text = "Target 16";
                levelnum.text = "Level 3";
            }

            if (levelball == 4)
            {
                availableshots = 1;
                meterspeed = UnityEngine.Random.Range(30, 40);
                target.text = "Target 20";
                levelnum.text = "Level 4";
            }
            if (levelball == 5)
            {
                availableshots = 1;
                meterspeed = UnityEngine.Random.Range(40, 50);
                target.text = "Target 24";
                levelnum.text = "Level 5";
            }

            if (levelball == 6)
            {
                availableshots = 1;
                meterspeed = UnityEngine.Random.Range(40, 50);
                target.text = "Target 28";
                levelnum.text = "Level 6";
            }

            if (levelball == 7)
            {
                availableshots = 1;
                meterspeed = UnityEngine.Random.Range(50, 60);
                target.text = "Target 32";
                levelnum.text = "Level 7";
            }

            if (levelball == 8)
            {
                availableshots = 1;
                meterspeed = UnityEngine.Random.Range(50, 60);
                target.text = "Target 36";
                levelnum.text = "Level 8";
            }

            if (levelball == 9)
            {
                availableshots = 1;
                meterspeed = UnityEngine.Random.Range(60, 70);
                target.text = "Target 40";
                levelnum.text = "Level 9";
            }

            if (levelball == 10)
            {
                availableshots = 1;
                meterspeed = UnityEngine.Random.Range(60, 70);
                target.text = "Target 44";
                levelnum.text = "Level 10";
            }
            

        }
        // The positions are saved after the level setup. startposition is where positionn puts the
        // ball back after each throw.
        startcamposition = camposition.position;
        stopmask = LayerMask.GetMask("stop");
        startposition = transform.position;
        // Three separate high scores, one per mode. The keys map to the counters counthit
        // (arcade), countscore (one-ball) and countscoree (time mode).
        highscores = PlayerPrefs.GetInt("highscore", 0);
        highscores2 = PlayerPrefs.GetInt("highscore2", 0);
        highscores3 = PlayerPrefs.GetInt("highscore3", 0);
    }

    void Update()
    {
        // waitt sets timeScale to 0 when a level is done. Returning here stops input, the meter,
        // the target checks and the timer until loadnext sets it back to 1.
        if (Time.timeScale == 0)
        {

        return;
        }



        // The check needs an exact match. It still works because one-ball scoring always adds 4
        // and every target is a multiple of 4: level 1 needs 8, which is two hops.
        if (singleball == true)
        {

            if (levelball == 1)
            {
                if (countscore == 8)
                {
                    // While the target is met, this schedules waitt again on each frame until
                    // waitt pauses time and the early return above stops Update. The ad still
                    // shows only once because of the isadshow guard.
                    Invoke("waitt", 2f);
                   
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }
            }
            if (levelball == 2)
            {
                if (countscore == 12)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }
            }
            if (levelball == 3)
            {
                if (countscore == 16)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }
            }
            if (levelball == 4)
            {
                if (countscore == 20)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }
            }
            if (levelball == 5)
            {
                if (countscore == 24)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }
            }
            if (levelball == 6)
            {
                if (countscore == 28)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }
            }
            if (levelball == 7)
            {
                if (countscore == 32)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }
            }
            if (levelball == 8)
            {
                if (countscore == 36)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }
            }
            if (levelball == 9)
            {
                if (countscore == 40)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }
            }
            if (levelball == 10)
            {
                if (countscore == 44)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }
            }
        }

        // Arcade hops add 2, and every target is even, so the exact match is reached. Level 1
        // needs 10, which is five scoring throws.
        if (arcade == true)
        {

            if (level == 1)
            {
                if (counthit == 10)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }


            }
            if (level == 2)
            {
                if (counthit == 14)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }


            }
            if (level == 3)
            {
                if (counthit == 18)
                {
                    Invoke("waitt", 2f);
                   
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }


            }
            if (level == 4)
            {
                if (counthit == 22)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }


            }
            if (level == 5)
            {
                if (counthit == 26)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }


            }
            if (level == 6)
            {
                if (counthit == 28)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }


            }
            if (level == 7)
            {
                if (counthit == 30)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }


            }
            if (level == 8)
            {
                if (counthit == 32)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }


            }
            if (level == 9)
            {
                if (counthit == 36)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }


            }
            if (level == 10)
            {
                if (counthit == 40)
                {
                    Invoke("waitt", 2f);
                    
                    hud2.SetActive(false);
                    loadnextpanel.SetActive(true);
                }


            }

        }

        // Time mode has no target check in this method. It only runs the countdown, changes the
        // meter speed and shows the timer.
        if (timemode == true)
        {
            // deltaTime is scaled, so while DoInput's timeScale of 2 is in force, the countdown
            // drains at twice real-time speed.
            timeup -= Time.deltaTime;
            timeupp = (int)timeup;
            print(timeupp);
    
        // meterspeed is re-rolled every frame from a band that gets faster as time runs out. Above
        // 90 s it is 20..29, and at 20 s or less it is 70..79.
        if (timeup > 90)
            {
                meterspeed = UnityEngine.Random.Range(20, 30);
            }
            if (timeup <= 90 && timeup > 70)
            {
                meterspeed = UnityEngine.Random.Range(25, 30);
            }
            if (timeup <= 70 && timeup > 50)
            {
                meterspeed = UnityEngine.Random.Range(35, 50);
            }
            if (timeup <= 50 && timeup > 40)
            {
                meterspeed = UnityEngine.Random.Range(50, 60);
            }
            if (timeup <= 40 && timeup > 30)
            {
                meterspeed = UnityEngine.Random.Range(50, 65);
            }
            if (timeup <= 30 && timeup > 20)
            {
                meterspeed = UnityEngine.Random.Range(65, 80);
            }

            if (timeup <= 20)
            {
                meterspeed = UnityEngine.Random.Range(70, 80);
            }

            obj3.text = timeupp.ToString();
        }
        // The press only arms a throw if the ray hits a collider on the "stop" layer. The press
        // position is recorded either way.
        if (Input.GetButtonDown("Fire1"))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, stopmask))
            {
                // A hit tagged "Player" freezes the meter at its current value, and that value
                // becomes the force multiplier in DoInput.
                if (hit.collider.gameObject.tag == "Player")
                {
                    stopslider = true;
                }

                // Any hit on the stop layer turns on gravity, lifts all rigidbody constraints and
                // sets touched. positionn undoes the physics changes after the throw.
                CurrentPlayer = hit.collider.gameObject;
                GetComponent<Rigidbody>().useGravity = true;// turns gravity on
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                touched = true;
            }
            touchStart = Input.mousePosition;

        }

        // On release, the press and release positions go to DoInput. The force is only applied if
        // an earlier press set touched.
        if (Input.GetButtonUp("Fire1"))
        {
            touchEnd = Input.mousePosition;
            DoInput();
        }
        // Each high score is raised to the current counter if the counter is higher. All three are
        // then written and read back into hs1..hs3 on every frame that is not paused.
        if (highscores < counthit)
        {
            highscores = counthit;
        }
        if (highscores2 < countscore)
        {
            highscores2 = countscore;
        }
        if (highscores3 < countscoree)
        {
            highscores3 = countscoree;
        }
        PlayerPrefs.SetInt("highscore", highscores);
        PlayerPrefs.SetInt("highscore2", highscores2);
        PlayerPrefs.SetInt("highscore3", highscores3);
        hs1 = PlayerPrefs.GetInt("highscore", 0);
        hs2 = PlayerPrefs.GetInt("highscore2", 0);
        hs3 = PlayerPrefs.GetInt("highscore3", 0);

        // The text shows the stored best for the current mode only.
        if (arcade == true)
        {
            obj.text = "Highscore : " + hs1.ToString();
        }
        if (singleball == true)
        {
            obj.text = "Highscore : " + hs2.ToString();
        }
        if (timemode == true)
        {
            obj.text = "Highscore : " + hs3.ToString();
        }
        // Each branch hides only the icon for the current count. Icons for higher counts were
        // already hidden on earlier frames as the count fell.
        if (arcade == true)
        {
            if (availableshots == 4)
            {
                ball5.SetActive(false);
            }
            if (availableshots == 3)
            {
                ball4.SetActive(false);
            }
            if (availableshots == 2)
            {
                ball3.SetActive(false);
            }
            if (availableshots == 1)
            {
                ball2.SetActive(false);
            }
            if (availableshots == 0)
            {
                ball.SetActive(false);
            }
        }
        if (singleball == true)
        {
            if (ballleft == 0)
            {
                ball3.SetActive(false);
            }
        }
        // The meter ping-pongs between 85 and 115 at meterspeed units per second. It can overshoot
        // either bound by one frame's step before turning.
        if (stopslider == false)
        {
            if (upvalue)
            {
                slider.value += Time.deltaTime * meterspeed;
                if (slider.value >= 115)
                {
                    downvlaue = true;
                    upvalue = false;
                }
            }

            if (downvlaue)
            {
                slider.value -= Time.deltaTime * meterspeed;
                if (slider.value <= 85)
                {
                    upvalue = true;
                    downvlaue = false;
                }
            }

        }
    }

    /// <summary>
    /// Runs through Invoke 2 s after a level target is reached. It shows one ad per scene load and
    /// then freezes the game, which stays frozen until loadnext sets timeScale back to 1.
    /// </summary>
    void waitt()
    {
        if (!isadshow)
        {
            Advertisement.Show();
            isadshow = true;
        }
        Time.timeScale = 0;

    }

    /// <summary>
    /// Turns the swipe into a launch. Only the horizontal swipe offset steers the ball; the y and z
    /// parts are fixed.
    /// </summary>
    void DoInput()
    {
        if (touched)
        {
            // thrown blocks a second launch while it is true.
            if (!thrown)
            {
                aud.PlayOneShot(music4, 2f);
                // Doubles game speed while the ball flies. OnCollisionEnter with the shield sets
                // it back to 1.
                Time.timeScale = 2f;
                // Both screen points get a depth just inside the near clip plane. The small gap
                // between their depths makes the world-space move's z differ slightly, but that z
                // is overwritten below.
                touchStart.z = Camera.main.nearClipPlane - .1f;
                touchEnd.z = Camera.main.nearClipPlane - .08f;
                p1 = Camera.main.ScreenToWorldPoint(touchStart);
                p2 = Camera.main.ScreenToWorldPoint(touchEnd);
                // Worked example: with the meter at 100, the velocity change is (dx*100, 25, 15),
                // where dx is the world-space swipe in x.
                Vector3 move = p2 - p1;
                move.y = .25f;
                move.z = 0.15f;

                // VelocityChange ignores the rigidbody's mass, so the meter value scales the
                // launch speed directly. Within the 85..115 range, that range bounds the launch
                // strength.
                GetComponent<Rigidbody>().AddForce(move * slider.value, ForceMode.VelocityChange);
                GetComponent<Rigidbody>().AddTorque(100, 0, 0);
                thrown = true;
            }
        }





    }


    /// <summary>
    /// The shield contact marks the end of a throw. Scoring is done earlier by OnTriggerExit, which
    /// sets scored before the ball lands here.
    /// </summary>
    void OnCollisionEnter(Collision col)
    {
        if (iscollide == false)
        {
            if (col.gameObject.tag == "shield")
            {
                // This switches to the second camera animation and stops camfollow. positionn
                // undoes both after 1.5 s.
                camanim.GetComponent<Animator>().SetBool("second", true);
                cam.enabled = false;
                aud.PlayOneShot(music5, 2f);
                Invoke("positionn", 1.5f);
                Time.timeScale = 1f;
                // A throw that went through a hop keeps its shot or ball. Only a miss lowers
                // availableshots (arcade) or ballleft (one-ball); time mode loses nothing.
                if (scored == false)
                {
                    if (arcade == true)
                    {
                        availableshots--;
                    }
                    if (singleball == true)
                    {
                        ballleft--;
                    }
                }

                // Turning off the shield's MeshCollider keeps later contacts with that object from
                // reaching this handler again.
                col.gameObject.GetComponent<MeshCollider>().enabled = false;
                // Clears the score flag so the next throw starts out counted as a miss.
                scored = false;
            }







        }
    }

    /// <summary>
    /// Points are given when the ball leaves a "hop" trigger, not when it enters. Each exit counts
    /// once, whatever the angle.
    /// </summary>
    void OnTriggerExit(Collider col)
    {



        // Per-mode points: +2 in arcade, +4 in one-ball and +5 in time mode. Each is shown in
        // obj2.
        if (col.gameObject.tag == "hop")
        {
            aud.PlayOneShot(music2, 2f);
            if (arcade == true)
            {
                counthit += 2;
                obj2.text = counthit.ToString();
            }
            if (singleball == true)
            {
                countscore += 4;
                obj2.text = countscore.ToString();
            }
            if (timemode == true)
            {
                countscoree += 5;
                obj2.text = countscoree.ToString();
            }
            // Tells OnCollisionEnter that this throw scored, so no shot or ball is deducted.
            scored = true;

        }

    }

    /// <summary>
    /// Called by Invoke 1.5 s after a shield hit. It returns the camera to its fixed start pose and
    /// camera 1, and puts the ball back at startposition.
    /// </summary>
    void positionn()
    {
        camanim.GetComponent<Animator>().SetBool("second", false);
        changecam2.GetComponent<camchange>().cam2.SetActive(false);
        changecam2.GetComponent<camchange>().cam1.SetActive(true);
        camanim.transform.position = new Vector3(0.5f, 32.5f, 0.7f);
        camanim.transform.eulerAngles = new Vector3(59.38211f, 357.7621f, 359.2921f);
        // The ball is moved back with gravity off and all constraints frozen, which undoes what
        // the click in Update turned on.
        transform.position = startposition;
        GetComponent<Rigidbody>().useGravity = false;
        GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        // Letting the meter move again readies the next throw. The meter keeps its current value
        // and direction.
        stopslider = false;
    }

    /// <summary>
    /// Called after a level is completed. It advances loadlevels.levelselected, reloads the current
    /// scene so Start sets up the new level, and raises the mode's unlock value in PlayerPrefs.
    /// </summary>
    public void loadnext()
    {
    
        // The time scale must be restored because waitt left it at 0.
        Time.timeScale = 1f;
        hud2.SetActive(true);
      if(arcade == true)
        {
            // Level 10 is the last level with a setup in Start, so next replays it.
            if (loadlevels.levelselected < 10)
                loadlevels.levelselected++;
            Application.LoadLevel(Application.loadedLevel);
            // This still runs in this call after LoadLevel. Arcade progress uses the "unlock" key;
            // for example, finishing level 3 sets levelselected to 4 and raises unlock to 4 if it
            // was lower.
            if (PlayerPrefs.GetInt("unlock") < loadlevels.levelselected)
                PlayerPrefs.SetInt("unlock", loadlevels.levelselected);

        }
        if (singleball == true)
        {
            // Level 10 is the last level with a setup in Start, so next replays it.
            if (loadlevels.levelselected < 10)
                loadlevels.levelselected++;
            Application.LoadLevel(Application.loadedLevel);
            // One-ball progress is kept under its own key, "unlockk", so the two modes unlock
            // levels separately.
            if (PlayerPrefs.GetInt("unlockk") < loadlevels.levelselected)
                PlayerPrefs.SetInt("unlockk", loadlevels.levelselected);

        }
        
    }
}
