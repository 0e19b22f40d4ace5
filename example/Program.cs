// The engine's part: builds the game's scenes as its scene files would, with every public field
// wired, and turns typed commands into frames, touches, key presses and physics events.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene the way its scene file would and feeds typed commands to Engine. Every command
/// except show, wait and an unknown word ends in one Engine.Frame call.
/// </summary>
public static class Program
{
    /// <summary>
    /// Commands are read until Application.Quit sets Engine.quit or input ends. The quit check
    /// comes first, so no line is read after a quit.
    /// </summary>
    public static void Main()
    {
        Begin();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    /// <summary>Registers the scenes in build order and loads the menu.</summary>
    public static void Begin() => Engine.Begin(("menu", Menu), ("arcade", Play), ("timemode", Play), ("oneball", Play));

    /// <summary>One typed command; each but show and wait is one frame.</summary>
    public static void Run(string line)
    {
        // RemoveEmptyEntries lets double spaces through. A command missing an argument throws
        // IndexOutOfRangeException when Number or w[1] reads it.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The invariant culture makes "0.5" parse the same under any system locale.
        float Number(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        // An action put in events runs inside the frame, after pending Start calls and before
        // Update, as a click or collision would in the engine.
        Action events = null;
        switch (w.FirstOrDefault())
        {
            case "click":
                events = () =>
                {
                    // Several objects can share a name, such as restart and mainmenu on both the
                    // pause and the game-over panels. Only an active one with an interactable
                    // Button is clicked, and the frame still runs when none is found.
                    var button = Engine.objects.Where(o => o.name == w[1] && o.activeInHierarchy)
                        .Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b && b.interactable);
                    if (button)
                        button.onClick();
                    else
                        Console.WriteLine("none");
                };
                break;
            case "escape":
                // Escape takes two frames: the key goes down in this frame, then the code falls
                // through to the Frame call below with the key up.
                Input.keyDown = KeyCode.Escape;
                Engine.Frame();
                Input.keyUp = KeyCode.Escape;
                break;
            case "press":
            case "release":
                // Pixels on Camera's 800x600 screen. Only one of the two fire flags is set, and
                // Engine.Frame clears both after the frame.
                Input.mousePosition = new Vector3(Number(1), Number(2), 0);
                Input.fireDown = w[0] == "press";
                Input.fireUp = w[0] == "release";
                break;
            case "hit":
                // Find also returns inactive objects, but Engine.Send drops the event unless both
                // objects have an active, enabled Collider.
                events = () => Engine.Collide(Engine.Find(w[1]), Engine.Find(w[2]));
                break;
            case "leave":
                events = () => Engine.Leave(Engine.Find(w[1]), Engine.Find(w[2]));
                break;
            case "wait":
                // Seconds become frames at 60 a second, rounded: 0.02 gives 1.2, so one frame, and
                // 1.5 gives 90. Game time per frame is timeScale/60, so at timeScale 2 wait 1
                // moves the game clock two seconds, and at timeScale 0 not at all.
                for (int i = (int)Math.Round(Number(1) * 60); i > 0 && !Engine.quit; i--)
                    Engine.Frame();
                return;
            case "show":
                Console.WriteLine($"scene {Application.loadedLevelName}, timeScale {Time.timeScale}");
                foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
                    Console.WriteLine($"  {o.name} {o.GetComponent<Text>()?.text ?? o.GetComponent<Slider>()?.value.ToString("0.0")}");
                Console.WriteLine("  prefs " + string.Join(", ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value)));
                return;
            default:
                Console.WriteLine("commands: click NAME, escape, press X Y, release X Y, hit A B, leave A B, wait S, show");
                return;
        }
        Engine.Frame(events);
    }

    /// <summary>
    /// A null parent leaves the object at the root. An inactive object hides all its children too,
    /// through activeInHierarchy.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { activeSelf = active, tag = tag };
        o.transform.parent = parent?.transform;
        return o;
    }

    static Text Label(string name, GameObject parent) => Obj(name, parent).AddComponent<Text>();

    static GameObject Btn(string name, GameObject parent, Action click)
    {
        var o = Obj(name, parent);
        o.AddComponent<Button>().onClick = click;
        return o;
    }

    /// <summary>A button calling a method of target by name, as a scene's OnClick entry does.</summary>
    static GameObject Btn(string name, GameObject parent, object target, string method = null) =>
        Btn(name, parent, () => target.GetType().GetMethod(method ?? name).Invoke(target, null));

    /// <summary>A hidden panel with buttons named after the methods of target they call.</summary>
    static GameObject Panel(string name, object target, params string[] buttons)
    {
        // The panel starts hidden at the root. Its buttons are active themselves but fail
        // activeInHierarchy until the panel is shown, so click passes over them.
        var panel = Obj(name, null, false);
        foreach (var b in buttons)
            Btn(b, panel, target);
        return panel;
    }

    /// <summary>
    /// Makes ten buttons, prefix1 to prefix10, where index 0 holds level 1. loadlevels.Start
    /// enables index i only when the saved unlock value exceeds i, so an unlock of 9 opens levels 1
    /// to 9. Each click stores its level before calling load.
    /// </summary>
    static Button[] Levels(string prefix, GameObject panel, loadlevels picker, Action load) =>
        Enumerable.Range(1, 10).Select(i => Btn(prefix + i, panel, () => { picker.levelselect(i); load(); }).GetComponent<Button>()).ToArray();

    /// <summary>
    /// Scene 0. Each mainhud button calls the mainmenu method of the same name. The three high
    /// score panels close through methods with an e added, and the two level panels feed the
    /// picker.
    /// </summary>
    static void Menu()
    {
        var music = Obj("music").AddComponent<AudioSource>();
        Obj("StartAppBackPlugin").AddComponent<StartAppBackPlugin>();
        var scripts = Obj("scripts");
        var m = scripts.AddComponent<mainmenu>();
        var picker = scripts.AddComponent<loadlevels>();
        m.aud2 = music;
        m.mainhud = Obj("mainhud");
        foreach (var name in "arcade oneball timeout highscorearcade highscoresingle highscoreetime moree quitee fruit Golf".Split(' '))
            Btn(name, m.mainhud, m);
        m.highscorepanel = Panel("highscorepanel", m);
        m.highscore = Label("highscore", m.highscorepanel);
        m.crossarcade = Btn("crossarcade", m.highscorepanel, m, "crossarcadee");
        m.highscorepanel1 = Panel("highscorepanel1", m);
        m.highscore2 = Label("highscore2", m.highscorepanel1);
        m.crosssingle = Btn("crosssingle", m.highscorepanel1, m, "crosssinglee");
        m.highscorepanel2 = Panel("highscorepanel2", m);
        m.highscore3 = Label("highscore3", m.highscorepanel2);
        m.crosstime = Btn("crosstime", m.highscorepanel2, m, "crosstimee");
        m.quitepanel = Panel("quitepanel", m, "yes", "no");
        m.Loadingscreen = Obj("Loadingscreen", null, false);
        m.arcadeplaypanel = Panel("arcadeplaypanel", m, "playarcade", "back");
        m.timeplaypanel = Panel("timeplaypanel", m, "playtime", "backtime");
        m.singleplaypanel = Panel("singleplaypanel", m, "playsingle", "backsingle");
        m.arcadelevelspanel = Panel("arcadelevelspanel", m, "backarrow");
        m.singlelevelspanel = Panel("singlelevelspanel", m, "backarrowsingle");
        picker.arcadebuttons = Levels("arcade", m.arcadelevelspanel, picker, m.arcadelevel);
        picker.singlebuttons = Levels("single", m.singlelevelspanel, picker, m.oneballlevel);
    }

    /// <summary>Each game scene; shoot1 takes its mode from the scene's name.</summary>
    static void Play()
    {
        // The MainCamera tag lets Camera.main find this camera; camera2 starts hidden.
        var camera = Obj("camera", tag: "MainCamera");
        var view = camera.AddComponent<Camera>();
        camera.AddComponent<Animator>();
        var follow = camera.AddComponent<camfollow>();
        // The camera comes back to this position after a shot, as the shield test checks.
        camera.transform.position = new Vector3(0.5f, 32.5f, 0.7f);
        camera.transform.eulerAngles = new Vector3(59.38211f, 357.7621f, 359.2921f);
        var camera2 = Obj("camera2", null, false);
        camera2.AddComponent<Camera>();
        var change = Obj("camchange").AddComponent<camchange>();
        change.cam1 = camera;
        change.cam2 = camera2;

        var ball = Obj("ball", tag: "Player");
        // The ball sits on layer 8, "stop", so a raycast masked to that layer can hit it. While
        // FreezeAll holds, Engine.Frame zeroes its velocity every frame.
        ball.layer = LayerMask.NameToLayer("stop");
        // Viewport (0.5, 0.12) at depth 6 is screen point (400, 72), where the tests press to
        // throw.
        ball.transform.position = view.ViewportToWorldPoint(new Vector3(0.5f, 0.12f, 6));
        ball.AddComponent<Collider>();
        ball.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        var s = ball.AddComponent<shoot1>();
        s.aud = ball.AddComponent<AudioSource>();
        var g = Obj("gameover").AddComponent<gameover>();
        follow.target = ball.transform;

        Obj("hoop", tag: "hop").AddComponent<Collider>();
        var shield = Obj("shield", tag: "shield");
        shield.AddComponent<MeshCollider>();
        var floor = Obj("floor");
        floor.AddComponent<Collider>();
        // removethrown sits on the floor and holds the camera changer, ball, shield and follow
        // script, which a floor hit puts back, as the floor test shows.
        var r = floor.AddComponent<removethrown>();
        r.camchanger = change.gameObject;
        r.spherescript = ball;
        r.shield1 = shield;
        r.cam1 = follow;

        var hud = Obj("hud");
        s.obj = Label("highscore", hud);
        s.obj2 = Label("score", hud);
        s.obj3 = Label("time", hud);
        s.target = Label("target", hud);
        s.levelnum = Label("level", hud);
        s.slider = Obj("meter", hud).AddComponent<Slider>();
        // The meter starts at 85, the low end of the 85 to 115 swing the tests measure.
        s.slider.value = 85;
        s.ball = Obj("ball1", hud);
        s.ball2 = Obj("ball2", hud);
        s.ball3 = Obj("ball3", hud);
        s.ball4 = Obj("ball4", hud);
        s.ball5 = Obj("ball5", hud);
        g.pausebutton = Btn("pause", hud, g, "pausee");
        s.loadnextpanel = Panel("loadnextpanel", s);
        Btn("next", s.loadnextpanel, s, "loadnext");
        // Both the pause and game-over panels have restart and mainmenu buttons, and click picks
        // the one on the panel being shown.
        g.pausepanel = Panel("pausepanel", g, "resume", "restart", "mainmenu");
        g.gameoverpanel = Panel("gameoverpanel", g, "restart", "mainmenu");
        g.aud5 = Obj("music").AddComponent<AudioSource>();

        // One HUD object serves as both shoot1's hud2 and gameover's hudoff, so when either script
        // shows or hides it, the other sees the change.
        s.hud2 = g.hudoff = hud;
        s.camanim = camera;
        s.changecam2 = change.gameObject;
        s.cam = follow;
        s.camposition = camera.transform;
        s.camposition2 = camera2.transform;
        s.spwan = ball.transform;
        // The clip names become the "sound" lines of the log, such as "sound throw".
        s.music2 = new AudioClip("hoop");
        s.music4 = new AudioClip("throw");
        s.music5 = new AudioClip("shield");
        g.playerscript = ball;
        g.scorebutton = s.obj2.gameObject;
    }
}
