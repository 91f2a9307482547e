/*
 * World tile button; Init hooks the click to dispatch the world id set in the inspector.
 */
using DG.Tweening;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;


public class TapWorldView : View
{
    public Button _buttonWorld;
    public WORLDS _worldID;
    
    internal Signal<WORLDS> localTapWorldSignal = new Signal<WORLDS>();

    /// <summary>
    /// Calling Init more than once adds another click listener, so one tap would dispatch several
    /// times.
    /// </summary>
    public void Init()
    {
        _buttonWorld.onClick.AddListener(OnTapWorld);
    }

    public void OnTapWorld()
    {
        localTapWorldSignal.Dispatch(_worldID);
    }
}
