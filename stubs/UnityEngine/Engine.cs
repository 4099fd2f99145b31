// Stand-in for the Unity engine: the player loop and the host's side of it. The host (the example
// program or a test) runs frames, reads the screen as a text dump (the renderer's stand-in), finds
// controls by path, acts with the pointer and the keyboard, and sends device events.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly object sync = new object();
        private static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static readonly List<ScrollRect> pulled = new List<ScrollRect>();

        private static GameObject pressed;
        private static GameObject entered;
        private static bool paused;

        internal static int FrameCount { get; private set; }
        internal static bool InFrame { get; private set; }
        internal static bool InEndOfFrame { get; private set; }
        internal static bool MouseHeld { get; private set; }
        internal static int MouseUpFrame { get; private set; } = -1;

        /// <summary>
        /// Runs one frame: advances Time from the real clock, calls Start on new behaviours, Update on all
        /// (of active objects, enabled), resumes the coroutines, then those waiting for the end of the frame,
        /// then destroys what Destroy queued. Exceptions of scripts are logged, not thrown.
        /// </summary>
        public static void Frame()
        {
            if (paused)
            {
                return;
            }
            FrameCount++;
            InFrame = true;
            Time.Advance();
            try
            {
                MonoBehaviour[] list;
                lock (sync)
                {
                    behaviours.RemoveAll(b => b.destroyed);
                    list = behaviours.ToArray();
                }
                foreach (MonoBehaviour mb in list)
                {
                    if (!mb.started && Runs(mb))
                    {
                        mb.started = true;
                        Messages.Send(mb, "Start");
                    }
                }
                foreach (MonoBehaviour mb in list)
                {
                    if (mb.started && Runs(mb))
                    {
                        Messages.Send(mb, "Update");
                    }
                }
                foreach (Coroutine co in Coroutines())
                {
                    if (!co.WaitsForEndOfFrame && co.Ready)
                    {
                        co.Step();
                    }
                }
                InEndOfFrame = true;
                foreach (Coroutine co in Coroutines())
                {
                    if (co.WaitsForEndOfFrame && co.Ready)
                    {
                        co.Step();
                    }
                }
                SpringBack();
                DestroyDue();
            }
            finally
            {
                InFrame = false;
                InEndOfFrame = false;
            }
        }

        private static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        private static Coroutine[] Coroutines()
        {
            lock (sync)
            {
                coroutines.RemoveAll(c => c.done);
                return coroutines.ToArray();
            }
        }

        private static void DestroyDue()
        {
            List<Object> due;
            lock (sync)
            {
                due = new List<Object>(toDestroy);
                toDestroy.Clear();
            }
            foreach (Object o in due)
            {
                DestroyNow(o);
            }
        }

        /// <summary>
        /// The screen as text: one line per active GameObject, indented by depth, its name (with [i], from 0,
        /// where active siblings share the name) and the state of its controls.
        /// </summary>
        public static string Dump()
        {
            var sb = new StringBuilder();
            DumpLevel(sb, Roots(), 0);
            return sb.ToString();
        }

        private static void DumpLevel(StringBuilder sb, List<GameObject> level, int depth)
        {
            List<GameObject> active = level.FindAll(g => g.activeSelf && !g.destroyed && !IsPendingDestroy(g));
            foreach (GameObject go in active)
            {
                sb.Append(' ', depth * 2).Append(Label(go, active));
                foreach (Component c in go.GetComponents())
                {
                    string state = Describe(c);
                    if (state != null)
                    {
                        sb.Append(" [").Append(state).Append(']');
                    }
                }
                sb.Append('\n');
                DumpLevel(sb, Children(go), depth + 1);
            }
        }

        private static string Label(GameObject go, List<GameObject> siblings)
        {
            List<GameObject> same = siblings.FindAll(g => g.name == go.name);
            return same.Count > 1 ? go.name + "[" + same.IndexOf(go) + "]" : go.name;
        }

        private static string Describe(Component c)
        {
            switch (c)
            {
                case Text t:
                    return "Text " + Quote(t.text) + Hidden(t);
                case InputField f:
                    return "InputField " + Quote(f.text) + (f.interactable ? "" : " disabled");
                case Image i:
                    return "Image" + (i.sprite == null ? "" : " " + Quote(i.sprite.name)) + Hidden(i) + Tint(i);
                case Toggle t:
                    return "Toggle " + (t.isOn ? "on" : "off") + (t.interactable ? "" : " disabled");
                case Button b:
                    return "Button" + (b.interactable ? "" : " disabled");
                default:
                    return null;
            }
        }

        private static string Hidden(Graphic g)
        {
            return !g.enabled || g.color.a <= 0f ? " hidden" : "";
        }

        /// <summary>A shown image's colour when it is not white, and its scale when it is not 1 (e.g. a level bar).</summary>
        private static string Tint(Image i)
        {
            Color c = i.color;
            Vector3 scale = i.transform.localScale;
            return (c.r == 1f && c.g == 1f && c.b == 1f || Hidden(i) != "" ? "" : " color " + Number(c.r) + "," + Number(c.g) + "," + Number(c.b))
                + (scale.x == 1f && scale.y == 1f ? "" : " scale " + Number(scale.x) + "," + Number(scale.y));
        }

        private static string Number(float f)
        {
            return f.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture);
        }

        private static string Quote(string s)
        {
            return "\"" + (s ?? "").Replace("\r", "").Replace("\n", "\\n") + "\"";
        }

        private static List<GameObject> Children(GameObject go)
        {
            var list = new List<GameObject>();
            for (int i = 0; i < go.transform.childCount; i++)
            {
                list.Add(go.transform.GetChild(i).gameObject);
            }
            return list;
        }

        /// <summary>
        /// The active GameObject at a path of names from a root, e.g. "Canvas/UILayer/LoginUI/btn_login";
        /// a part may end in [i] to pick among active siblings of that name, as Dump shows them. Null if none.
        /// </summary>
        public static GameObject Find(string path)
        {
            List<GameObject> level = Roots();
            GameObject found = null;
            foreach (string part in path.Trim('/').Split('/'))
            {
                string n = part;
                int index = 0;
                int open = part.LastIndexOf('[');
                if (open > 0 && part.EndsWith("]") && int.TryParse(part.Substring(open + 1, part.Length - open - 2), out int i))
                {
                    n = part.Substring(0, open);
                    index = i;
                }
                List<GameObject> same = level.FindAll(g => g.name == n && g.activeSelf && !g.destroyed && !IsPendingDestroy(g));
                if (index < 0 || index >= same.Count)
                {
                    return null;
                }
                found = same[index];
                level = Children(found);
            }
            return found;
        }

        /// <summary>A tap: press and release on the object, then the click (Button.onClick, a Toggle flips).</summary>
        public static void Click(GameObject go)
        {
            if (!Usable(go, "Click"))
            {
                return;
            }
            Down(go);
            Up(go);
            // The press or release may have hidden it (then Unity has nothing to click).
            if (go.activeInHierarchy)
            {
                Send<IPointerClickHandler>(go, (h, e) => h.OnPointerClick(e));
            }
        }

        public static void Down(GameObject go)
        {
            if (!Usable(go, "Down"))
            {
                return;
            }
            MouseHeld = true;
            pressed = go;
            Send<IPointerDownHandler>(go, (h, e) => h.OnPointerDown(e));
        }

        /// <summary>Releases the pointer; the object pressed (else this one) gets the pointer-up, as in Unity.</summary>
        public static void Up(GameObject go)
        {
            GameObject target = pressed != null ? pressed : go;
            MouseHeld = false;
            MouseUpFrame = InFrame ? FrameCount : FrameCount + 1;
            pressed = null;
            if (target == null)
            {
                throw new ArgumentNullException(nameof(go), "Up: no GameObject");
            }
            if (target.activeInHierarchy)
            {
                Send<IPointerUpHandler>(target, (h, e) => h.OnPointerUp(e));
            }
        }

        /// <summary>Moves the pointer onto the object: the one it was on gets the pointer-exit.</summary>
        public static void Enter(GameObject go)
        {
            if (!Usable(go, "Enter"))
            {
                return;
            }
            GameObject old = entered;
            entered = go;
            if (old != null && old != go && old.activeInHierarchy)
            {
                Send<IPointerExitHandler>(old, (h, e) => h.OnPointerExit(e));
            }
            Send<IPointerEnterHandler>(go, (h, e) => h.OnPointerEnter(e));
        }

        /// <summary>
        /// A drag: press on the object, move the pointer dy up (down if negative) and release; the first drag
        /// handler from the object upwards (a ScrollRect) follows the move.
        /// </summary>
        public static void Drag(GameObject go, float dy)
        {
            if (!Usable(go, "Drag"))
            {
                return;
            }
            Down(go);
            Send<IDragHandler>(go, (h, e) => { e.delta = new Vector2(0f, dy); h.OnDrag(e); });
            Up(go);
        }

        internal static void Pulled(ScrollRect s)
        {
            lock (sync)
            {
                if (!pulled.Contains(s))
                {
                    pulled.Add(s);
                }
            }
        }

        /// <summary>A list pulled past an end goes back within it at the end of a frame with the pointer released.</summary>
        private static void SpringBack()
        {
            if (MouseHeld)
            {
                return;
            }
            ScrollRect[] list;
            lock (sync)
            {
                list = pulled.ToArray();
                pulled.Clear();
            }
            foreach (ScrollRect s in list)
            {
                s.verticalNormalizedPosition = Mathf.Clamp(s.verticalNormalizedPosition, 0f, 1f);
            }
        }

        /// <summary>Types into the InputField of the object: sets its text.</summary>
        public static void Type(GameObject go, string text)
        {
            if (!Usable(go, "Type"))
            {
                return;
            }
            InputField field = go.Lookup<InputField>();
            if (field == null || !field.interactable)
            {
                Debug.LogWarning("Type: " + go.name + " has no InputField that takes input");
                return;
            }
            field.text = text;
        }

        private static bool Usable(GameObject go, string what)
        {
            if (go == null)
            {
                throw new ArgumentNullException(nameof(go), what + ": no GameObject");
            }
            if (!go.activeInHierarchy)
            {
                Debug.LogWarning(what + ": " + go.name + " is not active");
                return false;
            }
            return true;
        }

        // Unity's ExecuteHierarchy: the first object from go upwards that has an enabled handler gets the event.
        private static void Send<T>(GameObject go, Action<T, PointerEventData> call) where T : class
        {
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                var handlers = new List<T>();
                foreach (Component c in t.gameObject.GetComponents())
                {
                    if (c is T h && !c.destroyed && (!(c is Behaviour b) || b.enabled))
                    {
                        handlers.Add(h);
                    }
                }
                if (handlers.Count == 0)
                {
                    continue;
                }
                var data = new PointerEventData();
                foreach (T h in handlers)
                {
                    try
                    {
                        call(h, data);
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                }
                return;
            }
        }

        public static void SetReachability(NetworkReachability reachability)
        {
            Application.reachability = reachability;
        }

        /// <summary>
        /// Sends OnApplicationPause(paused) to every MonoBehaviour of an active object that has it. While
        /// paused, the player loop stops: Frame does nothing.
        /// </summary>
        public static void Pause(bool paused)
        {
            Engine.paused = paused;
            MonoBehaviour[] list;
            lock (sync)
            {
                list = behaviours.ToArray();
            }
            foreach (MonoBehaviour mb in list)
            {
                if (!mb.destroyed && mb.gameObject.activeInHierarchy)
                {
                    Messages.Send(mb, "OnApplicationPause", paused);
                }
            }
        }

        /// <summary>For tests: destroys every GameObject and clears the engine's state (the clock goes on).</summary>
        public static void Reset()
        {
            foreach (GameObject go in Roots())
            {
                DestroyNow(go);
            }
            lock (sync)
            {
                roots.Clear();
                behaviours.Clear();
                coroutines.Clear();
                toDestroy.Clear();
                pulled.Clear();
            }
            pressed = null;
            entered = null;
            MouseHeld = false;
            MouseUpFrame = -1;
            Resources.Clear();
            PlayerPrefs.Clear();
            Application.reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Microphone.Clear();
        }

        // --- the engine's bookkeeping, used by the other stand-in classes ---

        internal static List<GameObject> Roots()
        {
            lock (sync)
            {
                return new List<GameObject>(roots);
            }
        }

        internal static void AddRoot(GameObject go)
        {
            lock (sync)
            {
                if (!roots.Contains(go))
                {
                    roots.Add(go);
                }
            }
        }

        internal static void RemoveRoot(GameObject go)
        {
            lock (sync)
            {
                roots.Remove(go);
            }
        }

        internal static int RootIndex(GameObject go)
        {
            lock (sync)
            {
                return roots.IndexOf(go);
            }
        }

        internal static void MoveRoot(GameObject go, int index)
        {
            lock (sync)
            {
                if (roots.Remove(go))
                {
                    roots.Insert(Math.Max(0, Math.Min(index, roots.Count)), go);
                }
            }
        }

        internal static void AddBehaviour(MonoBehaviour mb)
        {
            lock (sync)
            {
                behaviours.Add(mb);
            }
        }

        internal static void AddCoroutine(Coroutine co)
        {
            lock (sync)
            {
                coroutines.Add(co);
            }
        }

        internal static void StopCoroutines(Predicate<Coroutine> which)
        {
            lock (sync)
            {
                foreach (Coroutine co in coroutines)
                {
                    if (which(co))
                    {
                        co.done = true;
                    }
                }
            }
        }

        /// <summary>A GameObject that becomes inactive stops the coroutines of its (and its children's) behaviours.</summary>
        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (nowActive)
            {
                return;
            }
            var owners = new HashSet<MonoBehaviour>();
            Collect(go, owners);
            StopCoroutines(c => owners.Contains(c.owner));
        }

        private static void Collect(GameObject go, HashSet<MonoBehaviour> owners)
        {
            foreach (Component c in go.GetComponents())
            {
                if (c is MonoBehaviour mb)
                {
                    owners.Add(mb);
                }
            }
            for (int i = 0; i < go.transform.childCount; i++)
            {
                Collect(go.transform.GetChild(i).gameObject, owners);
            }
        }

        internal static void QueueDestroy(Object o)
        {
            lock (sync)
            {
                toDestroy.Add(o);
            }
        }

        private static bool IsPendingDestroy(GameObject go)
        {
            lock (sync)
            {
                return toDestroy.Contains(go);
            }
        }

        /// <summary>Destroys at once: the object leaves the tree, its scripts get OnDestroy, and it equals null.</summary>
        internal static void DestroyNow(Object o)
        {
            if (o.destroyed)
            {
                return;
            }
            if (o is GameObject go)
            {
                for (int i = go.transform.childCount - 1; i >= 0; i--)
                {
                    DestroyNow(go.transform.GetChild(i).gameObject);
                }
                foreach (Component c in go.GetComponents().ToArray())
                {
                    DestroyComponent(c);
                }
                if (go.transform.parent == null)
                {
                    RemoveRoot(go);
                }
                go.transform.AttachTo(null, -1);
                go.destroyed = true;
            }
            else if (o is Transform)
            {
                Debug.LogError("Destroying the transform component is not allowed; destroy the GameObject.");
            }
            else if (o is Component c)
            {
                c.gameObject.GetComponents().Remove(c);
                DestroyComponent(c);
            }
            else
            {
                o.destroyed = true;
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(co => co.owner == mb);
                // Unity sends OnDestroy only to scripts whose object has been active.
                if (mb.started || mb.gameObject.activeInHierarchy)
                {
                    Messages.Send(mb, "OnDestroy");
                }
            }
            c.destroyed = true;
        }
    }
}
