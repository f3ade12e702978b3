/*
 * Turns text lines into game input and printed reports. Main sizes the screen, and Start boots the
 * host with the menu and ride scenes and then loads the menu. Each later line goes to Run until
 * the input ends or Host.quit is set. Run changes host input (touch, tilt, a key), advances whole
 * frames through Host.Frame, calls a script's method or message directly, or writes PlayerPrefs.
 * Show prints what those frames left on screen and in sound, and the heard map carries over
 * between Show calls.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The host's part: registers scene 1 (menu) and scene 2 (ride), loads scene 1 and plays a
    /// player's commands, one a line, until the input ends or the game quits.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Per audio source, how many of its oneShots Show has already printed, so each one-shot
        /// sound is listed once across calls.
        /// </summary>
        static readonly Dictionary<AudioSource, int> heard = new Dictionary<AudioSource, int>();

        public static void Main(string[] args)
        {
            // Both arguments are needed, width then height; with fewer than two, even with one,
            // the size is 1080 by 1920.
            Start(args.Length > 1 ? int.Parse(args[0]) : 1080, args.Length > 1 ? int.Parse(args[1]) : 1920);
            string line;
            // Host.quit is tested before reading, so a quit inside a command ends the loop without
            // waiting for another line.
            while (!Host.quit && (line = Console.ReadLine()) != null)
                Run(line);
        }

        public static void Start(int width, int height)
        {
            // Boot clears the scene table, so the scenes are registered after it and before
            // LoadScene(1).
            Host.Boot(width, height);
            Host.RegisterScene(1, Scenes.Menu);
            Host.RegisterScene(2, Scenes.Ride);
            SceneManager.LoadScene(1);
        }

        public static void Run(string line)
        {
            string[] p = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0)
                return;
            string arg = p.Length > 1 ? p[1] : "";
            switch (p[0])
            {
                case "frames": Frames(int.Parse(arg)); break;
                // Seconds become whole 0.02 s frames: 1.5 gives 75 frames, while 0.005 gives 0.25,
                // which rounds to no frame.
                case "seconds": Frames((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Host.FrameTime)); break;
                case "press": Input.Touch(true); break;
                case "release": Input.Touch(false); break;
                case "tilt": Input.acceleration = new Vector3(float.Parse(arg, CultureInfo.InvariantCulture), 0, 0); break;
                // Host.Frame clears keyDown at its end, so the press lasts exactly this one frame;
                // any key but escape falls to the unknown-command case.
                case "key" when arg == "escape":
                    Input.PressKey(KeyCode.Escape);
                    Frames(1);
                    break;
                case "tap": Tap(arg, p.Skip(2).ToArray()); break;
                // Find gives null when no BikeMove exists, so this command works only in the ride
                // scene.
                case "hit": Host.Send(Find<BikeMove>().gameObject, "OnTriggerEnter", new GameObject(arg).AddComponent<BoxCollider>()); break;
                case "focus":
                    // ToList copies the list first, so handlers that add or remove objects don't
                    // disturb the loop.
                    foreach (GameObject o in Host.Objects.ToList())
                        Host.Send(o, "OnApplicationFocus", true);
                    break;
                // The value is the rest of the line: "pref Level 3" stores the int 3, and "pref
                // Name A B" stores the string "A B".
                case "pref" when p.Length > 2:
                    string value = string.Join(" ", p.Skip(2));
                    if (int.TryParse(value, out int number))
                        PlayerPrefs.SetInt(arg, number);
                    else
                        PlayerPrefs.SetString(arg, value);
                    break;
                case "show": Show(); break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }

        static void Frames(int n)
        {
            for (int i = 0; i < n && !Host.quit; i++)
                Host.Frame();
        }

        /// <summary>The scene's object of that script, the active one first.</summary>
        public static T Find<T>() where T : Component =>
            Host.Objects.Select(o => o.GetComponent<T>()).Where(c => c != null).OrderBy(c => !c.gameObject.activeInHierarchy).FirstOrDefault();

        /// <summary>A UI button: the public handler on the scene's object of that class, with the button's argument if it takes one.</summary>
        static void Tap(string handler, string[] args)
        {
            string[] parts = handler.Split('.');
            // The class is matched by its plain type name; active objects win, and OrderBy keeps
            // scene order among equals.
            MonoBehaviour target = Host.Objects.SelectMany(o => o.GetComponents<MonoBehaviour>())
                .Where(b => b.GetType().Name == parts[0]).OrderBy(b => !b.gameObject.activeInHierarchy).FirstOrDefault();
            // Overloads are told apart only by parameter count, matched against the words after
            // the handler; a handler without a dot finds nothing.
            MethodInfo method = parts.Length == 2 ? target?.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == args.Length) : null;
            // Each word is converted to its parameter's type with invariant culture, so "0.5"
            // reaches a float parameter as 0.5.
            if (method == null)
                Console.WriteLine("no button " + handler + " in this scene");
            else
                method.Invoke(target, method.GetParameters().Select((q, i) => Convert.ChangeType(args[i], q.ParameterType, CultureInfo.InvariantCulture)).ToArray());
        }

        /// <summary>Prints the screen: the active canvas, what OnGUI drew, the sounds, the bike and the cars.</summary>
        static void Show()
        {
            Console.WriteLine($"time {Time.time:F2} s");
            foreach (Canvas canvas in Host.Objects.Select(o => o.GetComponent<Canvas>()).Where(c => c != null && c.gameObject.activeInHierarchy))
            {
                Console.WriteLine("canvas " + canvas.name);
                Tree(canvas.transform, "");
            }
            foreach ((Texture texture, Rect rect) in Host.drawn)
                Console.WriteLine($"gui {texture.name} {rect}");
            foreach (AudioSource s in Host.Objects.SelectMany(o => o.GetComponents<AudioSource>()))
            {
                if (s.isPlaying)
                    Console.WriteLine($"sound {s.clip?.name ?? s.name}{(s.loop ? " (loop)" : "")}");
                heard.TryGetValue(s, out int seen);
                // If oneShots shrank below what was seen, all are printed again. Seen 3 with 5
                // clips prints the 4th and 5th; seen 3 with 2 clips prints both.
                foreach (AudioClip clip in s.oneShots.Skip(seen <= s.oneShots.Count ? seen : 0))
                    Console.WriteLine("sound " + clip.name + " (once)");
                heard[s] = s.oneShots.Count;
            }
            BikeMove bike = Find<BikeMove>();
            if (bike == null)
                return;
            string body = bike.RM.allBikeBody.First(b => b.activeSelf).name;
            Console.WriteLine($"bike {body} {bike.transform.position} score {bike.Score} RoadSpeed {bike.RM.RoadSpeed} CarSpeed {bike.RM.CarSpeed}");
            for (int i = 0; i < 10; i++)
            {
                // Cars are found by the digit in the name's fourth character, Car0 to Car9 as
                // Scenes names them, so they print in number order.
                GameObject car = Host.Objects.First(o => o.GetComponent<IgnoreCarCollision>() != null && o.name[3] == '0' + i);
                string lit = Lit(bike.Left_side_light[i], bike, " left indicator") + Lit(bike.Right_side_light[i], bike, " right indicator");
                Console.WriteLine($"{car.name} {car.transform.position}{lit}");
            }
        }

        /// <summary>
        /// An indicator counts as lit only when its material is the bike's lighting and its Halo is
        /// enabled; either condition alone prints nothing.
        /// </summary>
        static string Lit(Renderer light, BikeMove bike, string side) =>
            light.material == bike.lighting && ((Behaviour)light.GetComponent("Halo")).enabled ? side : "";

        static void Tree(Transform parent, string path)
        {
            for (int i = 0; i < parent.childCount; i++)
            {
                GameObject o = parent.GetChild(i).gameObject;
                if (!o.activeSelf || o.name == "-")
                    continue;
                string here = path + o.name;
                Text text = o.GetComponent<Text>();
                Image image = o.GetComponent<Image>();
                Console.WriteLine("  " + here + (text?.text != null ? $" \"{text.text}\"" : "") + (image?.sprite != null ? $" [{image.sprite.name}]" : ""));
                Tree(o.transform, here + "/");
            }
        }
    }
}
