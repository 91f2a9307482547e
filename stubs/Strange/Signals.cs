// Stand-in for StrangeIoC's signals (strange.extensions.signal.impl), written from the calls in
// src/. It is not StrangeIoC's code.
using System;

namespace strange.extensions.signal.impl
{
    /// <summary>
    /// Every signal also tells the listeners that take its arguments as an array: command bindings
    /// and the host.
    /// </summary>
    public class BaseSignal
    {
        event Action<BaseSignal, object[]> dispatched;

        public void AddListener(Action<BaseSignal, object[]> callback) => dispatched += callback;

        protected void Dispatched(params object[] args) => dispatched?.Invoke(this, args);
    }

    public class Signal : BaseSignal
    {
        public void Dispatch() => Dispatched();
    }

    public class Signal<T> : BaseSignal
    {
        event Action<T> listeners;

        public void AddListener(Action<T> callback) => listeners += callback;

        public void RemoveListener(Action<T> callback) => listeners -= callback;

        public void Dispatch(T arg)
        {
            listeners?.Invoke(arg);
            Dispatched(arg);
        }
    }

    public class Signal<T, U> : BaseSignal
    {
        public void Dispatch(T arg1, U arg2) => Dispatched(arg1, arg2);
    }
}
