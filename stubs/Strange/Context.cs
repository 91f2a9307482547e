// Stand-in for StrangeIoC's contexts, injection and command binding, written from the calls in
// src/. It is not StrangeIoC's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using strange.extensions.command.impl;
using strange.extensions.context.api;
using strange.extensions.mediation.api;
using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
/// Marks a property that the context fills from its bindings.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public class Inject : Attribute
{
}

namespace strange.extensions.context.api
{
    public interface IContext
    {
        /// <summary>
        /// Makes the mediator bound to the view's type.
        /// </summary>
        void AddView(MonoBehaviour view);
    }
}

namespace strange.extensions.context.impl
{
    public class ContextView : MonoBehaviour
    {
        public IContext context { get; set; }
    }

    public class MVCSContext : IContext
    {
        /// <summary>
        /// The first context made; its cross-context bindings are seen by every context.
        /// </summary>
        public static IContext firstContext;

        public readonly GameObject contextView;
        public readonly InjectionBinder injectionBinder;
        public readonly CommandBinder commandBinder;
        public readonly MediationBinder mediationBinder;

        public MVCSContext(MonoBehaviour view)
        {
            contextView = view.gameObject;
            firstContext ??= this;
            injectionBinder = new InjectionBinder(firstContext == this ? null : ((MVCSContext)firstContext).injectionBinder);
            commandBinder = new CommandBinder(injectionBinder);
            mediationBinder = new MediationBinder(injectionBinder);
            mapBindings();
            Launch();
        }

        protected virtual void mapBindings()
        {
        }

        public virtual void Launch()
        {
        }

        public void AddView(MonoBehaviour view) => mediationBinder.Trigger(view);
    }

    public class Binding
    {
        internal Type type;
        internal object value;
        internal bool singleton;
        internal bool crossContext;

        public Binding To<T>()
        {
            type = typeof(T);
            return this;
        }

        public Binding ToValue(object value)
        {
            this.value = value;
            return this;
        }

        public Binding ToSingleton()
        {
            singleton = true;
            return this;
        }

        public Binding CrossContext()
        {
            crossContext = true;
            return this;
        }
    }

    public class InjectionBinder
    {
        readonly Dictionary<Type, Binding> bindings = new Dictionary<Type, Binding>();
        readonly InjectionBinder first;

        internal InjectionBinder(InjectionBinder first)
        {
            this.first = first;
        }

        public Binding Bind<T>() => bindings[typeof(T)] = new Binding { type = typeof(T) };

        public T GetInstance<T>() => (T)GetInstance(typeof(T));

        /// <summary>
        /// A singleton is made once; any other binding makes a new instance, its [Inject]
        /// properties filled.
        /// </summary>
        public object GetInstance(Type key)
        {
            var binding = Find(key) ?? throw new InvalidOperationException("No binding for " + key.Name);
            if (binding.value != null)
            {
                return binding.value;
            }
            // Only a parameterless constructor is used here, whereas StrangeIoC also fills the
            // parameters of an injected class's constructor from its bindings.
            var instance = Activator.CreateInstance(binding.type);
            if (binding.singleton)
            {
                binding.value = instance;
            }
            Inject(instance);
            return instance;
        }

        Binding Find(Type key)
        {
            if (bindings.TryGetValue(key, out var binding))
            {
                return binding;
            }
            return first != null && first.bindings.TryGetValue(key, out binding) && binding.crossContext ? binding : null;
        }

        /// <summary>
        /// Fills each [Inject] property from the bindings; a view fills those of its own type.
        /// </summary>
        internal void Inject(object target, object view = null)
        {
            foreach (var property in target.GetType().GetProperties().Where(p => p.IsDefined(typeof(Inject))))
            {
                property.SetValue(target, view != null && property.PropertyType == view.GetType() ? view : GetInstance(property.PropertyType));
            }
        }
    }
}

namespace strange.extensions.command.impl
{
    using strange.extensions.context.impl;

    /// <summary>
    /// This stub has only Execute, whereas StrangeIoC's Command also offers Retain, Release and
    /// Fail for commands that finish later.
    /// </summary>
    public class Command
    {
        public virtual void Execute()
        {
        }
    }

    public class CommandBinding
    {
        internal Binding signal;
        internal Type command;

        public CommandBinding To<T>() where T : Command
        {
            command = typeof(T);
            return this;
        }

        public CommandBinding CrossContext()
        {
            signal.CrossContext();
            return this;
        }
    }

    public class CommandBinder
    {
        readonly InjectionBinder injectionBinder;

        internal CommandBinder(InjectionBinder injectionBinder)
        {
            this.injectionBinder = injectionBinder;
        }

        /// <summary>
        /// Binds the signal as a singleton; each dispatch runs a new command of the bound type.
        /// </summary>
        public CommandBinding Bind<T>() where T : BaseSignal
        {
            var binding = new CommandBinding { signal = injectionBinder.Bind<T>().ToSingleton() };
            injectionBinder.GetInstance<T>().AddListener((signal, args) => Execute(binding.command, args));
            return binding;
        }

        /// <summary>
        /// The constructor's parameters take the signal's arguments by type.
        /// </summary>
        void Execute(Type type, object[] args)
        {
            // Here the signal's arguments reach the command through its first constructor, each
            // parameter taking the first unused argument of its type, and First throws where none
            // fits. StrangeIoC instead hands them to the command's [Inject] properties of those
            // types.
            var constructor = type.GetConstructors()[0];
            var unused = args.ToList();
            var values = constructor.GetParameters().Select(parameter =>
            {
                var arg = unused.First(a => a == null ? !parameter.ParameterType.IsValueType : parameter.ParameterType.IsInstanceOfType(a));
                unused.Remove(arg);
                return arg;
            }).ToArray();
            var command = (Command)constructor.Invoke(BindingFlags.DoNotWrapExceptions, null, values, null);
            injectionBinder.Inject(command);
            command.Execute();
        }
    }
}
