using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using strange.extensions.command.impl;
using strange.extensions.context.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part: makes the main scene, lays out the "UI" scene and the world scenes as they
/// load, clears them as they unload, and records what the UI receives. The example and the tests
/// share it.
/// </summary>
public static class Host
{
    /// <summary>
    /// Each signal the UI received, with its argument, and each scene load and unload.
    /// </summary>
    public static readonly List<string> received = new List<string>();
    public static Action<string> print = line => { };
    public static MVCSContext ui;

    static readonly Dictionary<string, GameObject> scenes = new Dictionary<string, GameObject>();

    /// <summary>
    /// A fresh start of the program: the main scene's WorldRoot, whose Awake starts it all.
    /// </summary>
    public static WorldRoot Start()
    {
        Engine.Reset();
        received.Clear();
        scenes.Clear();
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Record("scene loaded: " + scene.name);
            scenes[scene.name] = scene.name == "UI" ? LayoutUI() : LayoutWorld(scene.name);
        };
        SceneManager.sceneUnloaded += scene =>
        {
            Record("scene unloaded: " + scene.name);
            var root = scenes[scene.name];
            foreach (var car in UnityEngine.Object.FindObjectsOfType<SWS.splineMove>().Where(car => car.pathContainer.transform.parent == root.transform))
            {
                UnityEngine.Object.Destroy(car.gameObject);
            }
            UnityEngine.Object.Destroy(root);
            scenes.Remove(scene.name);
        };
        return new GameObject("WorldRoot").AddComponent<WorldRoot>();
    }

    public static T Signal<T>() => ui.injectionBinder.GetInstance<T>();

    /// <summary>
    /// Clicks the Button of that world's tile.
    /// </summary>
    public static void ClickWorld(WORLDS world)
    {
        UnityEngine.Object.FindObjectsOfType<TapWorldView>().First(tile => tile._worldID == world)._buttonWorld.onClick.Invoke();
    }

    /// <summary>
    /// The train of the world that is loaded, if any.
    /// </summary>
    public static TrainFollowPath Train => UnityEngine.Object.FindObjectsOfType<TrainFollowPath>().FirstOrDefault();

    public static int Cars => UnityEngine.Object.FindObjectsOfType<SWS.splineMove>().Length;

    /// <summary>
    /// Sets a private [SerializeField] field, as Unity's scene loader does.
    /// </summary>
    public static void Serialize(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    public static GameObject Child(GameObject parent, string name, Vector3 position = default)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        child.transform.position = position;
        return child;
    }

    static void Record(string line)
    {
        received.Add(line);
        print(line);
    }

    /// <summary>
    /// UIRoot, a tile for each world and a centered window. The UI's own listeners are not in
    /// the scripts: each signal that a command dispatches is recorded instead.
    /// </summary>
    static GameObject LayoutUI()
    {
        var root = new GameObject("UIRoot");
        ui = (MVCSContext)root.AddComponent<UIRoot>().context;
        var signals = typeof(Command).Assembly.GetTypes().Where(type => type.IsSubclassOf(typeof(Command)))
            .SelectMany(type => type.GetProperties()).Select(property => property.PropertyType)
            .Where(type => type.IsSubclassOf(typeof(BaseSignal))).Distinct();
        foreach (var type in signals)
        {
            ((BaseSignal)ui.injectionBinder.GetInstance(type)).AddListener((signal, args) =>
                Record(signal.GetType().Name + string.Concat(args.Select(arg => " " + Describe(arg)))));
        }
        for (var world = WORLDS.Rural; world < WORLDS.NumberOfItems; world++)
        {
            var tile = Child(root, world + " tile");
            tile.SetActive(false);
            var view = tile.AddComponent<TapWorldView>();
            view._buttonWorld = tile.AddComponent<Button>();
            view._worldID = world;
            tile.SetActive(true);
        }
        var window = new GameObject("Window");
        var rect = window.AddComponent<RectTransform>();
        rect.SetParent(root.transform);
        rect.offsetMin = new Vector2(-20, -20);
        rect.offsetMax = new Vector2(20, 20);
        window.AddComponent<UIWindowCentered>();
        return root;
    }

    static string Describe(object arg) => arg switch
    {
        PathwayData pathway => pathway.Name,
        FunFactData fact => fact.Fact,
        UnityEngine.Object named => named.name,
        null => "none",
        _ => arg.ToString(),
    };

    /// <summary>
    /// A train on a looped track and a road that spawns cars.
    /// </summary>
    static GameObject LayoutWorld(string name)
    {
        var root = new GameObject(name);
        var track = Child(root, "Track");
        var corners = new[] { (0, 0), (10, 0), (20, 0), (20, 10), (20, 20), (10, 20), (0, 20), (0, 10) };
        foreach (var (x, z) in corners)
        {
            Child(track, "Point", new Vector3(x, 0, z));
        }
        var train = Child(root, "Train").AddComponent<TrainFollowPath>();
        train.Path = track.transform;
        train.Duration = 20;
        train._body = Child(train.gameObject, "Body").transform;
        train._frontWheel = Child(train.gameObject, "Front wheel").transform;
        train._backWheel = Child(train.gameObject, "Back wheel").transform;

        var road = Child(root, "Road");
        var path = road.AddComponent<SWS.PathManager>();
        path.waypoints = new[] { Child(road, "Start", new Vector3(-50, 0, 5)).transform, Child(road, "End", new Vector3(50, 0, 5)).transform };
        var car = Child(root, "Car");
        car.SetActive(false);
        car.AddComponent<SWS.splineMove>();
        var spawner = road.AddComponent<RoadCarSpawner>();
        Serialize(spawner, "_thisPath", path);
        Serialize(spawner, "_spawnObjects", new List<GameObject> { car });
        Serialize(spawner, "spawnTimeRange", new Vector2(2, 4));
        return root;
    }
}
