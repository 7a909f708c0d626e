// Stand-in for the Unity engine's player loop, the host side of the engine stand-in. Scenes are
// built by code registered under their build index; Frame runs one frame of 1/60 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using GoogleMobileAds.Api;

namespace UnityEngine
{
    public static class Host
    {
        public static Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static List<GameObject> Objects = new List<GameObject>();
        public static List<string> Printed = new List<string>();
        public static int Scene = -1;
        internal static int pending = -1;
        static int frameCount;
        static double clock, realClock;
        static bool wasHeld;
        static List<Routine> routines = new List<Routine>();

        class Routine { public MonoBehaviour owner; public IEnumerator steps; public double due; public int frame; public bool real; }

        public static void Print(string line)
        {
            Console.WriteLine(line);
            Printed.Add(line);
        }

        // A fresh start: no objects, no saved preferences, default time, input and ads.
        public static void Reset()
        {
            foreach (GameObject o in Objects.ToArray())
                Object.Destroy(o);
            routines.Clear();
            Printed.Clear();
            PlayerPrefs.DeleteAll();
            pending = Scene = -1;
            clock = realClock = 0;
            Time.timeScale = 1f;
            AudioListener.pause = false;
            Input.touches = new Touch[0];
            Input.mouseHeld = wasHeld = false;
            Input.mouseX = Input.mouseY = 0;
            InterstitialAd.NoFill = false;
            InterstitialAd.Showing = null;
        }

        public static void Frame()
        {
            if (pending >= 0)
            {
                foreach (GameObject o in Objects.Where(o => !o.keep).ToArray())
                    Object.Destroy(o);
                Scene = pending;
                pending = -1;
                Scenes[Scene]();
            }
            frameCount++;
            // Each frame lasts a fixed 1/60 s scaled by timeScale, whereas Unity measures the real
            // length of every frame.
            Time.deltaTime = Time.timeScale / 60f;
            clock += Time.deltaTime;
            realClock += 1 / 60.0;
            Input.released = wasHeld && !Input.mouseHeld;
            wasHeld = Input.mouseHeld;

            // Awake runs here in the first frame after a component is added, whereas Unity calls
            // it as soon as AddComponent adds it to an active object.
            Each(c => !c.awoken, c => { c.awoken = true; Invoke(c, "Awake"); });
            Each(c => !c.started, c => { c.started = true; Invoke(c, "Start"); });
            Each(c => true, c => Invoke(c, "Update"));
            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner || !r.owner.gameObject.activeSelf)
                    routines.Remove(r);
                else if (frameCount > r.frame && (r.real ? realClock : clock) >= r.due - 1e-6)
                {
                    routines.Remove(r);
                    Step(r);
                }
            }
            Each(c => true, c => Invoke(c, "LateUpdate"));
        }

        static void Each(Func<Component, bool> due, Action<Component> act)
        {
            foreach (Component c in Objects.ToArray().SelectMany(o => o.components.ToArray()))
                if (c && c.gameObject.activeSelf && due(c))
                    act(c);
        }

        // Calls the method of that name and argument count, public or not, if the object has one.
        internal static void Invoke(object target, string method, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            try { m?.Invoke(target, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        // Runs the coroutine up to its first yield now, as the engine does; the rest in later frames.
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps) => Step(new Routine { owner = owner, steps = steps });

        static void Step(Routine r)
        {
            if (!r.steps.MoveNext())
                return;
            WaitForSecondsRealtime real = r.steps.Current as WaitForSecondsRealtime;
            r.real = real != null;
            r.due = (r.real ? realClock : clock) + (real?.seconds ?? (r.steps.Current as WaitForSeconds)?.seconds ?? 0);
            r.frame = frameCount;
            routines.Add(r);
        }
    }
}
