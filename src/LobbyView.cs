/*
 * StrangeIoC view for the lobby, initialised by LobbyMediator on registration.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

public class LobbyView : View
{

    public LobbyView()
    {
    }

    internal void init()
    {
        
    }
}
