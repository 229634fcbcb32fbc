// The start: does Unity's part for this game and no more. It builds each scene's named objects (blank: no
// art), runs frames, and delivers a player's touches typed on standard input, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Example
{
    /// <summary>
    /// The first argument names the scene, Scene5 when none is given. Nothing steps between
    /// commands, so time moves only on wait, tap, drag and rub; send, add and show act at the
    /// current frame.
    /// </summary>
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "Scene5");
        for (string line; (line = Console.ReadLine()) != null;) Command(line);
    }

    /// <summary>Loads the scene through the engine, as the game's own LoadLevel calls do.</summary>
    public static void Start(string scene)
    {
        // Invariant culture makes float.Parse in commands and the F2 formats in Show use a dot on
        // any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The loader is set before LoadLevel, which only records the level name.
        Engine.SceneLoader = Scenes.Build;
        Application.LoadLevel(scene);
        // This step runs Engine.Load at its end, which clears the world and calls Scenes.Build, so
        // the new scene's Start methods run on the next step that a command causes.
        Engine.Step();
    }

    public static void Command(string line)
    {
        // Text after # is a comment, and runs of spaces count as one, so "tap  bin # note" gives
        // the words tap and bin.
        string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        Engine.Out.WriteLine("> " + string.Join(" ", words));
        GameObject named = words.Length > 1 ? GameObject.Find(words[1]) : null;
        GameObject target = words.Length > 2 ? GameObject.Find(words[2]) : null;
        // wait and add come before the null check because wait takes no object and add creates one
        // when the name is not found. Every other verb needs a found NAME. An unknown verb, or
        // drag or rub without a found TARGET, ends in Command("?"), which echoes "> ?" and prints
        // the usage, since nothing is named "?". rub without SECONDS rubs for 6.
        if (words[0] == "wait" && words.Length > 1) Engine.Run(float.Parse(words[1]));
        else if (words[0] == "add" && words.Length > 2) Add(named ?? new GameObject(words[1]), words[2]);
        else if (named == null) Engine.Out.WriteLine("usage: tap NAME | drag NAME TARGET | rub NAME TARGET [SECONDS] | wait SECONDS | send NAME METHOD | add NAME COMPONENT | show NAME (NAME must be in the scene)");
        else if (words[0] == "tap") Touch(named.transform.position, named.transform.position, 0);
        else if (words[0] == "drag" && target != null) Touch(named.transform.position, target.transform.position, 0);
        else if (words[0] == "rub" && target != null) Touch(named.transform.position, target.transform.position, words.Length > 3 ? float.Parse(words[3]) : 6);
        else if (words[0] == "send" && words.Length > 2) named.SendMessage(words[2]);
        else if (words[0] == "show") Show(named);
        else Command("?");
    }

    /// <summary>Presses at from, moves onto to in steps, then keeps moving a little there for the seconds given, and releases.</summary>
    static void Touch(Vector3 from, Vector3 to, float seconds)
    {
        // Twenty-six frames from from to to, both ends included. The first is a press because the
        // pointer is newly down, and the rest are drags: from (0,0) to (5,0) moves 0.2 a frame.
        for (int i = 0; i <= 25; i++) Hold(from + (to - from) * (i / 25f));
        // Rubbing for s seconds takes s / 0.02 frames, so the default 6 gives 300. The pointer
        // jitters 0.05 either side of to in x so that the carried object keeps moving, which
        // Draggable's lather needs. Zero seconds skips this loop.
        for (int i = 0; i < seconds / Time.deltaTime; i++) Hold(to + new Vector3(i % 2 == 0 ? 0.05f : -0.05f, 0));
        // Releases where the pointer is; the step that follows sends OnMouseUp to the pressed
        // object.
        Engine.SetPointer(Input.mousePosition, false);
        Engine.Step();
    }

    /// <summary>
    /// One frame with the pointer down at position; the first such frame after a release is a
    /// press, and later ones are drags.
    /// </summary>
    static void Hold(Vector3 position)
    {
        Engine.SetPointer(position, true);
        Engine.Step();
    }

    static void Add(GameObject go, string component)
    {
        // Tries the name as given, then with the UnityEngine prefix, so a bare engine name such as
        // BoxCollider also resolves.
        Type type = typeof(Engine).Assembly.GetType(component) ?? typeof(Engine).Assembly.GetType("UnityEngine." + component);
        // Only a Component subclass with a parameterless constructor is accepted, because
        // AddComponent builds the instance with Activator.CreateInstance.
        if (type != null && type.IsSubclassOf(typeof(Component)) && type.GetConstructor(Type.EmptyTypes) != null) go.AddComponent(type);
        else Engine.Out.WriteLine("no component " + component + " that can be added");
    }

    /// <summary>
    /// Prints one line: world position, z rotation and local scale, then sprite, button and
    /// collider details when present. It ends with the names of all components after the first,
    /// which is the Transform that every GameObject is created with.
    /// </summary>
    static void Show(GameObject go)
    {
        Transform t = go.transform;
        string text = $"{go.name} pos ({t.position.x:F2}, {t.position.y:F2}, {t.position.z:F2}) rot {t.localRotation.eulerAngles.z:F2} scale ({t.localScale.x:F2}, {t.localScale.y:F2})";
        tk2dSprite sprite = go.GetComponent<tk2dSprite>();
        if (sprite) text += $" alpha {sprite.color.a:F2} sprite {sprite.CurrentSpriteName} order {sprite.SortingOrder}";
        tk2dButton button = go.GetComponent<tk2dButton>();
        if (button) text += " button " + (button.enabled ? "on" : "off");
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box) text += " collider " + (box.enabled ? "on" : "off");
        Engine.Out.WriteLine(text + " " + string.Join(" ", go.GetComponents<Component>().Skip(1).Select(c => c.GetType().Name)));
    }
}

/// <summary>
/// Builds each scene as Unity would load it: every object that its scripts find, with the components, tags,
/// children, buttons and colliders that they use. Only what must touch does; z orders what a press picks.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Maps each loadable scene to the level script added to its root object, which is named after
    /// the scene; Draggable reaches its level with GameObject.Find of that name.
    /// </summary>
    static readonly Dictionary<string, Type> Controllers = new Dictionary<string, Type>
    {
        ["Scene5"] = typeof(SceneController),
        ["Scene2"] = typeof(PlateSoapLevel),
        ["Scene3"] = typeof(ClothLevel),
        ["Scene4"] = typeof(DoorLevel),
        ["FinalSceneNarration"] = typeof(FinalSceneNarration),
        ["FinalSceneOutro"] = typeof(FinalSceneOutro),
        ["FinalSceneSetup"] = typeof(FinalSceneSetup),
        ["FinalSceneTransition"] = typeof(FinalSceneTransition),
    };
    /// <summary>
    /// The current scene's root, set by Build before anything else is made, so that Button can aim
    /// each button at it.
    /// </summary>
    static GameObject controller;

    /// <summary>A name that no scene has gives an empty scene.</summary>
    public static void Build(string scene)
    {
        if (!Controllers.TryGetValue(scene, out Type type)) return;
        controller = new GameObject(scene);
        // Every scene gets fourteen random sounds, two task sounds, two particle systems and a
        // next button aimed at the root.
        for (int i = 1; i <= 14; i++) Sound("random" + i);
        Sound("task4");
        Sound("task5");
        Particles("subpar1");
        Particles("subpar2");
        Button("next", 10, 0, "next");
        if (scene == "Scene5") Scene5();
        if (scene == "Scene2") Scene2();
        if (scene == "Scene3") Scene3();
        if (scene == "Scene4") Scene4();
        // The level script is added after the scene's objects; its Start runs on the next step,
        // when the whole scene exists.
        controller.AddComponent(type);
    }

    static void Scene5()
    {
        // bin is a trigger, so any box overlapping it makes a trigger pair and reaches its
        // CollisionScript.
        Box("bin", 0, 0, true).AddComponent<CollisionScript>();
        for (int i = 1; i <= 8; i++)
        {
            // Two rows of eight, 1.1 apart from x = -7.9 to -0.2: uten at y 3.5 and item at 4.7,
            // all tagged items.
            Box("uten" + i, 1.1f * i - 9, 3.5f).tag = "items";
            Box("item" + i, 1.1f * i - 9, 4.7f).tag = "items";
        }
        Button("chair1", -6, -3, "chair");
        // charstraight1 starts fully transparent over the chair button.
        Sprite("charstraight1", -6, -3, 0);
        Sprite("ar1", -6, -2);
        Sprite("ar2", 0, 1);
        // The tools below take local positions on the grid, so c1 starts at world (8.11, 1.72).
        Transform grid = new GameObject("grid").transform;
        grid.position = new Vector3(8, 0);
        Tool("c1", 0.11f, 1.718876f, grid);
        Tool("c2", -0.0814352f, -1.870435f, grid);
        Tool("c3", 0.2787089f, 0.9950559f, grid);
        // Local z -1 puts c1 nearer than c2 and c3, so a press over more than one of them picks
        // c1, since the smallest z wins.
        GameObject.Find("c1").transform.localPosition += new Vector3(0, 0, -1);
        Dirt("dust1", -3, 2, "dust", "d1");
        Dirt("dust2", -3, 0.5f, "dust", "d2");
        Dirt("net1", -1, -1, "net", "d3");
        Dirt("net2", 1, -1, "net", "d4");
        Box("floor", -3, -3.5f).tag = "floor";
        Sprite("d5", -3, -2.5f);
        Sprite("watersplash", -2.5f, -3.5f);
        Sprite("ketchupsplash", -3.5f, -3.5f);
        Sprite("dust5 (1)", -3, -3.8f);
        Sound("scalesound");
        Particles("ShineP");
        Particles("fixpar1");
    }

    static void Scene2()
    {
        Button("tap", 0.5f, 2, "tap");
        Sprite("dr1", 0.5f, 2.8f);
        Box("bottle", -6, 2);
        // The sponge is a trigger, so it meets the bottle and the sink, which are not.
        Box("spanch", -2.135948f, -2.225266f, true);
        Sprite("paste", -2.1f, -1.6f).transform.localScale = new Vector3(0, 0, 1);
        // The sink's foam starts transparent; Draggable raises its alpha as the sponge scrubs.
        Box("platesoap", 0.2721701f, -1.996735f, true).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        Box("rack", 4.5f, -2, true);
        // Eight plates from x -6.9 to 0.8, each with its dirt sprite as a child at its centre.
        for (int i = 1; i <= 8; i++) Sprite("dirt" + i, 0, 0, 1, Box("plate" + i, 1.1f * i - 8, 3.5f).transform);
        Particles("waterpar");
        Particles("soappar");
        Particles("bubblepar");
        Sound("watersound");
    }

    static void Scene3()
    {
        // table, shelf and cloth are triggers so that dragged plates, which are not, meet them.
        Box("table", 0, -2, true);
        Box("shelf", 5, 3, true);
        Box("cloth", 4.02002f, -2.191978f, true);
        for (int i = 1; i <= 8; i++)
        {
            Box("plate" + i, 1.1f * i - 8, 3.5f);
            // The pl row sits below the plate row; Draggable tells the two apart by name prefix.
            Box("pl" + i, 1.1f * i - 8, 1.5f);
        }
        Sprite("nothing", 0, -1, 0);
        Particles("waterdroppar");
    }

    static void Scene4()
    {
        Box("cupboard", -1, -2.5f, true);
        for (int i = 1; i <= 2; i++)
        {
            Button("door" + i, 2 * i - 4, 0.5f, "door" + i);
            // Each door's collection gets the four frame names, and then the door starts on frame
            // i - 1.
            tk2dSprite door = GameObject.Find("door" + i).GetComponent<tk2dSprite>();
            door.Collection.spriteNames.AddRange(new[] { "door1", "door2", "open1", "open2" });
            door.SetSprite(i - 1);
            Sprite("d" + i, 2 * i - 4, 1.5f);
        }
        // Ten plates from x -6.9 to 3.0.
        for (int i = 1; i <= 10; i++) Box("plate" + i, 1.1f * i - 8, 3.5f);
        Button("home", -3.5f, -6, "home");
        Button("retry", 3.5f, -6, "retry");
        Button("rateus", -0.3f, -6, "rateus");
        // At scale 0 a collider has zero size, so no press can reach these buttons until they are
        // scaled up.
        foreach (string button in new[] { "home", "retry", "rateus" }) GameObject.Find(button).transform.localScale = new Vector3(0, 0, 1);
        Path("path1", new Vector3(-3.5f, -3), new Vector3(-3.5f, -1));
        Path("path2", new Vector3(3.5f, -3), new Vector3(3.5f, -1));
        Sprite("bucketfront", 0, -4);
    }

    /// <summary>
    /// The parent is set before localPosition, so x and y are relative to the parent; alpha 0 gives
    /// a hidden sprite.
    /// </summary>
    static tk2dSprite Sprite(string name, float x, float y, float alpha = 1, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y);
        tk2dSprite sprite = go.AddComponent<tk2dSprite>();
        sprite.color = new Color(1, 1, 1, alpha);
        return sprite;
    }

    /// <summary>
    /// A non-trigger box makes trigger pairs only with a trigger box; any box can be pressed.
    /// </summary>
    static GameObject Box(string name, float x, float y, bool trigger = false)
    {
        GameObject go = Sprite(name, x, y).gameObject;
        go.AddComponent<BoxCollider>().isTrigger = trigger;
        return go;
    }

    /// <summary>
    /// A button is also a box, so it can be pressed; its message name goes to the scene's root.
    /// </summary>
    static void Button(string name, float x, float y, string message)
    {
        tk2dButton button = Box(name, x, y).AddComponent<tk2dButton>();
        button.targetObject = controller;
        button.messageName = message;
    }

    /// <summary>A cleaning tool on the grid: hidden at scale 0 until the grid brings it.</summary>
    static void Tool(string name, float x, float y, Transform grid)
    {
        GameObject tool = Sprite(name, x, y, 1, grid).gameObject;
        // At scale 0 its collider has no size, so a press never picks it until the grid scales it
        // up.
        tool.transform.localScale = new Vector3(0, 0, 1);
        tool.AddComponent<BoxCollider>();
        tool.AddComponent<CollisionScript>();
    }

    /// <summary>Dirt with its hint sprite as its first child.</summary>
    static void Dirt(string name, float x, float y, string tag, string hint)
    {
        GameObject dirt = Box(name, x, y);
        dirt.tag = tag;
        Sprite(hint, 0, 0.8f, 1, dirt.transform);
    }

    static void Path(string name, params Vector3[] nodes)
    {
        iTweenPath path = new GameObject(name).AddComponent<iTweenPath>();
        path.pathName = name;
        path.nodes.AddRange(nodes);
    }

    static void Sound(string name) => new GameObject(name).AddComponent<AudioSource>();

    static void Particles(string name) => new GameObject(name).AddComponent<ParticleSystem>();
}
