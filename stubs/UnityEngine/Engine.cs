// Stand-in for the Unity engine (UnityEngine): its player loop and coroutines. Engine is the
// stand-in's own loop, called by the host (the example and the tests) and never by the scripts.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.context.impl;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// The simulated time of one frame, in seconds.
        /// </summary>
        public const float Step = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> waiting = new List<Coroutine>();
        internal static int frame;
        internal static double now;

        /// <summary>
        /// Set by Application.Quit; the host's loop ends on it.
        /// </summary>
        public static bool quit { get; internal set; }

        /// <summary>
        /// Starts afresh: no objects, scenes, contexts, coroutines or time are left from before, and
        /// PlayerPrefs are read again from their file.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            waiting.Clear();
            frame = 0;
            now = 0;
            quit = false;
            RenderSettings.skybox = null;
            MVCSContext.firstContext = null;
            SceneManager.Reset();
            PlayerPrefs.Reset();
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < System.Math.Round(seconds / Step); i++)
            {
                Frame();
            }
        }

        /// <summary>
        /// Scenes finish loading, Start runs once before a behaviour's first Update, then Update,
        /// then waiting coroutines resume.
        /// </summary>
        static void Frame()
        {
            frame++;
            now += Step;
            Time.deltaTime = Step;
            SceneManager.Advance();
            var behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in behaviours.Where(b => !b.gameObject.destroyed))
            {
                behaviour.Call("Update");
            }
            waiting.RemoveAll(c => c.owner.gameObject.destroyed);
            foreach (var coroutine in waiting.ToList().Where(c => c.Ready()))
            {
                coroutine.Step();
            }
        }
    }

    public class Coroutine
    {
        readonly IEnumerator routine;
        internal readonly MonoBehaviour owner;
        internal bool done;
        object current;
        int frame;
        double until;

        internal Coroutine(IEnumerator routine, MonoBehaviour owner)
        {
            this.routine = routine;
            this.owner = owner;
        }

        internal void Step()
        {
            Engine.waiting.Remove(this);
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            current = routine.Current;
            frame = Engine.frame;
            until = Engine.now + ((current as WaitForSeconds)?.seconds ?? 0) - 1e-6;
            Engine.waiting.Add(this);
        }

        /// <summary>
        /// null waits for the next frame, WaitForSeconds for its time, an AsyncOperation until it
        /// is done, a Coroutine until its routine has ended.
        /// </summary>
        internal bool Ready()
        {
            if (Engine.frame <= frame || Engine.now < until)
            {
                return false;
            }
            return current is AsyncOperation operation ? operation.isDone : !(current is Coroutine coroutine) || coroutine.done;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }
}
