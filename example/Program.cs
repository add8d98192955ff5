// The start: it plays the host's part on the engine stand-in. It builds each scene's objects in code
// with their fields set as the inspector would, reads typed commands and runs frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Runs the game from the console: Main opens the Menu scene and passes each input line to Command
/// until Engine.quit is set or input ends. Open points Engine.build at Build, so every load
/// rebuilds that scene's objects in code with their fields set directly, including a load that a
/// script requests mid-frame. Command turns a line into held keys or mouse motion, runs that many
/// 60 Hz frames, and prints the game time, the scene and, when there is a player, its pose. Player
/// is used by Part1 and Part2 and fills the static transforms that Command and the tests read.
/// </summary>
public static class Program
{
    private const string Commands = "commands: click Play | click Quit | hold KEYS SECONDS | press KEY | mouse DX DY | wait SECONDS";

    /// <summary>
    /// Null in Menu and End: Build clears them on every load and only Player sets them.
    /// </summary>
    public static Transform player, view, flashlight;

    public static void Main()
    {
        Open("Menu");
        string line;
        while(!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Open(string scene)
    {
        // Load calls build while it runs, so the builder must be set first.
        Engine.build = Build;
        Engine.quit = false;
        // A key left in before from an earlier run would count as already down, so its first press
        // would give no GetKeyDown.
        Input.before.Clear();
        Engine.Load(scene);
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.Length > 0 ? words[0] : "";
        KeyCode[] keys = words.Length > 1 ? Keys(words[1]) : null;
        // Only the Menu scene has a menu script, so a click anywhere else falls through to the
        // usage text.
        menu buttons = Engine.objects.Select(o => o.GetComponent<menu>()).FirstOrDefault(m => m != null);
        float x = 0, y = 0;
        if(verb == "click" && words.Length == 2 && buttons != null && (words[1] == "Play" || words[1] == "Quit"))
        {
            if(words[1] == "Play")
            {
                buttons.PlayGame();
            }
            else
            {
                buttons.QuitGame();
            }
            // One keyless frame runs so that a scene load asked for by the click, which the engine
            // applies at the end of a frame, is done before the status line.
            Frames(new KeyCode[0], 1);
        }
        else if(verb == "hold" && words.Length == 3 && keys != null && Number(words[2], out x))
        {
            // Seconds become 60 Hz frames, rounded: 1 s is 60 frames, and 0.33 s is 19.8, so 20; a
            // negative time runs none.
            Frames(keys, (int)Math.Round(x * 60));
        }
        else if(verb == "press" && words.Length == 2 && keys != null && keys.Length == 1)
        {
            // The key is down for one frame, then up for one, so scripts see GetKeyDown and then
            // GetKeyUp.
            Frames(keys, 1);
            Frames(new KeyCode[0], 1);
        }
        else if(verb == "mouse" && words.Length == 3 && Number(words[1], out x) && Number(words[2], out y))
        {
            Input.mouseX = x;
            Input.mouseY = y;
            Frames(new KeyCode[0], 1);
        }
        else if(verb == "wait" && words.Length == 2 && Number(words[1], out x))
        {
            Frames(new KeyCode[0], (int)Math.Round(x * 60));
        }
        else
        {
            Console.WriteLine(Commands);
            return;
        }
        string where = player == null ? "" : " player " + player.position + " view " + view.forward + " light " + flashlight.forward;
        // Load never resets frameCount, so the printed time keeps counting across scene changes.
        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0:F2} s] {1}{2}", Time.time, Engine.scene, where));
    }

    private static void Frames(KeyCode[] keys, int count)
    {
        Input.held = keys.ToHashSet();
        for(int i = 0; i < count && !Engine.quit; i++)
        {
            Engine.Frame();
        }
    }

    private static KeyCode[] Keys(string names)
    {
        List<KeyCode> keys = new List<KeyCode>();
        foreach(string name in names.Split('+'))
        {
            // Names match case-insensitively; an empty, unknown or out-of-range name makes the
            // whole list null.
            if(!Enum.TryParse(name, true, out KeyCode key) || !Enum.IsDefined(key))
            {
                return null;
            }
            keys.Add(key);
        }
        return keys.ToArray();
    }

    private static bool Number(string word, out float value)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    private static void Build(string scene)
    {
        player = view = flashlight = null;
        switch(scene)
        {
            case "Menu":
                new GameObject("Menu").AddComponent<menu>();
                break;
            case "Part1":
                Part1();
                break;
            case "Part2":
                Part2();
                break;
            case "End":
                new GameObject("The end").AddComponent<esc>();
                break;
        }
    }

    // The player with its view, reach, flashlight, footsteps and quit hint, the same in both parts.
    private static void Player()
    {
        GameObject body = Place("Player", 0, 0, 0);
        body.tag = "Player";
        playerMovement movement = body.AddComponent<playerMovement>();
        movement.controller = body.AddComponent<CharacterController>();
        movement.speed = 3;
        footsteps steps = body.AddComponent<footsteps>();
        steps.walk = Sound("Footsteps", true);
        steps.sprint = Sound("Running", true);
        // Pause acts only on a playing source and UnPause only on a paused one, so each sound is
        // started and paused at once, ready to resume.
        steps.walk.Pause();
        steps.sprint.Pause();
        body.AddComponent<quitGame>().text = Hidden(new GameObject("Quit hint"));

        GameObject camera = Place("Camera", 0, 1.6f, 0, body.transform);
        mouseLook look = camera.AddComponent<mouseLook>();
        look.mouseSensitivity = 60;
        look.player = body.transform;
        // What the camera is at: a sphere in front of it.
        GameObject reach = Place("Reach", 0, 0, 1.5f, camera.transform);
        // This point, 1.5 m ahead of the eye, has the MainCamera tag and a non-trigger collider of
        // radius 0.5. It meets an eye-height trigger of radius 0.5 only when their centres are
        // under 1 m apart, which depends on where the camera points.
        reach.tag = "MainCamera";
        reach.AddComponent<Collider>();
        GameObject light = Place("Flashlight", 0.3f, -0.3f, 0.5f, camera.transform);
        flashlightSway sway = light.AddComponent<flashlightSway>();
        // The fields are private, so reflection sets them; if a name stops matching, GetField
        // gives null and SetValue throws during the build.
        typeof(flashlightSway).GetField("swayMultiplier", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sway, 2f);
        typeof(flashlightSway).GetField("smooth", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sway, 6f);

        player = body.transform;
        view = camera.transform;
        flashlight = light.transform;
    }

    // Along +z from the start: the object at 5, the grab zone at 17, the page at 20; the creature
    // and the scare trigger behind the player who took the page.
    private static void Part1()
    {
        Player();
        new GameObject("Part1").AddComponent<removeTextBeginning>().text = new GameObject("Intro");
        AudioSource forest = Sound("Forest", true);

        // Facing +z, the reach at player z + 1.5 overlaps this trigger for player z between 2.5
        // and 4.5; for example, z = 3 puts the reach at 4.5. The body's collider, 1.6 m lower,
        // never overlaps it.
        objectInteraction item = Trigger(Place("Object spot", 0, 1.6f, 5), 0.5f).AddComponent<objectInteraction>();
        item.itemText = new GameObject("Label").AddComponent<TMP_Text>();
        item.obj = Place("Object", 0, 1.6f, 5);

        // At ground level with radius 1, only the body's controller can meet it, with the player
        // between z = 15.5 and 18.5; the reach, 1.6 m up, never gets within 1.5.
        Trigger(Place("Grab zone", 0, 0, 17), 1).AddComponent<canGrab>();
        GameObject creature = Hidden(Place("Creature", 0, 0, 15));
        jumpscare scare = Trigger(Hidden(Place("Scare trigger", 0, 1.6f, 16.5f)), 1).AddComponent<jumpscare>();
        scare.scare = Sound("Scare");
        scare.guitar = Sound("Guitar");
        scare.forestAmb = forest;
        scare.splendyAnim = creature.AddComponent<Animator>();
        scare.splendy = creature;
        scare.blackscreen = Hidden(new GameObject("Black screen"));

        // Facing +z, the reach meets the page for player z between 17.5 and 19.5, so the page and
        // the grab zone are both met only between 17.5 and 18.5, for example at z = 18.
        pageGrab page = Trigger(Place("Page", 0, 1.6f, 20), 0.5f).AddComponent<pageGrab>();
        page.grab = Sound("Grab");
        page.splendy = creature;
        page.jumpscareTrigger = scare.gameObject;
        page.page1 = Hidden(new GameObject("Page on screen"));
    }

    // Eight flowers every 10 m along +z; the chaser waits hidden 30 m behind the start.
    private static void Part2()
    {
        Player();
        AudioSource forest = Sound("Forest", true);
        AudioSource music = Sound("Music", true);
        GameObject blackscreen = Hidden(new GameObject("Black screen"));

        removeTextBeginning2 part = new GameObject("Part2").AddComponent<removeTextBeginning2>();
        part.text = new GameObject("Intro");
        part.blackscreen = blackscreen;
        part.splendy = Hidden(new GameObject("Dancer"));
        part.splendyAnim = part.splendy.AddComponent<Animator>();
        part.nature = forest;

        GameObject chaser = Trigger(Hidden(Place("Chaser", 0, 0, -30)), 0.5f);
        splendyAI ai = chaser.AddComponent<splendyAI>();
        ai.splendyAnim = chaser.AddComponent<Animator>();
        ai.music = music;
        ai.ai = chaser.AddComponent<NavMeshAgent>();
        ai.player = player;
        caught catcher = chaser.AddComponent<caught>();
        catcher.blackscreen = blackscreen;
        catcher.splendy = chaser;
        catcher.splendyAnim = ai.splendyAnim;
        catcher.nature = forest;
        catcher.music = music;

        TMP_Text counter = new GameObject("Counter").AddComponent<TMP_Text>();
        GameObject collected = Hidden(new GameObject("Flower collected"));
        AudioSource grab = Sound("Grab");
        for(int i = 1; i <= 8; i++)
        {
            // Flower i stands at z = 10 i: facing +z, the reach meets it for player z between 10 i
            // - 2.5 and 10 i - 0.5; for example, z = 9 puts the reach at 10.5 for flower 1.
            flowerGrab flower = Trigger(Place("Flower " + i, 0, 1.6f, i * 10), 0.5f).AddComponent<flowerGrab>();
            flower.grab = grab;
            flower.collectedFlowers = counter;
            flower.splendy = chaser;
            flower.collectedText = collected;
        }
    }

    private static GameObject Place(string name, float x, float y, float z, Transform parent = null)
    {
        GameObject thing = new GameObject(name);
        // The parent is set first, so x, y and z are relative to its position and rotation; with
        // no parent they are world coordinates.
        thing.transform.parent = parent;
        thing.transform.localPosition = new Vector3(x, y, z);
        return thing;
    }

    private static GameObject Hidden(GameObject thing)
    {
        thing.SetActive(false);
        return thing;
    }

    private static GameObject Trigger(GameObject thing, float radius)
    {
        Collider collider = thing.AddComponent<Collider>();
        collider.isTrigger = true;
        collider.radius = radius;
        return thing;
    }

    private static AudioSource Sound(string name, bool playing = false)
    {
        AudioSource sound = new GameObject(name).AddComponent<AudioSource>();
        if(playing)
        {
            sound.Play();
        }
        return sound;
    }
}
