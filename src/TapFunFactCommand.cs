/*
 * Shows one fun fact of the selected pathway. It fetches that pathway's fact list from the model,
 * sends the fact at the index passed at construction to the info UI and opens it, then ends after
 * one frame.
 */
using strange.extensions.command.impl;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TapFunFactCommand : Command
{    
    [Inject] public IRoutineRunner routineRunner { get; set; }
    [Inject] public IModel model { get; set; }
    [Inject] public FadeInBlackSignal fadeInBlack { get; set; }
    [Inject] public FadeOutBlackSignal fadeOutBlack { get; set; }
    [Inject] public EnterPathwaySignal enterPathway { get; set; }
    [Inject] public OpenUIInfoSignal openUIInfo { get; set; }
    [Inject] public UpdateUIInfoFactSignal updateUIInfoFact { get; set; }

    private int localFactIndex;
    private List<FunFactData> localFunFacts = new List<FunFactData>();
    
    public TapFunFactCommand(int factIndex)
    {
        localFactIndex = factIndex;
    }
    
    public override void Execute()
    {        
        routineRunner.StartCoroutine(TapFunFactRoutine());        
    }

    private IEnumerator TapFunFactRoutine()
    {
        localFunFacts = model.GetSelectedPathwayFunFacts();
        
        // The index must lie within the list. For three facts only 0, 1 and 2 work; any other
        // index makes the list indexer throw.
        updateUIInfoFact.Dispatch(localFunFacts[localFactIndex]);
        
        openUIInfo.Dispatch();
        
        yield return null;
        
    }
}
