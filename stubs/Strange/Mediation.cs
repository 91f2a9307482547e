// Stand-in for StrangeIoC's mediation (views, mediators and their binder), written from the calls
// in src/. It is not StrangeIoC's code.
using System;
using System.Collections.Generic;
using strange.extensions.context.impl;
using UnityEngine;

namespace strange.extensions.mediation.impl
{
    public class View : MonoBehaviour
    {
        /// <summary>
        /// Registers with the ContextView above it, or with the first context where there is none,
        /// so that its mediator is made.
        /// </summary>
        protected virtual void Awake()
        {
            var context = MVCSContext.firstContext;
            for (var parent = transform; parent != null; parent = parent.parent)
            {
                var contextView = parent.GetComponent<ContextView>();
                if (contextView != null)
                {
                    context = contextView.context;
                    break;
                }
            }
            context?.AddView(this);
        }
    }

    public class Mediator : MonoBehaviour
    {
        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }
    }
}

namespace strange.extensions.mediation.api
{
    using strange.extensions.mediation.impl;

    public class MediationBinder
    {
        readonly Dictionary<Type, Binding> bindings = new Dictionary<Type, Binding>();
        readonly InjectionBinder injectionBinder;

        internal MediationBinder(InjectionBinder injectionBinder)
        {
            this.injectionBinder = injectionBinder;
        }

        public Binding Bind<T>() => bindings[typeof(T)] = new Binding();

        /// <summary>
        /// Adds the bound mediator to the view's GameObject, fills it and registers it.
        /// </summary>
        internal void Trigger(MonoBehaviour view)
        {
            if (bindings.TryGetValue(view.GetType(), out var binding))
            {
                var mediator = (Mediator)view.gameObject.AddComponent(binding.type);
                injectionBinder.Inject(mediator, view);
                mediator.OnRegister();
            }
        }
    }
}
