/*
 * Spawns vehicles along a path. On Start it places one randomly chosen prefab at the path's first
 * waypoint, then a coroutine keeps spawning more after random delays. Each clone's splineMove gets
 * the path, a size offset and a random direction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoadCarSpawner : MonoBehaviour
{
    [SerializeField]
    SWS.PathManager _thisPath;
    [SerializeField]
    List<GameObject> _spawnObjects;
    [SerializeField]
    Vector2 spawnTimeRange;

    /// <summary>
    /// The prefab count, the exclusive upper bound of the int random range.
    /// </summary>
    int numberOfPrefabs;

    void Start()
    {
        // The count is read once here and must be set before the first spawn, since the random
        // index comes from it. Changes to the list after Start don't change this range.
        numberOfPrefabs = _spawnObjects.Count;

        InstantiatePrefab();

        StartCoroutine(SpawnCars());
    }

    IEnumerator SpawnCars()
    {
        while (_spawnObjects.Count >= 1)
        {
            // The float range includes both ends, so a spawnTimeRange of (2, 5) waits between 2
            // and 5 seconds.
            yield return new WaitForSeconds(Random.Range(spawnTimeRange.x, spawnTimeRange.y));
            InstantiatePrefab();

        }
    }

    void InstantiatePrefab()
    {
        // The int range excludes its top, so this gives 0 to Count minus 1.
        int spawnID = Random.Range(0, numberOfPrefabs);
        GameObject clone = _spawnObjects[spawnID];
         
        GameObject newVehicle = Instantiate(clone, _thisPath.GetWaypoint(0).position, _thisPath.GetWaypoint(0).rotation);

        // The clone stays inactive while its splineMove fields are set, and is reactivated once
        // they hold the new path.
        newVehicle.SetActive(false);

        SWS.splineMove vehicleMove = newVehicle.GetComponent<SWS.splineMove>();
        vehicleMove.pathContainer = _thisPath;
        vehicleMove.sizeToAdd = 0.65f;

        // Random.value lies between 0 and 1, so about half of the vehicles run the path in
        // reverse.
        vehicleMove.reverse = Random.value < 0.5;

        newVehicle.SetActive(true);
    }

    void FadeInObject(GameObject obj)
    {

    }

    void FadeOutDestroy(GameObject obj)
    {

    }
}
