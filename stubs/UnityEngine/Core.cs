// Stand-in for Unity's engine: logging, attributes, assets (Sprite, Texture2D) and Application, with
// paths from settings that point at this machine. See README "Stand-ins" and "Settings".
using System;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine("Exception: " + exception);
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public abstract class PropertyAttribute : Attribute
    {
    }

    public class HeaderAttribute : PropertyAttribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    public class SpaceAttribute : PropertyAttribute
    {
        public readonly float height;

        public SpaceAttribute(float height)
        {
            this.height = height;
        }
    }

    public sealed class RangeAttribute : PropertyAttribute
    {
        public readonly float min;
        public readonly float max;

        public RangeAttribute(float min, float max)
        {
            this.min = min;
            this.max = max;
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }

        public int height { get; protected set; }
    }

    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>Missing art: a blank placeholder with a name.</summary>
    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        internal static Sprite Blank(string name)
        {
            return new Sprite { name = name, texture = new Texture2D(1, 1) { name = name } };
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { name = texture.name, texture = texture };
        }
    }

    public static class Application
    {
        /// <summary>Setting GAME_PERSISTENT_DATA_PATH; default GameSystems/persistent under the temp folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Engine.Setting("GAME_PERSISTENT_DATA_PATH", Engine.DefaultFolder("persistent"));
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        public static string version
        {
            get { return "1.0"; }
        }
    }
}
