using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PartTests
{
    /// <summary>
    /// Clears the static engine state the previous test left.
    /// </summary>
    public PartTests()
    {
        Engine.Reset();
    }

    /// <summary>
    /// Compares by distance, so tolerance is a radius around expected, not a per-axis bound.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float tolerance)
    {
        Assert.True((expected - actual).magnitude <= tolerance, $"expected {expected}, was {actual}");
    }

    [Fact]
    public void ModelGivesTheSelectedEntriesOfTheShippedData()
    {
        var model = new Model();
        model.InitData();
        model.SelectedWorld = WORLDS.Property;
        model.SelectedPathway = PATHWAYS.Drone;

        Assert.Equal("Homes, offices and the streets between them.", model.GetSelectedWorldDescription());
        Assert.Equal("The world seen from above.", model.GetSelectedPathwayData().Description);
        Assert.Equal("Aerial", model.GetSelectedPathwayPanoramaName());
        Assert.Equal(new[] { "A drone surveys a site in minutes.", "Aerial maps show how the roads join up." },
            model.GetSelectedPathwayFunFacts().Select(fact => fact.Fact));
    }

    [Fact]
    public void TrainWheelsFollowThePathAndStartOverPastDuration()
    {
        var points = new[] { new Vector3(0, 0, 0), new Vector3(4, 0, 0), new Vector3(8, 0, 0), new Vector3(8, 0, 4), new Vector3(4, 0, 4), new Vector3(0, 0, 4) };
        var track = new GameObject("Track");
        foreach (var point in points)
        {
            Host.Child(track, "Point", point);
        }
        var train = new GameObject("Train").AddComponent<TrainFollowPath>();
        train.Path = track.transform;
        train.Duration = 4;
        train._body = Host.Child(train.gameObject, "Body").transform;
        train._frontWheel = Host.Child(train.gameObject, "Front wheel").transform;
        train._backWheel = Host.Child(train.gameObject, "Back wheel").transform;

        // After one step the front wheel sits on the second point and the back wheel on the first;
        // the body is expected midway between them, one unit higher.
        Engine.Run(Engine.Step);
        Near(points[1], train._frontWheel.position, 0.15f);
        Near(points[0], train._backWheel.position, 0.15f);
        Near(new Vector3(2, 1, 0), train._body.position, 0.15f);

        // The front wheel's closed path is 16 units long, run in 4 seconds.
        Engine.Run(1);
        // At 16 units in 4 seconds, one second carries the front wheel 4 units, from (4, 0, 0) to
        // (8, 0, 0).
        Near(points[2], train._frontWheel.position, 0.2f);

        // Four more seconds is exactly one Duration, so a wheel that starts over each lap ends
        // where it was.
        Engine.Run(4);
        Near(points[2], train._frontWheel.position, 0.3f);
    }

    [Fact]
    public void RoadCarSpawnerClonesACarAtStartThenEveryOneToTwoSeconds()
    {
        var road = new GameObject("Road");
        var path = road.AddComponent<SWS.PathManager>();
        path.waypoints = new[] { Host.Child(road, "Start", new Vector3(5, 0, 1)).transform, Host.Child(road, "End", new Vector3(50, 0, 1)).transform };
        var prefabs = new List<GameObject> { new GameObject("Car"), new GameObject("Van") };
        foreach (var prefab in prefabs)
        {
            prefab.AddComponent<SWS.splineMove>();
            // Inactive, so that FindObjectsOfType below counts only the clones.
            prefab.SetActive(false);
        }
        var spawner = road.AddComponent<RoadCarSpawner>();
        Host.Serialize(spawner, "_thisPath", path);
        Host.Serialize(spawner, "_spawnObjects", prefabs);
        Host.Serialize(spawner, "spawnTimeRange", new Vector2(1, 2));

        Engine.Run(Engine.Step);
        var car = Assert.Single(Object.FindObjectsOfType<SWS.splineMove>());
        Near(new Vector3(5, 0, 1), car.transform.position, 0);
        Assert.Same(path, car.pathContainer);
        Assert.Equal(0.65f, car.sizeToAdd);

        // With a gap of 1 to 2 seconds, ten more seconds add between 10 / 2 = 5 and 10 / 1 = 10
        // cars to the first one, hence 6 to 11.
        Engine.Run(10);
        Assert.InRange(Object.FindObjectsOfType<SWS.splineMove>().Length, 6, 11);
    }

    [Fact]
    public void UIWindowCenteredZeroesItsOffsetsOnAwake()
    {
        var window = new GameObject("Window");
        // Inactive while the offsets and component are set, so Awake runs only at SetActive(true)
        // and sees these offsets.
        window.SetActive(false);
        var rect = window.AddComponent<RectTransform>();
        rect.offsetMin = new Vector2(-20, -10);
        rect.offsetMax = new Vector2(20, 10);
        window.AddComponent<UIWindowCentered>();
        window.SetActive(true);

        Assert.Equal((0f, 0f, 0f, 0f), (rect.offsetMin.x, rect.offsetMin.y, rect.offsetMax.x, rect.offsetMax.y));
    }
}
