// The console example: it does the engine's part for the scripts in src/. It builds the menu and
// level scenes out of placeholder objects and the real scripts, then reads commands from standard
// input, one a line, and prints what the scripts do and change (README.md lists the commands).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Game
{
    /// <summary>
    /// Length of one frame in seconds; "wait" runs Math.Round(seconds / Step) frames, so "wait 1"
    /// runs 50 frames and "wait 0.5" runs 25.
    /// </summary>
    const float Step = 0.02f;

    /// <summary>The build list: Application.LoadLevel(0) loads the menu.</summary>
    static readonly string[] Scenes = { "menu", "level" };

    readonly TextWriter output;
    /// <summary>
    /// Each pair is an object and the tagged collider that entered its trigger; "exit" removes one,
    /// Load clears them all, and every frame of Wait sends OnTriggerStay for each pair still held.
    /// </summary>
    readonly List<KeyValuePair<GameObject, Collider>> contacts = new List<KeyValuePair<GameObject, Collider>>();
    /// <summary>
    /// Objects of the scene being built: Named searches and extends this list, and Load hands it to
    /// Engine.Load once the scene is complete.
    /// </summary>
    List<GameObject> built;

    public Game(TextWriter output)
    {
        this.output = output;
        // Debug.Log and print from the scripts write to the same writer as the example's own
        // lines, so the output keeps the order of the calls.
        Engine.Log = output.WriteLine;
        // Engine is static, so every Game starts from empty preferences, time scale 1 and no
        // objects; until a "load" command Find returns null for every name.
        Engine.Reset();
    }

    public static void Main()
    {
        Game game = new Game(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null && game.Run(line))
        {
        }
    }

    public GameObject Find(string name)
    {
        return Engine.Objects.FirstOrDefault(o => o.name == name);
    }

    /// <summary>Runs one command line; false once a script has quit the game.</summary>
    public bool Run(string line)
    {
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return true;
        }
        // A command is matched on its verb and its argument count: "enter PlayerTruck Cargo"
        // becomes "enter 2", so a verb given the wrong number of words falls through to "unknown
        // command".
        string command = words[0] + " " + (words.Length - 1);
        GameObject target = words.Length == 3 ? Find(words[1]) : null;
        float seconds;
        KeyCode key;
        int number;
        // A value that parses as an integer is stored as int and anything else as string;
        // PlayerPrefs.GetInt reads 0 for a string, so "prefs key 3" and "prefs key three" differ.
        if (command == "prefs 2" && int.TryParse(words[2], out number))
        {
            PlayerPrefs.SetInt(words[1], number);
        }
        else if (command == "prefs 2")
        {
            PlayerPrefs.SetString(words[1], words[2]);
        }
        else if (command == "load 1" && Scenes.Contains(words[1]))
        {
            Load(words[1]);
        }
        else if (command == "wait 1" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            Wait(seconds);
        }
        else if (command == "key 1" && Enum.TryParse(words[1], out key))
        {
            Engine.Press(key);
        }
        else if (command == "show 0")
        {
            Show();
        }
        else if (words.Length == 3 && target == null && new[] { "enter", "exit", "hit", "call" }.Contains(words[0]))
        {
            output.WriteLine("no object " + words[1] + " in this scene");
        }
        else if (command == "enter 2")
        {
            // The other side is a fresh object named and tagged after the word; the contact is
            // recorded even when Touch delivers nothing, and each later stay or exit goes through
            // Touch again.
            Collider other = Collider(words[2]);
            contacts.Add(new KeyValuePair<GameObject, Collider>(target, other));
            Touch(target, "OnTriggerEnter", other);
        }
        else if (command == "exit 2")
        {
            // Contacts are matched on the other side's tag; when none matches, FirstOrDefault
            // gives a pair with null key and value, which is not in the list, so Remove returns
            // false.
            KeyValuePair<GameObject, Collider> contact = contacts.FirstOrDefault(c => c.Key == target && c.Value.gameObject.tag == words[2]);
            if (contacts.Remove(contact))
            {
                Touch(target, "OnTriggerExit", contact.Value);
            }
            else
            {
                output.WriteLine(words[1] + " is not touching " + words[2]);
            }
        }
        else if (command == "hit 2")
        {
            Touch(target, "OnCollisionEnter", new Collision { gameObject = Collider(words[2]).gameObject });
        }
        else if (command == "call 2")
        {
            // Unlike the trigger commands, call goes straight to Engine.Send, so it also reaches
            // an inactive object or one whose collider is off.
            if (!Engine.Send(target, words[2]))
            {
                output.WriteLine("no script of " + words[1] + " has " + words[2]);
            }
        }
        else
        {
            output.WriteLine("unknown command: " + line.Trim());
        }
        // Settle handles one request: Engine.Load clears it before calling Start, so if the Start
        // calls of the scene just loaded ask for another scene, that request waits for the next
        // Settle.
        Settle();
        if (Engine.QuitRequested)
        {
            output.WriteLine("Application.Quit");
        }
        return !Engine.QuitRequested;
    }

    void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Step) && !Engine.QuitRequested; i++)
        {
            Engine.Step(Step, () =>
            {
                foreach (KeyValuePair<GameObject, Collider> contact in contacts.ToList())
                {
                    Touch(contact.Key, "OnTriggerStay", contact.Value);
                }
            });
            // Settling inside the loop means that once a script loads a scene, the rest of the
            // wait runs in the new scene with an empty contact list.
            Settle();
        }
    }

    /// <summary>Loads the scene that a script asked for, once the step that asked has ended.</summary>
    void Settle()
    {
        if (Engine.LevelRequest.HasValue)
        {
            output.WriteLine("Application.LoadLevel(" + Engine.LevelRequest + ")");
            Load(Scenes[Engine.LevelRequest.Value]);
        }
    }

    /// <summary>Physics reaches an object only while it is active and its collider enabled.</summary>
    static void Touch(GameObject target, string message, object argument)
    {
        Collider collider = target.GetComponent<Collider>();
        if (target.activeSelf && (collider == null || collider.enabled))
        {
            Engine.Send(target, message, argument);
        }
    }

    static Collider Collider(string tag)
    {
        return new GameObject(tag) { tag = tag }.AddComponent<Collider>();
    }

    void Load(string scene)
    {
        // "loaded" is printed before Engine.Load, so any output from the new scene's Start calls
        // follows that line.
        contacts.Clear();
        built = new List<GameObject>();
        if (scene == "menu")
        {
            Menu();
        }
        else
        {
            Level();
        }
        output.WriteLine("loaded " + scene);
        Engine.Load(built);
    }

    void Menu()
    {
        // Every Button that Fill placed in the scene starts non-interactable and gets a child
        // named after it plus " lock", which is its first child for GetChild(0).
        Fill(Script<LevelHandlerLock>());
        foreach (Button button in built.Select(o => o.GetComponent<Button>()).Where(b => b != null).ToList())
        {
            button.interactable = false;
            Named(button.name + " lock").transform.SetParent(button.transform);
        }
        Fill(Script<QuitScript>());
        Script<CameraRotate>();
    }

    void Level()
    {
        GameObject truck = Named("PlayerTruck");
        truck.transform.position = new Vector3(20f, 10f, 40f);
        truck.AddComponent<RCCCarControllerV2>().SteerCheck = true;
        Named("PlayerTruckBody").AddComponent<Renderer>();
        Named("PlayerTruckTrailer").AddComponent<Renderer>();
        Named("ArrowIndicator").transform.position = new Vector3(20f, 14f, 40f);
        LevelsHandler level = Script<LevelsHandler>();
        level.transform.position = new Vector3(80f, 10f, 400f);
        level.rb = truck.AddComponent<Rigidbody>();
        level.SetLevelTime = new[] { 90, 100, 110, 120, 120, 130, 140, 150, 150, 160, 100, 110, 120, 130, 140, 150, 160, 170, 180, 200 };
        // SetLevelTime has to be assigned before this call, since Fill would put three textures in
        // any array field it finds null.
        Fill(level);
        // Fill gives Terrainn no terrainData, and Terrain.ToString reads it, so without this line
        // "show" would throw.
        level.Terrainn.terrainData = new TerrainData { name = "terrainData" };
        CargoController cargo = Script<CargoController>();
        cargo.gameObject.AddComponent<BoxCollider>();
        // Set before Fill, which otherwise would assign a new object named "Truck" to this field.
        cargo.Truck = truck;
        Fill(cargo);
        Named("BarrierPole").AddComponent<Animator>();
        Fill(Script<BarrierController>());
        LevelFailedScript failZone = Script<LevelFailedScript>();
        failZone.Truck = truck;
        Fill(failZone);
        Script<ArmyPickup>();
        HelicopterMove helicopter = Script<HelicopterMove>();
        helicopter.transform.position = new Vector3(0f, 40f, 0f);
        Named("Target").transform.position = new Vector3(0f, 40f, 10f);
        Fill(helicopter);
    }

    GameObject Named(string name)
    {
        // Objects are shared by name: fields of the same name in different scripts, or a script
        // whose type name is already taken, get the same object.
        GameObject gameObject = built.FirstOrDefault(o => o.name == name);
        if (gameObject == null)
        {
            gameObject = new GameObject(name);
            built.Add(gameObject);
        }
        return gameObject;
    }

    T Script<T>() where T : MonoBehaviour
    {
        return Named(typeof(T).Name).AddComponent<T>();
    }

    /// <summary>
    /// Fills each empty public field with the object named after it: a GameObject, a component on
    /// it, three blank textures for an array, or a blank asset.
    /// </summary>
    void Fill(MonoBehaviour script)
    {
        // GetFields lists public fields only; a value-type field never reads as null, so it is
        // skipped, as is any field already set.
        foreach (FieldInfo field in script.GetType().GetFields().Where(f => !f.IsStatic && f.GetValue(script) == null))
        {
            Type type = field.FieldType;
            object value;
            if (type == typeof(GameObject))
            {
                value = Named(field.Name);
            }
            else if (typeof(Component).IsAssignableFrom(type))
            {
                GameObject holder = Named(field.Name);
                // A component already on the named object, of that type or derived from it, is
                // reused, so scripts filled one after another share it.
                value = holder.GetComponent(type) ?? holder.AddComponent(type);
            }
            else if (type.IsArray)
            {
                value = Enumerable.Range(0, 3).Select(i => new Texture2D { name = field.Name + "[" + i + "]" }).ToArray();
            }
            else
            {
                UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
                asset.name = field.Name;
                value = asset;
            }
            field.SetValue(script, value);
        }
    }

    void Show()
    {
        foreach (GameObject gameObject in Engine.Objects)
        {
            IEnumerable<Component> shown = gameObject.GetComponents<Component>()
                .Where(c => c.ToString() != "" && c.ToString() != c.GetType().ToString());
            output.WriteLine(gameObject.name + (gameObject.activeSelf ? ": active" : ": inactive") + string.Concat(shown.Select(c => "; " + c)));
        }
        output.WriteLine("skybox: " + (RenderSettings.skybox == null ? "none" : RenderSettings.skybox.name));
        output.WriteLine("timeScale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        IEnumerable<FieldInfo> flags = typeof(LevelsHandler).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static)).Where(f => f.FieldType == typeof(bool));
        output.WriteLine("static:" + string.Concat(flags.Select(f => " " + f.DeclaringType.Name + "." + f.Name + "=" + f.GetValue(null))));
        output.WriteLine("prefs:" + string.Concat(Engine.Prefs.Select(p => " " + p.Key + "=" + p.Value)));
    }
}
