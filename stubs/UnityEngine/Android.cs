// Device stand-in for Unity's AndroidJavaClass/AndroidJavaObject. It answers exactly the calls that
// SaveLoader.GetAndroidExternalPublicDir makes: the current activity, Environment.DIRECTORY_DOWNLOADS,
// getExternalStoragePublicDirectory(DIRECTORY_DOWNLOADS) and its getAbsolutePath. The downloads folder
// is the setting GAME_DOWNLOADS_DIR (default GameSystems/Download under the temp folder).
using System;
using System.IO;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private readonly string className;
        private readonly string path;

        /// <summary>
        /// The constructor only keeps the class name and a single string argument, unlike Unity,
        /// which creates the Java object through JNI.
        /// </summary>
        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            path = args != null && args.Length == 1 ? args[0] as string : null;
        }

        public T Call<T>(string methodName, params object[] args)
        {
            if (className == "java.io.File" && methodName == "getAbsolutePath")
            {
                return (T)(object)path;
            }
            throw Unanswered(methodName);
        }

        public T GetStatic<T>(string fieldName)
        {
            if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
            {
                return (T)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
            }
            if (className == "android.os.Environment" && fieldName == "DIRECTORY_DOWNLOADS")
            {
                return (T)(object)"Download";
            }
            throw Unanswered(fieldName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            if (className == "android.os.Environment" && methodName == "getExternalStoragePublicDirectory" && args.Length == 1 && (args[0] as string) == "Download")
            {
                string downloads = Path.GetFullPath(Engine.Setting("GAME_DOWNLOADS_DIR", Engine.DefaultFolder("Download")));
                return (T)(object)new AndroidJavaObject("java.io.File", downloads);
            }
            throw Unanswered(methodName);
        }

        private Exception Unanswered(string member)
        {
            return new AndroidJavaException("The device stand-in does not answer " + className + "." + member);
        }

        /// <summary>
        /// Dispose does nothing here, unlike Unity, where it releases the Java reference.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }

    public sealed class AndroidJavaException : Exception
    {
        public AndroidJavaException(string message) : base(message)
        {
        }
    }
}
