/*
 * Runs the game's scripts as a text program: Start registers each scene's builder with
 * SceneManager in build order and loads the first one, Menu. Each command then ends in Run, which
 * steps Engine frames and, after each frame that loads no scene, prints how the visible state
 * differs from the previous frame. Builders create the objects a screen script's public fields
 * name and fill those fields by reflection, so clicks can call the script's public methods. Start
 * must run before Command, because Click calls into screen, which only a scene build sets; seen
 * holds the last printed snapshot and is cleared on every scene load.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: builds each scene's objects from the names the scripts look up, runs
/// the frames, takes the typed commands and prints what a player would see change.
/// </summary>
public static class Game
{
    /// <summary>
    /// The script most recently made by Screen&lt;T&gt;, which is the current scene's screen; each
    /// scene build replaces it.
    /// </summary>
    static MonoBehaviour screen;
    /// <summary>
    /// The snapshot Show printed last, keyed by object name plus a suffix (":" for text, " fill", "
    /// at", or none for visibility).
    /// </summary>
    static Dictionary<string, string> seen = new Dictionary<string, string>();
    /// <summary>
    /// Lengths for array fields, looked up by field name; an array field missing here makes
    /// Screen&lt;T&gt; throw KeyNotFoundException. For example, GamePlayStunt's player field gets
    /// five objects, player[0] to player[4].
    /// </summary>
    static Dictionary<string, int> sizes = new Dictionary<string, int> { { "player", 5 }, { "Level", 10 }, { "Panel", 4 }, { "myText", 3 } };

    public static void Start(string prefsFile)
    {
        Engine.Reset();
        PlayerPrefs.Load(prefsFile);
        // Registration order sets the build indices, so Menu is index 0 and is the scene
        // LoadScene(0) picks.
        SceneManager.Register("Menu", BuildMenu);
        SceneManager.Register("ModeSelection", () => Screen<ModeSelection>(""));
        // Names that start hidden in the Store, such as car3 or car3Details, or purchasesPanel.
        SceneManager.Register("Store", () => Screen<CarSelection>("car[2-5](Details)?|locked|buy|LeftArrow|interNotAvailable|pleaseSeeCompleteAdd|errorToloadAdd|unAableToPurchase|purchasesccessfully|purchasesPanel"));
        SceneManager.Register("City Level Selection", BuildCityLevels);
        SceneManager.Register("Gameplay", BuildGameplay);
        SceneManager.Register("LevelSelectionStunt", BuildLevelSelectionStunt);
        SceneManager.Register("GamePlayStunt", BuildGamePlayStunt);
        // This only marks the scene pending.
        SceneManager.LoadScene(0);
        // The first frame builds the pending Menu, and because a load extends Run's loop, one more
        // frame follows that starts it.
        Run(0);
    }

    /// <summary>
    /// click METHOD, drive NAME or wait SECONDS; each runs at least one frame.
    /// </summary>
    public static void Command(string line)
    {
        // A limit of two parts keeps spaces inside the argument, so "drive Coin (1)" reaches Drive
        // as "Coin (1)".
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        // Stays 0 for click and drive, so Run still runs exactly one frame after them.
        float seconds = 0;
        if (words[0] == "click")
        {
            Click(argument);
        }
        else if (words[0] == "drive")
        {
            Drive(argument);
        }
        else if (words[0] != "wait" || !float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            // Reached for an unknown word or a wait whose number does not parse in invariant
            // culture, such as "wait 1,5"; no frame runs then.
            Console.WriteLine("commands: click METHOD, drive NAME, wait SECONDS");
            return;
        }
        Run(seconds);
    }

    static void Click(string method)
    {
        // Only public parameterless instance methods declared on the script's own type match, so
        // inherited members such as CancelInvoke cannot be clicked. The name must match exactly,
        // including case.
        MethodInfo button = screen.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
        if (button == null)
        {
            Console.WriteLine("no button " + method + " in " + SceneManager.current);
            return;
        }
        try
        {
            button.Invoke(screen, null);
        }
        catch (TargetInvocationException e)
        {
            // Reflection wraps what the button threw, so the inner exception is logged, and
            // Command still runs its frame.
            Debug.LogError(e.InnerException);
        }
    }

    static void Drive(string name)
    {
        // Only an active object counts, so among several Player-tagged cars the shown one is
        // driven.
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        GameObject target = GameObject.Find(name);
        if (car == null || target == null)
        {
            Console.WriteLine(car == null ? "no car to drive in " + SceneManager.current : "nothing named " + name + " here");
            return;
        }
        // The car takes the target's exact position, including the y of 1000 that Thing gives
        // every trigger.
        car.transform.position = target.transform.position;
    }

    /// <summary>
    /// Runs game time, and one more frame after a scene change so the new scene has started.
    /// </summary>
    public static void Run(float seconds)
    {
        // For example, with a step of 0.1, "wait 0.5" gives 5 frames and "wait 0" gives 1.
        int frames = Math.Max(1, (int)Math.Round(seconds / Engine.step));
        bool loaded = false;
        // A frame that loaded a scene keeps the loop going past the count, so the new scene always
        // gets a frame that starts it. A requested quit stops the loop at once.
        for (int i = 0; (i < frames || loaded) && !Application.quitRequested; i++)
        {
            loaded = Engine.Frame();
            if (loaded)
            {
                // With seen empty, the new scene's first Show lists each shown object and each
                // non-empty text as new, rather than comparing it with the old scene.
                seen.Clear();
                Console.WriteLine("== " + SceneManager.current);
            }
            else
            {
                Show();
            }
        }
    }

    /// <summary>
    /// Prints what changed since the last frame: objects shown or hidden or gone, texts, fills,
    /// the player car's pose and the skybox.
    /// </summary>
    static void Show()
    {
        // Objects that share a name share keys, so the one later in Engine.objects wins.
        Dictionary<string, string> now = new Dictionary<string, string>();
        // The key ends in a colon so it prints like a text line, for example skybox:
        // Default-Skybox after a load.
        now["skybox:"] = RenderSettings.skybox.name;
        foreach (GameObject go in Engine.objects)
        {
            now[go.name] = go.activeSelf ? "shown" : "hidden";
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            if (text != null)
            {
                now[go.name + ":"] = "\"" + text.text + "\"";
            }
            if (image != null)
            {
                // For example, 0.5 prints as 0.5, 0.333 as 0.33 and 1 as 1.
                now[go.name + " fill"] = image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture);
            }
            // A hidden car loses its " at" key. That is never printed as gone, because gone only
            // lists keys whose last value was "shown".
            if (go.activeSelf && go.tag == "Player")
            {
                now[go.name + " at"] = go.transform.position + " heading " + Math.Round(go.transform.rotation.eulerAngles.y);
            }
        }
        List<string> shown = new List<string>();
        List<string> hidden = new List<string>();
        foreach (KeyValuePair<string, string> entry in now)
        {
            string before;
            bool known = seen.TryGetValue(entry.Key, out before);
            // Unchanged values are skipped. So are keys that are new this frame and are hidden or
            // hold empty text, so a fresh scene does not list everything that starts hidden. A
            // later change from shown to hidden still prints.
            if (before == entry.Value || (!known && (entry.Value == "hidden" || entry.Value == "\"\"")))
            {
                continue;
            }
            if (entry.Value == "shown" || entry.Value == "hidden")
            {
                (entry.Value == "shown" ? shown : hidden).Add(entry.Key);
            }
            else
            {
                // Texts print as, for example, CoinScore: "3".
                Console.WriteLine(entry.Key + " " + entry.Value);
            }
        }
        // Only visibility keys can hold "shown", so this lists objects shown last frame that have
        // no entry now.
        List<string> gone = seen.Keys.Where(k => !now.ContainsKey(k) && seen[k] == "shown").ToList();
        if (shown.Count > 0)
        {
            Console.WriteLine("shown: " + string.Join(", ", shown));
        }
        if (hidden.Count > 0)
        {
            Console.WriteLine("hidden: " + string.Join(", ", hidden));
        }
        if (gone.Count > 0)
        {
            Console.WriteLine("gone: " + string.Join(", ", gone));
        }
        seen = now;
    }

    static GameObject Obj(string name, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        go.tag = tag;
        return go;
    }

    /// <summary>
    /// A trigger the car can meet, far from every pose the scripts set.
    /// </summary>
    static GameObject Thing(string name, string tag, float x, float z = 0)
    {
        GameObject go = Obj(name, true, tag);
        // Height 1000 keeps triggers apart from the scene's poses. x and z spread triggers apart,
        // so each one is its own drive target.
        go.transform.position = new Vector3(x, 1000, z);
        go.AddComponent<Collider>();
        return go;
    }

    /// <summary>
    /// The scene's screen script and the "Click" sound, with an object for each field that it
    /// names, named after the field; those matching hidden start hidden.
    /// </summary>
    static T Screen<T>(string hidden) where T : MonoBehaviour, new()
    {
        // The script's object is named after the type, for example "CityLevels".
        T script = Obj(typeof(T).Name).AddComponent<T>();
        // Anchors make a pattern match only whole names, so "car[2-5]" hides car2 but not
        // car2Details. The empty pattern used for ModeSelection matches only an empty name, so
        // nothing starts hidden.
        Regex hide = new Regex("^(" + hidden + ")$");
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
            int count = field.FieldType.IsArray ? sizes[field.Name] : 1;
            Array values = Array.CreateInstance(type, count);
            for (int i = 0; i < count; i++)
            {
                // Elements are named like "Level[3]", which is why GamePlayStunt's pattern escapes
                // the brackets.
                string name = field.FieldType.IsArray ? field.Name + "[" + i + "]" : field.Name;
                if (type == typeof(AudioClip) || type == typeof(Material))
                {
                    // Clips and materials are plain assets, not GameObjects, so Show never lists
                    // them.
                    UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
                    asset.name = name;
                    values.SetValue(asset, i);
                }
                else if (type == typeof(GameObject) && name != "player2")
                {
                    // A plain GameObject field named player2 gets no object and stays null.
                    values.SetValue(Obj(name, !hide.IsMatch(name)), i);
                }
                else if (type == typeof(Text))
                {
                    values.SetValue(Obj(name).AddComponent<Text>(), i);
                }
            }
            // A field of any other type leaves values[0] null, so the field is left unset. An
            // array field is always set, even when its elements are null.
            if (field.FieldType.IsArray || values.GetValue(0) != null)
            {
                field.SetValue(script, field.FieldType.IsArray ? values : values.GetValue(0));
            }
        }
        Obj("Click").AddComponent<AudioSource>();
        screen = script;
        return script;
    }

    /// <summary>
    /// A loading screen: its script, fill image and percentage text on the one object.
    /// </summary>
    static void Loader<T>(GameObject go, string sceneName) where T : MonoBehaviour, new()
    {
        T script = go.AddComponent<T>();
        // The fields are found by their exact names, and all three parts share one object, so they
        // are shown and hidden together.
        typeof(T).GetField("SceneName").SetValue(script, sceneName);
        typeof(T).GetField("loadingImg").SetValue(script, go.AddComponent<Image>());
        typeof(T).GetField("precentage_lbl").SetValue(script, go.AddComponent<Text>());
    }

    /// <summary>
    /// The sky and a turning wheel, in both kinds of level.
    /// </summary>
    static void Scenery()
    {
        Obj("Sky").AddComponent<RotateSky>();
        GameObject wheel = Obj("Wheel");
        wheel.AddComponent<WheelRotate>().body = wheel;
    }

    /// <summary>
    /// The Player tag is what Drive, Show's pose line and Accident's trigger look for.
    /// </summary>
    static void Car(GameObject car)
    {
        car.tag = "Player";
        car.AddComponent<Collider>();
        car.AddComponent<Rigidbody>();
    }

    static void BuildMenu()
    {
        Screen<Menu>("exitPanel|controlPanel");
        Obj("ADManager").AddComponent<ADManager>();
    }

    static void BuildCityLevels()
    {
        CityLevels levels = Screen<CityLevels>("Loading|infoPanel|msg\\d+|secondFive");
        // Loading is the object the pattern hides, so the loader starts hidden until a script
        // shows it.
        Loader<Loading>(levels.Loading, "Gameplay");
    }

    static void BuildLevelSelectionStunt()
    {
        LevelSelectionStunt levels = Screen<LevelSelectionStunt>("Loading|infoPanel|msg\\d+");
        Loader<Loading1>(levels.Loading, "GamePlayStunt");
    }

    static void BuildGameplay()
    {
        // car2 to car5 start hidden and car1 is shown, so Drive moves car1 until a script changes
        // that.
        GameManger manager = Screen<GameManger>("lv\\d+|completePanel|failPanel|pasuePanel|car[2-5]");
        // All five cars get tagged, hidden ones too, so whichever car a script shows can be
        // driven.
        foreach (GameObject car in new[] { manager.car1, manager.car2, manager.car3, manager.car4, manager.car5 })
        {
            Car(car);
        }
        Thing("DropPoint", "Untagged", 0).AddComponent<DropPoint>();
        Thing("Traffic", "Untagged", 10).AddComponent<Accident>();
        GameObject coinSound = Obj("CoinSound", false);
        Text coinScore = Obj("CoinScore").AddComponent<Text>();
        for (int i = 0; i < 3; i++)
        {
            // Names follow "Coin", "Coin (1)", "Coin (2)". Resets sit at x 20, 30 and 40, and
            // coins at x 50, 60 and 70. All three coins share one sound object and one score text.
            Thing(i == 0 ? "ResetPosition" : "ResetPosition (" + i + ")", "Untagged", 20 + 10 * i).AddComponent<ResetPosition>();
            CoinCollect coin = Thing(i == 0 ? "Coin" : "Coin (" + i + ")", "Untagged", 50 + 10 * i).AddComponent<CoinCollect>();
            coin.coinSound = coinSound;
            coin.LevelScore = coinScore;
        }
        Scenery();
    }

    static void BuildGamePlayStunt()
    {
        // Every player and Level element starts hidden, and so do Panel[1] to Panel[3]; Panel[0]
        // stays shown.
        GamePlayStunt stunt = Screen<GamePlayStunt>("player\\[\\d\\]|Level\\[\\d\\]|Panel\\[[1-3]\\]");
        foreach (GameObject car in stunt.player)
        {
            Car(car);
            car.AddComponent<DetectionStunt>();
        }
        for (int i = 0; i < 3; i++)
        {
            // Check1 to Check3 use the same string for name and tag, at x 0, 10 and 20.
            Thing("Check" + (i + 1), "Check" + (i + 1), 10 * i);
            Thing(i == 0 ? "Coin" : "Coin (" + i + ")", "Coin", 30 + 10 * i).AddComponent<Wheels>();
        }
        Thing("PlatformCube", "PlatformCube", 60);
        Thing("ParkPoint", "ParkPoint", 70);
        Obj("Coins Sound").AddComponent<AudioSource>();
        GameObject hurdle = Thing("Hurdle", "Hurdle", 100, 10);
        // The hurdle starts at z 10, between its targets at z 0 and z 20 on the same x.
        hurdle.AddComponent<MoveHurdles>().target = new[] { Thing("Target1", "Target1", 100).transform, Thing("Target2", "Target2", 100, 20).transform };
        hurdle.AddComponent<Wheels>();
        Scenery();
    }
}
