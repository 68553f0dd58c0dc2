// Stand-in for the Unity engine's plain types and services that the scripts call: math, time,
// prefs, application, logging, render settings, audio, physics components and attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta || distance == 0)
            {
                return target;
            }
            float part = maxDistanceDelta / distance;
            return new Vector3(current.x + (target.x - current.x) * part, current.y + (target.y - current.y) * part, current.z + (target.z - current.z) * part);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    /// <summary>
    /// This stand-in keeps the Euler angles themselves, each from 0 to 360.
    /// </summary>
    public struct Quaternion
    {
        Vector3 angles;

        public Vector3 eulerAngles
        {
            get { return angles; }
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { angles = new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z)) };
        }

        static float Wrap(float angle)
        {
            // The % operator keeps the sign, so adding 360 maps, for example, -90 to 270.
            angle %= 360f;
            return angle < 0 ? angle + 360f : angle;
        }
    }

    public static class Mathf
    {
        public static float Clamp01(float value)
        {
            return Math.Max(0f, Math.Min(1f, value));
        }

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static double now;

        public static float deltaTime { get; internal set; }

        public static float time
        {
            get { return (float)now; }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Values live in memory and, once Load has named a file, in that file as key=value lines.
    /// </summary>
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, string> values = new Dictionary<string, string>();

        public static void Load(string file)
        {
            path = file;
            values.Clear();
            if (file != null && File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file).Where(l => l.Contains('=')))
                {
                    values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
            }
        }

        public static int GetInt(string key)
        {
            int value;
            int.TryParse(GetString(key), out value);
            return value;
        }

        public static string GetString(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : "";
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static void SetString(string key, string value)
        {
            string old;
            if (values.TryGetValue(key, out old) && old == value)
            {
                return;
            }
            values[key] = value;
            // The whole file is rewritten on every change. Unity writes PlayerPrefs to disk on
            // Save or on quit.
            if (path != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
            }
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>
        /// Set by Quit; the start ends the program when it sees it.
        /// </summary>
        public static bool quitRequested;

        public static NetworkReachability internetReachability
        {
            // Any available network interface counts as local area network, and
            // ReachableViaCarrierDataNetwork is never reported. Unity tells carrier data apart
            // from a local network.
            get { return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        public static void Quit()
        {
            quitRequested = true;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }
    }

    /// <summary>
    /// The log goes to standard error, like Unity's.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("error: " + message);
        }
    }

    public class Material : Object
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            float value;
            floats.TryGetValue(name, out value);
            return value;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Prints the sound that played.
    /// </summary>
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            // Prints the clip's name instead of playing audio.
            Console.WriteLine("sound: " + (clip == null ? "none" : clip.name));
        }

        public void Play()
        {
            Console.WriteLine("sound: " + gameObject.name);
        }
    }

    public class Collider : Component
    {
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// A plain flag with no physics behind it, unlike Unity's Rigidbody.
        /// </summary>
        public bool isKinematic;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }
}
