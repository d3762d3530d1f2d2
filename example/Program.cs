// The start: plays Unity's part, building each scene as its scene file would (README.md: the input).
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Instance fields of any access; Add sets fields with it, and Play adds DeclaredOnly to list
    /// them.
    /// </summary>
    const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// Build is set before the first Load, which calls it; lines are then played until input ends
    /// or a script sets quit.
    /// </summary>
    public static void Main()
    {
        Engine.build = Build;
        Engine.Load(0);
        for (string line; !Application.quit && (line = Console.ReadLine()) != null;)
        {
            Play(line);
        }
    }

    public static void Play(string line)
    {
        // Axes and keys last only for this line's frames; Input.last is kept, so a key held on the
        // line before reads as released on this line's first frame.
        Input.axes.Clear();
        Input.held.Clear();
        int frames = 1;
        string show = null;
        foreach (var item in line.Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries))
        {
            // An item with '=' is an axis, "Mouse X=-30" giving ["Mouse X", "-30"]; others split
            // once at the first space, so "slide Volume 0.3" gives ["slide", "Volume 0.3"].
            var w = item.Split(item.Contains('=') ? '=' : ' ', 2);
            // "wait 0.5" runs 0.5 / 0.02 = 25 frames instead of one; click reaches a snapshot of
            // all objects, as handlers may destroy some; a bare "show" prints every object; words
            // that aren't a KeyCode are ignored.
            if (item.Contains('='))
                Input.axes[w[0]] = float.Parse(w[1]);
            else if (w[0] == "wait")
                frames = (int)Math.Round(float.Parse(w[1]) / Time.deltaTime);
            else if (w[0] == "enter" || w[0] == "exit")
                Touch(w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Find(w[1]));
            else if (w[0] == "click")
                Array.ForEach(Engine.objects.ToArray(), g => g.SendMessage(w[1]));
            else if (w[0] == "slide")
                Find(w[1].Split(' ')[0]).GetComponent<Slider>().value = float.Parse(w[1].Split(' ')[1]);
            else if (w[0] == "show")
                show = w.Length > 1 ? w[1] : "";
            else if (Enum.TryParse<KeyCode>(item, out var key))
                Input.held.Add(key);
        }
        for (int i = 0; i < frames && !Application.quit; i++)
        {
            Engine.Step();
        }
        if (Application.quit)
            Console.WriteLine("Quit");
        // With no show item, show is null and nothing is printed.
        foreach (var g in Engine.objects.Where(g => g.name == show || show == ""))
        {
            Console.WriteLine($"{g.name} [{g.tag}]{(g.activeSelf ? "" : " inactive")}");
            foreach (var c in g.components)
            {
                // Only fields declared on the component's own class, public or marked
                // SerializeField, so inherited ones such as gameObject are left out.
                var fields = c.GetType().GetFields(Fields | BindingFlags.DeclaredOnly).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField)));
                Console.WriteLine($"  {c.GetType().Name}: " + string.Join(", ", fields.Select(f => f.Name + "=" + Text(f.GetValue(c)))));
            }
        }
    }

    public static GameObject Find(string name) => Engine.objects.Find(g => g.name == name);

    // As Unity's physics would: both sides get the message with the other's Collider.
    static void Touch(string message, GameObject other)
    {
        var player = GameObject.FindGameObjectWithTag("Player");
        // Nothing happens if the object is missing or has no Collider.
        if (other?.GetComponent<Collider>() != null)
        {
            player.SendMessage(message, other.GetComponent<Collider>());
            other.SendMessage(message, player.GetComponent<Collider>());
        }
    }

    /// <summary>
    /// Order matters: Component comes before Object, so a component prints as its object's name,
    /// and string before IEnumerable; 5f prints as 5, 0.333f as 0.33.
    /// </summary>
    static string Text(object value) => value switch
    {
        null => "null",
        Component c => c.gameObject.name,
        UnityEngine.Object o => o.name,
        float f => f.ToString("0.##"),
        string s => '"' + s + '"',
        IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Text)) + "]",
        _ => value.ToString()
    };

    static GameObject Obj(string name, string tag = "Untagged") => new GameObject(name) { tag = tag };

    // Adds a component with its serialized fields, given as name, value pairs.
    static T Add<T>(GameObject g, params object[] fields) where T : Component, new()
    {
        var c = g.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            // Each value must already have the field's type, such as 1f for a float, or SetValue
            // throws.
            typeof(T).GetField((string)fields[i], Fields).SetValue(c, fields[i + 1]);
        }
        return c;
    }

    // The scene files: 0 intro, 1 menu, 2 level, 3 ending.
    public static void Build(int scene)
    {
        if (scene == 0)
        {
            Add<TextTyper>(Add<TextMeshProUGUI>(Obj("Intro")).gameObject, "fullText", "Ten minutes. Find the way out.");
        }
        else if (scene == 1)
        {
            Add<SceneScript>(Obj("Menu Camera", "MainCamera"), "speed", 1f);
            Add<SceneSwitcher>(Obj("Buttons"), "ObjEnabled", Obj("Panel"));
        }
        else if (scene == 2)
        {
            // This one Death animator is handed to PlayerMove, SeenMe and Timer alike.
            var death = Add<Animator>(Obj("Death"));
            var player = Add<Collider>(Obj("Player", "Player")).gameObject;
            Add<PlayerMove>(player, "speed", 250f, "plusSpeed", 150f, "animDeath", death);
            Add<SeenMe>(player, "anim", death);
            Add<Rigidbody>(player);
            Add<AudioSource>(player);
            var cam = Add<Animator>(Obj("Main Camera", "MainCamera")).gameObject;
            Obj("Menu", "Menu");
            var volume = Add<Slider>(Obj("Volume"));
            Add<CameraScript>(cam, "Sensivety", 100f, "MenuSliderVolume", volume.gameObject,
                "MenuSliderSensivety", Add<Slider>(Obj("Sensitivity")).gameObject, "MenuButton", Obj("Button"));
            Add<VolumeSlider>(Add<AudioSource>(Obj("Music")).gameObject, "sl", volume);
            Add<Timer>(Add<Text>(Obj("Timer")).gameObject, "animLose", death);
            float[] yaw = { 180, 180, 270, 270, 270, 0, 90, 90, 90, 90 }; // as SpawnStair turns the stair there
            var points = new GameObject[10];
            for (int i = 0; i < 10; i++)
            {
                points[i] = Obj("Point" + i);
                // Points lie 4 units apart at z = 20, so a stair clone can be matched to its point
                // by position.
                points[i].transform.position = new Vector3(i * 4, 0, 20);
                points[i].transform.rotation = Quaternion.Euler(new Vector3(0, yaw[i], 0));
            }
            var stair = Obj("Stair");
            // Off the list it gets no Awake and no search finds it; clones made from it are named
            // "Stair(Clone)" and keep its tag.
            Engine.objects.Remove(stair); // a prefab: not in the scene
            Add<SpawnStair>(Obj("Spawner"), "pointSpawn", points, "Stair", stair);
            var eye = Add<Collider>(Obj("Eye")).gameObject;
            // The player is built at the origin, so facing it from here takes a yaw of atan2(-10,
            // -10) = -135°, read back as 225°.
            eye.transform.position = new Vector3(10, 0, 10);
            Add<SeenGlass>(eye, "step", 30f);
            Add<Collider>(Obj("Ray", "Glass"));
            Add<Collider>(Obj("KillZone", "KillZone"));
            Add<EndScript>(Add<Collider>(Obj("Exit")).gameObject);
            Add<Animator>(Obj("EndScreen", "End"));
            Add<DesteoyObj>(Obj("Blackout"));
            Add<SceneSwitcher>(Obj("Switcher"), "ObjEnabled", Obj("Hint"));
        }
        else if (scene == 3)
        {
            var music = Add<AudioSource>(Obj("Music"));
            Add<TextTyperEnd>(Add<TextMeshProUGUI>(Obj("Ending")).gameObject,
                "fullText", "You got out.", "fullText2", " The eye still sees you.", "sounMute", music);
        }
    }
}
