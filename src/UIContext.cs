using strange.extensions.context.impl;
using UnityEngine;

/// <summary>
/// The UI scene's context, made by UIRoot; the model and signals come from WorldContext.
/// </summary>
public class UIContext : MVCSContext
{
    public UIContext(MonoBehaviour contextView) : base(contextView)
    {
    }

    protected override void mapBindings()
    {
        base.mapBindings();

        mediationBinder.Bind<TapWorldView>().To<TapWorldMediator>();
    }
}
