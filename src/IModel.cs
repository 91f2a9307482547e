using System.Collections.Generic;

/// <summary>
/// What the commands read and set of the Model.
/// </summary>
public interface IModel
{
    WORLDS SelectedWorld { get; set; }
    AB_WORLDS CurrentABWorld { get; set; }
    PATHWAYS SelectedPathway { get; set; }
    bool IsAREnabled { get; set; }

    void InitData();
    PathwayData GetSelectedPathwayData();
    string GetSelectedPathwayPanoramaName();
    List<FunFactData> GetSelectedPathwayFunFacts();
}
