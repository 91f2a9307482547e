/*
 * Defines serializable pathway records and the collection that Model fills from JSON. The
 * collection getters index straight into its list, and DebugData logs the count, then each pathway
 * with its facts.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class PathwayCollection
{
    public List<PathwayData> Pathways;

    public PathwayCollection()
    {
        // Starting with an empty list lets Count and the DebugData loop work on a new instance.
        Pathways = new List<PathwayData>();
    }

    public PathwayData GetPathwayByIndex(int index)
    {
        // There is no bounds check, so an index outside 0 to Count minus 1 throws
        // ArgumentOutOfRangeException.
        return Pathways[index];
    }

    public List<FunFactData> GetPathwayKeyFactsByIndex(int index)
    {
        // Returns the stored list itself, so edits to it reach this pathway.
        return Pathways[index].KeyFacts;
    }

    public void DebugData()
    {
        UnityEngine.Debug.LogFormat("Pathways Loaded: {0}", Pathways.Count);
        for (int i = 0; i < Pathways.Count; i++)
        {
            Pathways[i].DebugData();
        }
    }
}

[Serializable]
public class PathwayData
{
    public PATHWAYS ID;
    public string Name;
    public string Description;
    public string PanoramaName;
    public List<FunFactData> KeyFacts;

    public PathwayData()
    {
        // The placeholder values mark a record built without data; the ID defaults to
        // Environmental.
        ID = PATHWAYS.Environmental;
        Name = "Name";
        Description = "Description";
        PanoramaName = "Panorama Name";
        KeyFacts = new List<FunFactData>();
    }

    public PathwayData(PATHWAYS id, string name, string description, string panoramaName, List<FunFactData> keyFacts)
    {
        ID = id;
        Name = name;
        Description = description;
        PanoramaName = panoramaName;
        // Keeps the caller's list reference rather than copying it.
        KeyFacts = keyFacts;
    }

    public void DebugData()
    {
        UnityEngine.Debug.Log("Pathwa Data");
        UnityEngine.Debug.LogFormat("ID: {0}", ID);
        UnityEngine.Debug.LogFormat("Name: {0}", Name);
        UnityEngine.Debug.LogFormat("Description: {0}", Description);
        UnityEngine.Debug.LogFormat("Panorama Name: {0}", PanoramaName);
        UnityEngine.Debug.LogFormat("Key Facts: {0}", KeyFacts.Count);
        for (int i = 0; i < KeyFacts.Count; i++)
        {
            KeyFacts[i].DebugData();
        }
    }

}
