/*
 * Defines serializable project records, each with an int ID, a name, a description and facts, and
 * a collection that looks them up by list position. DebugData walks the whole structure, from the
 * collection down to each project and its facts.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ProjectCollection
{
    public List<ProjectData> Projects;

    public ProjectCollection()
    {
        // Starting with an empty list lets Count and the DebugData loop work on a new instance.
        Projects = new List<ProjectData>();
    }

    public ProjectData GetProjectByIndex(int index)
    {
        // There is no bounds check, so an index outside 0 to Count minus 1 throws
        // ArgumentOutOfRangeException.
        return Projects[index];
    }

    public List<FunFactData> GetProjectKeyFactsByIndex(int index)
    {
        // Returns the stored list itself, not a copy.
        return Projects[index].KeyFacts;
    }

    public void DebugData()
    {
        UnityEngine.Debug.LogFormat("Projects Loaded: {0}", Projects.Count);
        for (int i = 0; i < Projects.Count; i++)
        {
            Projects[i].DebugData();
        }
    }
}

[Serializable]
public class ProjectData
{
    /// <summary>
    /// Unlike PathwayData, the ID here is a plain int and not an enum value.
    /// </summary>
    public int ID;
    public string Name;
    public string Description;
    public List<FunFactData> KeyFacts;

    public ProjectData()
    {
        ID = 0;
        Name = "Name";
        Description = "Description";
        KeyFacts = new List<FunFactData>();
    }

    public ProjectData(int id, string name, string description, List<FunFactData> keyFacts)
    {
        ID = id;
        Name = name;
        Description = description;
        // Keeps the caller's list reference rather than copying it.
        KeyFacts = keyFacts;
    }

    public void DebugData()
    {
        UnityEngine.Debug.Log("Project Data");
        UnityEngine.Debug.LogFormat("ID: {0}", ID);
        UnityEngine.Debug.LogFormat("Name: {0}", Name);
        UnityEngine.Debug.LogFormat("Description: {0}", Description);
        UnityEngine.Debug.LogFormat("Key Facts: {0}", KeyFacts.Count);
        for (int i = 0; i < KeyFacts.Count; i++)
        {
            KeyFacts[i].DebugData();
        }
    }

}
