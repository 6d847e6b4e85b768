using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using BrateRel.vt.root;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using strange.extensions.context.impl;

namespace BrateRel.Player
{
    /// <summary>
    /// Does Unity's part for a player build: sets the data folder, registers the scenes, loads
    /// "_Starter" and steps frames, then takes the player's typed commands from standard input:
    ///   click Component.Method [arg]   calls a public method of the active component (a button)
    ///   type Object/Path text          types into the active input field at that path
    ///   frames N                       steps N frames in real time (1/60 s each)
    ///   dump [object]                  prints the active objects with their Text values
    ///   quit                           ends (so does the end of input, or the game's Application.Quit)
    /// Options: --data DIR (persistent data folder), --server URL (the game server's REST base, e.g.
    /// http://127.0.0.1:8080/rest, set on DebugRoot).
    /// </summary>
    public static class Program
    {
        private const int StartFrames = 5;

        /// <summary>
        /// The app's version name, the player build's version setting (Application.version).
        /// </summary>
        public const string Version = "1.0.0";

        public static int Main(string[] args)
        {
            string data = Path.Combine(Path.GetTempPath(), "BrateRelPlayer");
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--data" && i + 1 < args.Length)
                {
                    data = args[++i];
                }
                else if (args[i] == "--server" && i + 1 < args.Length)
                {
                    Scenes.Server = args[++i];
                }
                else
                {
                    Console.Error.WriteLine("usage: Player [--data DIR] [--server URL]");
                    return 2;
                }
            }
            Directory.CreateDirectory(data);
            Application.persistentDataPath = data;
            Application.version = Version;

            Scenes.RegisterAll();
            SceneManager.LoadScene("_Starter");
            PlayerLoop.Step(StartFrames);
            Console.Write(Boot());

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                if (words[0] == "quit")
                {
                    break;
                }
                try
                {
                    Run(words);
                }
                catch (Exception e)
                {
                    Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                    Console.WriteLine("error: " + inner);
                }
                if (Application.isQuitting)
                {
                    break;
                }
            }
            return 0;
        }

        private static void Run(string[] words)
        {
            switch (words[0])
            {
                case "frames":
                    Frames(words.Length > 1 ? int.Parse(words[1]) : 1);
                    break;
                case "dump":
                    Console.Write(Dump(words.Length > 1 ? string.Join(" ", words.Skip(1)) : null));
                    break;
                case "click":
                    Click(words[1], words.Length > 2 ? words[2] : null);
                    break;
                case "type":
                    Type(words[1], words.Length > 2 ? words[2] : string.Empty);
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }

        /// <summary>
        /// Steps the frames in real time (1/60 s each), as a player runs, so server replies and
        /// downloads arrive while they run.
        /// </summary>
        public static void Frames(int count)
        {
            Stopwatch clock = Stopwatch.StartNew();
            for (int i = 1; i <= count; i++)
            {
                PlayerLoop.Step();
                int ahead = (int)(i * 1000L / 60 - clock.ElapsedMilliseconds);
                if (ahead > 0)
                {
                    Thread.Sleep(ahead);
                }
            }
        }

        /// <summary>
        /// What the boot set: the frame rate, and the sound switches read from PlayerPrefs
        /// (BGMSwitch, SESwitch, VoiceSwitch) into the root context's setting model.
        /// </summary>
        public static string Boot()
        {
            Root root = UnityEngine.Object.FindObjectOfType<Root>();
            CrossContext context = root == null ? null : root.context as CrossContext;
            if (context == null)
            {
                return "boot: no root context" + Environment.NewLine;
            }
            ILocalSettingModel setting = context.injectionBinder.GetInstance<ILocalSettingModel>();
            return string.Format("boot: targetFrameRate {0}, vSyncCount {1}{2}sound switches from PlayerPrefs (BGMSwitch, SESwitch, VoiceSwitch): BGM {3}, SE {4}, voice {5}{2}",
                Application.targetFrameRate, QualitySettings.vSyncCount, Environment.NewLine,
                OnOff(setting.isBgmOn), OnOff(setting.isSeOn), OnOff(setting.isVoiceOn));
        }

        private static string OnOff(bool on)
        {
            return on ? "on" : "off";
        }

        /// <summary>
        /// Calls the method on the first active component of the named type; a static class (such as
        /// NavigationDialogUtils for the open dialog) gets its static method called.
        /// </summary>
        public static object Click(string target, string arg)
        {
            int dot = target.LastIndexOf('.');
            if (dot <= 0)
            {
                throw new ArgumentException("click needs Component.Method");
            }
            Type type = FindType(target.Substring(0, dot));
            string methodName = target.Substring(dot + 1);
            object instance = null;
            if (!(type.IsAbstract && type.IsSealed))
            {
                instance = UnityEngine.Object.FindObjectOfType(type);
                if (instance == null)
                {
                    throw new InvalidOperationException("no active " + type.Name);
                }
            }
            BindingFlags flags = BindingFlags.Public | (instance == null ? BindingFlags.Static : BindingFlags.Instance);
            MethodInfo method = type.GetMethods(flags)
                .Where(m => m.Name == methodName && m.GetParameters().Length == (arg == null ? 0 : 1))
                .FirstOrDefault();
            if (method == null)
            {
                throw new MissingMethodException(type.Name, methodName);
            }
            object[] values = arg == null ? new object[0] : new[] { Parse(arg, method.GetParameters()[0].ParameterType) };
            return method.Invoke(instance, values);
        }

        /// <summary>
        /// Types the text into the active input field (or text) at the object path, as a player's
        /// keyboard does; the field's Text child shows it.
        /// </summary>
        public static void Type(string path, string text)
        {
            GameObject found = GameObject.Find(path);
            if (found == null)
            {
                throw new InvalidOperationException("no active object " + path);
            }
            // A Text is typed into as it is; anything else is an input field (a placeholder gains
            // one), whose Text child shows what was typed. A blank Text the engine gave an unassigned
            // field compares equal to null, yet it is the object the field reads.
            Text own = found.GetComponents<Text>().FirstOrDefault();
            if (!ReferenceEquals(own, null))
            {
                own.text = text;
                return;
            }
            InputField field = found.GetComponent<InputField>();
            field.text = text;
            Text shown = Enumerable.Range(0, found.transform.childCount).Select(i => found.transform.GetChild(i))
                .Where(c => c.name == "Text").SelectMany(c => c.GetComponents<Text>()).FirstOrDefault();
            if (shown != null)
            {
                shown.text = text;
            }
        }

        private static object Parse(string text, Type type)
        {
            if (type == typeof(string))
            {
                return text;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text, true);
            }
            return Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        private static Type FindType(string name)
        {
            Assembly[] assemblies = { typeof(Root).Assembly, typeof(GameObject).Assembly };
            foreach (Assembly assembly in assemblies)
            {
                Type type = assembly.GetTypes().FirstOrDefault(t => t.Name == name || t.FullName == name);
                if (type != null)
                {
                    return type;
                }
            }
            throw new ArgumentException("unknown type: " + name);
        }

        /// <summary>
        /// The active objects as an indented tree, each with its Text value when it has one; with a
        /// name, only the tree of the first active object of that name (or path).
        /// </summary>
        public static string Dump(string name)
        {
            StringBuilder sb = new StringBuilder();
            if (name != null)
            {
                GameObject found = GameObject.Find(name);
                if (found == null)
                {
                    return "no active object " + name + Environment.NewLine;
                }
                Dump(found.transform, 0, sb);
                return sb.ToString();
            }
            sb.Append("scene ").Append(SceneManager.GetActiveScene().name).AppendLine();
            foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
            {
                if (go.transform.parent == null)
                {
                    Dump(go.transform, 0, sb);
                }
            }
            return sb.ToString();
        }

        private static void Dump(Transform t, int depth, StringBuilder sb)
        {
            if (!t.gameObject.activeInHierarchy)
            {
                return;
            }
            sb.Append(' ', depth * 2).Append(t.name);
            foreach (Text text in t.GetComponents<Text>())
            {
                sb.Append(" \"").Append(text.text).Append('"');
            }
            sb.AppendLine();
            for (int i = 0; i < t.childCount; i++)
            {
                Dump(t.GetChild(i), depth + 1, sb);
            }
        }
    }
}
