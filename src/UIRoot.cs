using strange.extensions.context.api;
using strange.extensions.context.impl;
using UnityEngine;

/// <summary>
/// The UI Root is the entry point of the Application.
/// </summary>

public class UIRoot : ContextView
{
    /// <summary>
    /// Initialize the application by
    /// setting a new UIContext
    /// as the context of this view
    /// </summary>
    void Awake()
    {
        // Created in Awake so the context exists before any Start method runs.
        context = new UIContext(this);
    }
}
