/*
 * Connects a TapWorldView to the app. On registration it initialises the view and forwards the
 * view's local world-tap signal to the global TapWorldSignal. It removes that listener when the
 * mediator is removed.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

using DG.Tweening;
using UnityEngine.Events;


public class TapWorldMediator : Mediator
{
    [Inject] public TapWorldView view { get; set; }
    [Inject] public TapWorldSignal tapWorld { get; set; }

    public override void OnRegister()
    {            
        view.Init();
        
        view.localTapWorldSignal.AddListener(TapWorld);
    }
    
    public override void OnRemove()
    {
        view.localTapWorldSignal.RemoveListener(TapWorld);
    }

    private void TapWorld(WORLDS world)
    {
        tapWorld.Dispatch(world);
    }
}
