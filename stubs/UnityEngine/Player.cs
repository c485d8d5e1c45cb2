// Stand-in for the Unity engine (UnityEngine): the player, which runs frames of the loaded scene, and the input
// device, which reads the player's commands (wait, press, click, tap, drag, type, slide, screen, quit) one a line.
// Written for this project; not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Player
    {
        // Runs the scene until the script ends or the game quits; the prefs are saved at the end.
        public static void Run(string scene, TextReader script)
        {
            World.Reset();
            Time.Reset();
            Application.quitting = false;
            SceneManager.ClearListeners();
            SceneManager.pending = null;
            SceneManager.Load(scene);
            string line;
            while (!Application.quitting && (line = script.ReadLine()) != null)
            {
                int hash = line.IndexOf('#');
                if (hash >= 0) line = line.Substring(0, hash);
                List<string> words = Split(line);
                if (words.Count == 0) continue;
                try { Command(words); }
                catch (Exception e) { Console.WriteLine("Error: " + line.Trim() + ": " + (e.InnerException ?? e).Message); }
            }
            PlayerPrefs.Save();
        }

        // One frame: starts, invokes, Update, coroutines, LateUpdate, end of frame, destroys, then a pending scene load.
        public static void Frame()
        {
            Time.Advance();
            World.RunStarts();
            World.RunInvokes();
            World.Broadcast("Update");
            Coroutines.Resume(false);
            World.Broadcast("LateUpdate");
            Coroutines.Resume(true);
            World.RunDestroys();
            Input.EndFrame();
            HoldToRealTime();
            if (SceneManager.pending != null)
            {
                string next = SceneManager.pending;
                SceneManager.pending = null;
                SceneManager.Load(next);
            }
        }

        // Unity shows its frames in real time; this player runs them as fast as it can, except where the game needs the
        // clock: a frame in which KeepRealTime() was called, or in which a coroutine runs of a component that counts on
        // the wall clock (given to KeepRealTime(component)), waits until real time has caught up with it.
        static readonly System.Diagnostics.Stopwatch _Real = new System.Diagnostics.Stopwatch();
        static float _RealFrom;
        static bool _KeepRealTime;
        public static void KeepRealTime() { _KeepRealTime = true; }
        public static void KeepRealTime(MonoBehaviour countsOnTheClock) { countsOnTheClock.countsOnTheClock = true; }

        static void HoldToRealTime()
        {
            bool keep = _KeepRealTime || Coroutines.Running.Any(c => c.owner.countsOnTheClock);
            _KeepRealTime = false;
            if (!keep) { _Real.Reset(); return; }
            if (!_Real.IsRunning) { _Real.Start(); _RealFrom = Time.unscaledTime; }
            double ahead = (Time.unscaledTime - _RealFrom) - _Real.Elapsed.TotalSeconds;
            if (ahead > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(ahead));
        }

        static void Frames(int count)
        {
            for (int i = 0; i < count && !Application.quitting; i++) Frame();
        }

        static void Command(List<string> w)
        {
            switch (w[0])
            {
                case "wait":
                    Frames(Math.Max(1, (int)Math.Round(Number(w[1]) / Time.FrameLength)));
                    break;
                case "press": Press(w.Skip(1).ToList()); Release(); break;
                case "click":
                    Button button = Active(w[1]).GetComponent<Button>();
                    if (button == null) throw new ArgumentException("no Button on " + w[1]);
                    // An active child with a Button of its own lies over this one and takes the click.
                    Button over = button.GetComponentsInChildren<Button>().Last();
                    if (over != button) { Console.WriteLine("(" + w[1] + " is covered by " + over.name + ")"); button = over; }
                    if (!button.Press()) Console.WriteLine("(" + w[1] + " is not interactable)");
                    Release();
                    break;
                case "tap":
                    Vector3 at = w.Count >= 3 ? new Vector3(Number(w[1]), Number(w[2]), 0f) : OnScreen(w[1]);
                    Input.SetMouse(at, true); Frame();
                    Input.SetMouse(at, false); Frame();
                    break;
                case "drag":
                    Vector3 from = new Vector3(Number(w[1]), Number(w[2]), 0f), to = new Vector3(Number(w[3]), Number(w[4]), 0f);
                    for (int i = 0; i <= 10; i++) { Input.SetMouse(Vector3.Lerp(from, to, i / 10f), true); Frame(); }
                    Input.SetMouse(to, false); Frame();
                    break;
                case "type":
                    InputField field = Active(w[1]).GetComponent<InputField>();
                    if (field == null) throw new ArgumentException("no InputField on " + w[1]);
                    field.text = string.Join(" ", w.Skip(2));
                    break;
                case "slide":
                    Slider slider = Active(w[1]).GetComponent<Slider>();
                    if (slider == null) throw new ArgumentException("no Slider on " + w[1]);
                    slider.value = Number(w[2]);
                    break;
                case "screen": Screen(); break;
                case "quit": Application.Quit(); break;
                default: throw new ArgumentException("unknown command " + w[0]);
            }
        }

        // The touch that pressed a button ends over the UI, not the world: one frame whose mouse up points
        // above the view, where the game's own ray finds nothing.
        static void Release()
        {
            Vector3 overUi = new Vector3(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height * 100f, 0f);
            Input.SetMouse(overUi, true);
            Input.SetMouse(overUi, false);
            Frame();
        }

        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        // NAME, or NAME[k]: the k-th (from 0) active object of that name, in the order they were made.
        static GameObject Active(string name)
        {
            int k = 0, open = name.LastIndexOf('[');
            if (open > 0 && name.EndsWith("]") && int.TryParse(name.Substring(open + 1, name.Length - open - 2), out k)) name = name.Substring(0, open);
            GameObject go = World.Objects.Where(g => g.activeInHierarchy && g.name == name).Skip(k).FirstOrDefault();
            if (go == null) throw new ArgumentException("no active object " + name + (k > 0 ? "[" + k + "]" : ""));
            return go;
        }

        // Where the object shows: the first point of its colliders' boxes, from the middle outwards, that no other
        // collider of the world (the UI layer aside) hides from the camera; its position when it has no collider.
        static Vector3 OnScreen(string name)
        {
            GameObject go = Active(name);
            float[] steps = { 0.5f, 0.25f, 0.75f, 0.05f, 0.95f };
            foreach (Bounds b in go.GetComponentsInChildren<Collider>().Select(c => c.bounds))
                foreach (float fy in steps) foreach (float fx in steps) foreach (float fz in steps)
                {
                    Vector3 point = b.min + Vector3.Scale(b.size, new Vector3(fx, fy, fz));
                    Vector3 screen = Camera.main.WorldToScreenPoint(point);
                    screen.z = 0f;
                    if (Physics.Raycast(Camera.main.ScreenPointToRay(screen), out RaycastHit hit, Mathf.Infinity, ~(1 << 5))
                        && hit.collider.transform.IsChildOf(go.transform))
                        return screen;
                }
            Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
            return new Vector3(p.x, p.y, 0f);
        }

        // press [OBJECT] Type.Method [ARG...]: what a button wired in the scene to that handler does.
        static void Press(List<string> w)
        {
            string obj = null;
            if (Handler(w[0]) == null) { obj = w[0]; w = w.Skip(1).ToList(); }
            Type type = Handler(w[0]);
            if (type == null) throw new ArgumentException("unknown handler " + w[0]);
            string method = w[0].Substring(w[0].LastIndexOf('.') + 1);
            Component target = obj == null ? Object.FindObjectsOfType(type).Cast<Component>().FirstOrDefault(c => !(c is Behaviour b) || b.enabled)
                : Active(obj).GetComponent(type);
            if (target == null) throw new ArgumentException("no active " + type.Name + (obj == null ? "" : " on " + obj));
            string[] args = w.Skip(1).ToArray();
            MethodInfo m = AllMethods(type).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) throw new ArgumentException("no " + type.Name + "." + method + " taking " + args.Length + " arguments");
            object[] values = m.GetParameters().Select((p, i) => Parse(args[i], p.ParameterType)).ToArray();
            Messages.Call(target, m, values);
        }

        static IEnumerable<MethodInfo> AllMethods(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return m;
        }

        static Type Handler(string word)
        {
            int dot = word.LastIndexOf('.');
            if (dot <= 0) return null;
            string name = word.Substring(0, dot);
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t;
                try { t = a.GetTypes().FirstOrDefault(x => x.FullName == name && typeof(Component).IsAssignableFrom(x)); }
                catch (ReflectionTypeLoadException) { continue; }
                if (t != null) return t;
            }
            return null;
        }

        static object Parse(string s, Type t)
        {
            if (t == typeof(string)) return s;
            if (t == typeof(int)) return int.Parse(s, CultureInfo.InvariantCulture);
            if (t == typeof(float)) return Number(s);
            if (t == typeof(bool)) return bool.Parse(s);
            if (t.IsEnum) return Enum.Parse(t, s);
            GameObject go = Active(s);
            if (t == typeof(GameObject)) return go;
            return go.GetComponent(t) ?? throw new ArgumentException("no " + t.Name + " on " + s);
        }

        // What a player would read: the scene's name and every active Text with its GameObject's name.
        static void Screen()
        {
            var sb = new StringBuilder();
            sb.Append("[screen] ").Append(SceneManager.GetActiveScene().name).Append('\n');
            foreach (Text text in Object.FindObjectsOfType<Text>())
                if (text.enabled && !string.IsNullOrEmpty(text.text))
                    sb.Append("  ").Append(text.gameObject.name).Append(": ").Append(text.text.Replace("\n", " / ")).Append('\n');
            Console.Write(sb.ToString());
        }

        static List<string> Split(string line)
        {
            var words = new List<string>();
            var current = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char ch in line)
            {
                if (ch == '"') { quoted = !quoted; any = true; continue; }
                if (char.IsWhiteSpace(ch) && !quoted)
                {
                    if (any) words.Add(current.ToString());
                    current.Clear(); any = false;
                    continue;
                }
                current.Append(ch); any = true;
            }
            if (any) words.Add(current.ToString());
            return words;
        }
    }
}
