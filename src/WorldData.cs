/*
 * Defines serializable world records and the collection that Model loads from JSON. Model reads a
 * description by casting the selected WORLDS value to an index.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class WorldCollection
{
    public List<WorldData> Worlds;

    public WorldCollection()
    {
        // Starting with an empty list lets Count and the DebugData loop work on a new instance.
        Worlds = new List<WorldData>();
    }

    public WorldData GetWorldByIndex(int index)
    {
        return Worlds[index];
    }

    public string GetWorldDescriptionByIndex(int index)
    {
        // There is no bounds check, so an index outside 0 to Count minus 1 throws
        // ArgumentOutOfRangeException.
        return Worlds[index].Description;
    }

    public void DebugData()
    {
        UnityEngine.Debug.LogFormat("Worlds Loaded: {0}", Worlds.Count);
        for (int i = 0; i < Worlds.Count; i++)
        {
            Worlds[i].DebugData();
        }
    }
}

[Serializable]
public class WorldData
{
    /// <summary>
    /// The ID is stored but not used for lookups; the getters go by list position only.
    /// </summary>
    public int ID;
    public string Name;
    public string Description;

    public WorldData()
    {
        ID = 0;
        Name = "Name";
        Description = "Description";
    }

    public WorldData(int id, string name, string description)
    {
        ID = id;
        Name = name;
        Description = description;
    }

    public void DebugData()
    {
        UnityEngine.Debug.Log("World Data");
        UnityEngine.Debug.LogFormat("ID: {0}", ID);
        UnityEngine.Debug.LogFormat("Name: {0}", Name);
        UnityEngine.Debug.LogFormat("Description: {0}", Description);
    }
}
