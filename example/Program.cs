// The host's part: builds the scenes "start" and "01" from the game's scripts, runs their frames
// and turns typed lines into keys and the contacts that physics would hand the Player.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using static UnityEngine.GameObject;

public static class Program
{
    public static void Main()
    {
        Start();
        Console.WriteLine(Do("run"));
        for (string line; !Application.hasQuit && (line = Console.ReadLine()) != null;)
            Console.WriteLine(Do(line));
    }

    /// <summary>
    /// Registers the builders before the first load, because Engine.Frame looks up the requested
    /// scene name in SceneManager.builders and an unregistered name would throw. Calling this again
    /// also throws away whatever scene is loaded.
    /// </summary>
    public static void Start()
    {
        SceneManager.builders["start"] = BuildStart;
        SceneManager.builders["01"] = BuildRun;
        SceneManager.LoadScene("start");
        // LoadScene only records the name. This frame first runs any objects already loaded, then
        // clears objects and timers and calls the builder at its end. The new scripts' Start
        // therefore runs in the next frame.
        Engine.Frame();
    }

    static void BuildStart()
    {
        var best = new GameObject("best");
        best.AddComponent<Text>();
        best.AddComponent<Maxsoccer_logic>();
        var menu = new GameObject("menu");
        menu.AddComponent<game_start>();
        var blink = menu.AddComponent<ShowHide>();
        // The prompt is its own object handed to ShowHide. A gap of 0.5 s is 25 frames at the
        // fixed 0.02 s step.
        blink.Object = new GameObject("Press Space");
        blink.gapTime = 0.5f;
    }

    static void BuildRun()
    {
        var player = new GameObject("Player");
        player.AddComponent<Rigidbody>();
        // The particle starts inactive. Find skips inactive objects, so Find("die_particle") gives
        // null until something activates it.
        player.AddComponent<Runner_Player_logic>().die_particle = Inactive(new GameObject("die_particle"));
        var create = player.AddComponent<Runner_Create>();
        // The prefabs stay inactive, so Engine.Frame runs none of their scripts and Find and Show
        // skip them. Instantiate's copies start active.
        create.g1 = Obstacle("obstacle1");
        create.g2 = Obstacle("obstacle2");
        create.g3 = Obstacle("obstacle3");
        create.g4 = Obstacle("obstacle4");
        // Only the fourth prefab gets Runner_Rolate. Instantiate copies components, so only its
        // copies turn.
        create.g4.AddComponent<Runner_Rolate>();
        // Parenting makes these children follow the player, because Transform.position adds the
        // parent's position to the local offset.
        new GameObject("body").transform.parent = player.transform;
        var sprite = new GameObject("body_001");
        sprite.transform.parent = player.transform;
        sprite.AddComponent<SpriteRenderer>();
        new GameObject("diecnt").AddComponent<TextMesh>();
        new GameObject("Soccer1").AddComponent<Text>();
        new GameObject("Main Camera").AddComponent<Runner_Camera_follow>().player_body = player;
        var organ = new GameObject("organ").AddComponent<Organ_logic>();
        organ.transform.position = new Vector3(10, -0.6f, 0);
        organ.g1 = Tagged("piece1", "Die");
        organ.g2 = Tagged("piece2", "Die");
        organ.g3 = Tagged("piece3", "Die");
        // The pieces are parented after they are made, with a zero local offset, so all three
        // start at the organ's position (10, -0.6).
        organ.g1.transform.parent = organ.g2.transform.parent = organ.g3.transform.parent = organ.transform;
        // Nothing detects contacts with these colliders. Do hands them to the Player by
        // SendMessage.
        Tagged("ground", "ground");
        Tagged("jumpflag", "jumpflag");
    }

    // An inactive prefab that Runner_Create copies into the run.
    static GameObject Obstacle(string name) => Inactive(Tagged(name, "Die")).AddComponent<Runner_Destory>().gameObject;

    static GameObject Inactive(GameObject o)
    {
        o.SetActive(false);
        return o;
    }

    static GameObject Tagged(string name, string tag)
    {
        var o = new GameObject(name) { tag = tag };
        o.AddComponent<Collider>();
        return o;
    }

    // Runs a typed command; returns what the screen shows.
    public static string Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // The second word is the count, so "run 240" gives 240. A missing or non-numeric second
        // word gives 1. "q" and "esc" ignore it.
        int n = words.Length > 1 && int.TryParse(words[1], out var count) ? count : 1;
        // Both lookups give null in the start scene, so the contact commands there do nothing.
        var player = Find("Player");
        var flag = Find("jumpflag")?.GetComponent<Collider>();
        // An empty line gives null here and falls to the unknown case.
        switch (words.FirstOrDefault())
        {
            case "space": Hold(KeyCode.Space, n); break;
            case "mouse": Hold(KeyCode.Mouse0, n); break;
            case "q": Hold(KeyCode.Q, 1); break;
            case "esc": Hold(KeyCode.Escape, 1); break;
            case "run": Run(n); break;
            case "ground": player?.SendMessage("OnCollisionEnter", new Collision { gameObject = Find("ground") }); break;
            case "flag": player?.SendMessage("OnTriggerEnter", flag); break;
            case "unflag": player?.SendMessage("OnTriggerExit", flag); break;
            case "die": player?.SendMessage("OnTriggerEnter", Get<Collider>("piece1")); break;
            // Unknown commands return at once without running a frame.
            default: return "unknown: " + line;
        }
        return Show();
    }

    // Held for the given frames, then released for one more frame.
    static void Hold(KeyCode key, int frames)
    {
        Input.Press(key);
        Run(frames);
        Input.Release(key);
        // This extra frame is the only one where GetKeyUp sees the key, because Engine.Frame
        // clears Input.up after the Update calls. "space" therefore takes two frames.
        Engine.Frame();
    }

    /// <summary>
    /// Runs exactly the given number of frames. Zero or a negative count runs none.
    /// </summary>
    static void Run(int frames)
    {
        while (frames-- > 0) Engine.Frame();
    }

    static string Show()
    {
        // Find skips inactive objects, so "hidden" means the prompt object is inactive.
        if (SceneManager.activeScene == "start")
            return $"start | best {Get<Text>("best").text} | Press Space {Shown(Find("Press Space") != null)}";
        var player = Find("Player");
        var sprite = Get<SpriteRenderer>("body_001");
        // Lists every active object tagged Die: the obstacle copies and also the organ pieces, but
        // not the inactive prefabs.
        var obstacles = Engine.objects.Where(o => o.activeSelf && o.tag == "Die").Select(o => $"{o.transform.position.x:0.##}");
        return $"01 | score {Get<Text>("Soccer1").text} | {Get<TextMesh>("diecnt").text}"
            + $" | x {player.transform.position.x:0.##} vy {player.GetComponent<Rigidbody>().velocity.y:0.##} | spin {Spin():0.#}"
            + $" | colour {sprite.color.r} {sprite.color.g} {sprite.color.b} {Shown(sprite.enabled)}"
            + $" | particle {Shown(player.GetComponent<Runner_Player_logic>().die_particle.activeSelf)}"
            + $" | camera x {Find("Main Camera").transform.position.x:0.##} | obstacles {string.Join(" ", obstacles)}";
    }

    // The body's turn about Z, in degrees.
    public static float Spin() => Quaternion.Angle(Quaternion.identity, Find("body").transform.rotation);

    /// <summary>
    /// Throws NullReferenceException when no active object has that name.
    /// </summary>
    public static T Get<T>(string name) => Find(name).GetComponent<T>();

    static string Shown(bool shown) => shown ? "shown" : "hidden";
}
