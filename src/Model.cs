/*
 * Keeps the current world, asset-bundle world and pathway selections plus an AR flag, and loads
 * the world and pathway lists from JSON text assets. InitData must run before any getter or
 * DebugData, because the collections stay null until it does. Every getter casts the selected enum
 * to an int and uses it directly as a list index. This means the entry order in each JSON file
 * must match the order of its enum.
 */
using UnityEngine;
using System.Collections.Generic;

// The Model holds all active state in your application. It defines the
// rules of application behavior as well as maintaining client-server
// state synchronization.
//
// Commands and Mediators have full access to the Model and can safely
// cross-reference between different model objects. This should be your
// base for complex logic arbitration.
public class Model : IModel
{
    WORLDS _selectedWorld;
    AB_WORLDS _currentABWorld;
    PATHWAYS _selectedPathway;
    bool _isAREnabled;
    
    const string WORLDS_FILE_NAME = "Worlds";
    const string PATHWAYS_FILE_NAME = "Pathways";

    public WORLDS SelectedWorld
    {
        get { return _selectedWorld; }
        set { _selectedWorld = value; }
    }

    public AB_WORLDS CurrentABWorld
    {
        get { return _currentABWorld; }
        set { _currentABWorld = value; }
    }

    public PATHWAYS SelectedPathway
    {
        get { return _selectedPathway; }
        set { _selectedPathway = value; }
    }

    public bool IsAREnabled
    {
        get { return _isAREnabled; }
        set { _isAREnabled = value; }
    }

    public WorldCollection Worlds;
    public ProjectCollection Projects;
    public PathwayCollection Pathways;

    public Model()
    {
        
    }

    public void InitData()
    {
        // Each selection starts at its enum's NumberOfItems member rather than at a listed entry,
        // until a setter assigns one.
        _selectedWorld = WORLDS.NumberOfItems;
        _currentABWorld = AB_WORLDS.NumberOfItems;
        _selectedPathway = PATHWAYS.NumberOfItems;

        Worlds = LoadWorldCollection(WORLDS_FILE_NAME);

        Pathways = LoadPathwayCollection(PATHWAYS_FILE_NAME);

        _isAREnabled = false;
    }

    public void DebugData()
    {
        Debug.Log("Debugging Data from Model <IModel>");
        Debug.LogFormat("Selected World: {0}", _selectedWorld.ToString());
        Debug.LogFormat("Selected Pathway: {0}", _selectedPathway.ToString());
        Worlds.DebugData();
        Pathways.DebugData();
    }

    public string GetSelectedWorldDescription()
    {
        // For example, a world whose enum value is 2 reads Worlds[2], so the description comes
        // from the third JSON entry.
        int id = (int)_selectedWorld;
        string desc = Worlds.GetWorldDescriptionByIndex(id);
        return desc;
    }

    public PathwayData GetSelectedPathwayData()
    {
        int id = (int)_selectedPathway;
        PathwayData data = Pathways.GetPathwayByIndex(id);
        return data;
    }

    public string GetSelectedPathwayPanoramaName()
    {
        // This uses the same lookup as GetSelectedPathwayData and keeps only the panorama name.
        int id = (int)_selectedPathway;
        PathwayData data = Pathways.GetPathwayByIndex(id);
        return data.PanoramaName;
    }

    public List<FunFactData> GetSelectedPathwayFunFacts()
    {
        int id = (int)_selectedPathway;
        // Returns the pathway's own list rather than a copy, so a caller that changes it changes
        // the model's data.
        return Pathways.GetPathwayKeyFactsByIndex(id);
    }

    #region Private Methods

    WorldCollection LoadWorldCollection(string fileName)
    {
        // Resources.Load returns null when no asset has this name, and reading .text then throws;
        // the JSON needs a top-level Worlds array to fill the collection.
        TextAsset textAsset = Resources.Load<TextAsset>(fileName);
        WorldCollection worlds = JsonUtility.FromJson<WorldCollection>(textAsset.text);
        return worlds;
    }

    PathwayCollection LoadPathwayCollection(string fileName)
    {
        // The same load path applies here, with a top-level Pathways array in the JSON.
        TextAsset textAsset = Resources.Load<TextAsset>(fileName);
        PathwayCollection pathways = JsonUtility.FromJson<PathwayCollection>(textAsset.text);
        return pathways;
    }

    #endregion

}
