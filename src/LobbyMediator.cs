/*
 * StrangeIoC mediator for LobbyView. When the framework registers it, it calls the view's init,
 * and it does nothing when removed.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

using DG.Tweening;
using UnityEngine.Events;

public class LobbyMediator : Mediator
{
    [Inject]
    public LobbyView view { get; set; }
    
    public LobbyMediator()
    {
        
    }

    public override void OnRegister()
    {            
       
        view.init();
    }
    
    public override void OnRemove()
    {
       

    }
}
