/*
 * StrangeIoC MVCS context for the lobby, built on the given context view; its binding setup calls
 * the base mapping first.
 */
using strange.extensions.context.impl;
using UnityEngine;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;


public class LobbyContext : MVCSContext
{
    public LobbyContext(MonoBehaviour contextView) : base(contextView)
    {
    }
    protected override void mapBindings()
    {
        base.mapBindings();

        if (firstContext == this)
        {
            
        }
    }
}
