// The example: does the engine's part for the game's scripts. It builds the level that was loaded last
// from the scripts, with the objects they expect, runs its frames and hands on the
// player's and the physics' events read from standard input, one a line.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
    public static void Main()
    {
        Load("Stage1");
        Print();
        // The condition checks quitRequested before reading, so once a handled line calls
        // Application.Quit the loop ends without waiting for more input. Print, as the iterator,
        // runs after every line, unknown ones included.
        for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null; Print())
            if (!Run(line)) Console.WriteLine("unknown: " + line);
    }

    /// <summary>Handles one line of input; false when the line or its object is unknown.</summary>
    public static bool Run(string line)
    {
        // RemoveEmptyEntries drops the empty words that repeated spaces would give, so "frames  3"
        // still splits into two words.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // "frames 3" runs Frame three times. A zero or negative count runs none but still counts
        // as handled. A count that isn't a number falls through to the message branch, where no
        // object named "frames" is found, so the line is reported unknown.
        if (w.Length == 2 && w[0] == "frames" && int.TryParse(w[1], out int n))
            for (; n > 0; n--) Frame();
        else if (w.Length == 2 && w[0] == "key" && Enum.TryParse(w[1], out KeyCode key))
        {
            // The key is only held for this one frame, because EndFrame clears Input.pressed when
            // the frame ends.
            Input.pressed.Add(key);
            Frame();
        }
        else if (w.Length == 4 && w[0] == "touch" && Enum.TryParse(w[1], out TouchPhase phase)
            && float.TryParse(w[2], out float x) && float.TryParse(w[3], out float y))
        {
            // The touch array is replaced rather than added to, and EndFrame empties it again
            // after the frame.
            Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
            Frame();
        }
        else
        {
            // Anything else is read as "target method" or "target method other", for example "Car
            // OnTriggerEnter Opponent_Car_3(Clone)". GameObject.Find only sees active objects
            // still in the level, so inactive objects and prefabs can't be addressed.
            GameObject target = w.Length == 2 || w.Length == 3 ? GameObject.Find(w[0]) : null;
            GameObject other = w.Length == 3 ? GameObject.Find(w[2]) : null;
            if (target == null || (w.Length == 3 && other == null)) return false;
            // The handler receives null when there is no third word, and also when the other
            // object has no Collider.
            target.SendMessage(w[1], other?.GetComponent<Collider>());
            // No frame time passes here. EndFrame still removes objects destroyed with no delay,
            // because their due time is already reached, and it clears input.
            Engine.EndFrame();
            // If the handler called LoadLevel, the new level is built before the next line is
            // read. Try_Again's OnMouseUp relies on this to leave Stage1 ready at once.
            BuildLoadedLevel();
        }
        return true;
    }

    /// <summary>
    /// Building right after the frame means a LoadLevel called from Start or Update shows up before
    /// the next input line.
    /// </summary>
    static void Frame()
    {
        Engine.RunFrame();
        BuildLoadedLevel();
    }

    /// <summary>
    /// LoadLevel empties the level, the pending destructions and the set of started scripts before
    /// the new objects are made.
    /// </summary>
    public static void Load(string name)
    {
        Application.LoadLevel(name);
        BuildLoadedLevel();
    }

    static void BuildLoadedLevel()
    {
        // This is called after every frame and every message, and it does nothing unless a
        // LoadLevel has happened since the last build.
        if (!Application.isLoadingLevel) return;
        Application.isLoadingLevel = false;
        // Any other level name only clears the flag, which leaves an empty level.
        if (Application.loadedLevelName == "Stage1") Stage1();
        else if (Application.loadedLevelName == "GameOver") GameOver();
    }

    /// <summary>The level's name, then each active object: name, position, and its text or texture.</summary>
    public static void Print()
    {
        Console.WriteLine(Application.loadedLevelName);
        // Inactive objects and prefabs that were removed from the level are skipped. An object
        // with neither text nor texture prints with nothing after its position.
        foreach (GameObject o in GameObject.level.Where(o => o.activeSelf))
            Console.WriteLine($"  {o.name} {o.transform.position} {o.GetComponent<GUIText>()?.text}{o.GetComponent<GUITexture>()?.texture?.name}");
    }

    static void Stage1()
    {
        // The car is the only object tagged Car. The others keep Untagged unless a tag is passed.
        GameObject car = Thing("Car", tag: "Car");
        car.AddComponent<Collider>();
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        var player = car.AddComponent<Player_Car>();
        player.distance = Text("Distance");
        player.score = Text("Score");
        player.Car_Smash = Clip("car_smash");

        Thing("Main Camera", 2.5f, -10f).AddComponent<Camera_follow>().car = car;

        var generator = Thing("Opponent_Car_Genertor1", 10f).AddComponent<Opponent_Car_Genertor_Script>();
        generator.car = car;
        // i = 3 gives a prefab named and tagged Opponent_Car_3, whose copies are named
        // Opponent_Car_3(Clone).
        generator.Opponent_Car_total = Enumerable.Range(1, 10).Select(i => Prefab("Opponent_Car_" + i, "Opponent_Car_" + i)).ToArray();
        // The checker is added to the prefab itself, and Instantiate copies every component except
        // Transform, so each clone carries its own checker.
        foreach (GameObject prefab in generator.Opponent_Car_total) prefab.AddComponent<Opponent_Car_Checker>();

        // With Button's 200-pixel width, Left covers x 0 to 200 and Right covers x 300 to 500.
        GUITexture[] arrows = { Button("Left_Btn", 0f, "left_btn_simple"), Button("Right_Btn", 300f, "right_btn_simple") };
        foreach (GUITexture btn in arrows)
        {
            var arrow = btn.gameObject.AddComponent<Arrow_Btns_Controller>();
            // This compares references: only the first button in the array becomes the left one.
            arrow.btn_type = btn == arrows[0] ? Arrow_Btns_Controller.Type_Btn.left_move_btn : Arrow_Btns_Controller.Type_Btn.right_move_btn;
            arrow.btn_guitexture = btn;
            arrow.btn_simple = btn.texture;
            arrow.btn_selector = Blank(btn.gameObject.name + "_selected");
            arrow.player_car = car;
            arrow.btn_Pressed_sound = Clip("arrow_sound");
        }

        GUITexture tap = Button("Tap_To_Play", 100f, "tap_simple");
        var play = tap.gameObject.AddComponent<tap_to_Play>();
        play.tap_btn_gui_texture = tap;
        play.tap_btn_simple = tap.texture;
        play.tap_btn_onclick = Blank("tap_pressed");
        play.btn_pressed_sound = Clip("tap_sound");
        play.Car = car;
        play.Left_Btn = arrows[0].gameObject;
        play.Right_Btn = arrows[1].gameObject;
        play.Score = player.score.gameObject;
        play.Distance = player.distance.gameObject;
        play.Opponent_Car_Creator = generator.gameObject;
        GUIText best = Text("Best_Score_Display");
        best.gameObject.AddComponent<best_SCore_Display>().best_score = best;
        play.Best_Score_Display = best.gameObject;
        // These six objects are inactive, so until the tap they get no Start or Update, are not
        // printed, and can't be found.
        foreach (GameObject o in new[] { car, play.Left_Btn, play.Right_Btn, play.Score, play.Distance, play.Opponent_Car_Creator })
            o.SetActive(false);

        Solid("Path_Spawn_Point", 10f).AddComponent<Path_Generation_Using_SpawnPoints>().path_tile = Prefab("Path_Tile", "Path");
        Solid("Path_Tile_Remover", -50f).AddComponent<path_tile_to_delete>().car = car;
        Solid("Opponent_Car_Remover", -15f).AddComponent<car_to_delete_and_respawn>();

        GameObject shuffler = Solid("Opp_Cars", 10f);
        shuffler.AddComponent<AudioSource>();
        var lanes = shuffler.AddComponent<Opp_Cars>();
        // Unlike the prefabs, these three cars stay in the level at y -20.
        lanes.Opponent_Cars = Enumerable.Range(1, 3).Select(i => Solid("Opp_Car_" + i, -20f, "Opponent_Car_" + i)).ToArray();
        lanes.Opp_Cars_Position = new[] { -1.5f, 0f, 1.5f };
        lanes.car_crossing = Clip("car_crossing");
    }

    static void GameOver()
    {
        var scores = Thing("Scores").AddComponent<display_current_high_score>();
        scores.current_Score = Text("Current_Score");
        scores.best_Score = Text("Best_Score");

        GUITexture btn = Button("Try_Again", 100f, "try_simple");
        var again = btn.gameObject.AddComponent<try_again>();
        again.try_btn_gui_texture = btn;
        again.try_btn_simple = btn.texture;
        again.try_btn_onclick = Blank("try_pressed");
        again.btn_pressed_sound = Clip("try_sound");
    }

    /// <summary>
    /// x is always 0, and the GameObject constructor already adds the object to the level.
    /// </summary>
    static GameObject Thing(string name, float y = 0f, float z = 0f, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(0f, y, z);
        return o;
    }

    /// <summary>
    /// The Collider lets this object be passed as the third word of a message line.
    /// </summary>
    static GameObject Solid(string name, float y, string tag = "Untagged")
    {
        GameObject o = Thing(name, y, tag: tag);
        o.AddComponent<Collider>();
        return o;
    }

    /// <summary>An object that the level doesn't hold, for the scripts to copy.</summary>
    static GameObject Prefab(string name, string tag)
    {
        // Taking the prefab out of the level hides it from Find, frames and Print, while its
        // copies still join the level.
        GameObject o = Solid(name, 0f, tag);
        GameObject.level.Remove(o);
        return o;
    }

    /// <summary>
    /// The text stays null until a script sets it.
    /// </summary>
    static GUIText Text(string name) => Thing(name).AddComponent<GUIText>();

    /// <summary>A button at viewport height 0.1 whose screen rectangle starts at x, 100 and is 200 by 100 pixels.</summary>
    static GUITexture Button(string name, float x, string texture)
    {
        GameObject o = Thing(name, 0.1f);
        o.AddComponent<AudioSource>();
        GUITexture btn = o.AddComponent<GUITexture>();
        btn.texture = Blank(texture);
        // The rectangle is used by GUITexture.HitTest. With x = 100 it spans x 100 to 300 and y
        // 100 to 200.
        btn.pixelInset = new Rect(x, 100f, 200f, 100f);
        return btn;
    }

    static Texture2D Blank(string name) => new Texture2D { name = name };

    static AudioClip Clip(string name) => new AudioClip { name = name };
}
