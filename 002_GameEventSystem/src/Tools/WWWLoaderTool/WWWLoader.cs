/*
 * Downloads a URL's text and reports it to a callback with a success or failure status. Load
 * creates one hidden host GameObject on first use, keeps it across scene loads, and starts the
 * request coroutine on it, so several calls can run at once.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace Tools.WWWLoaderTool
{
    public class WWWLoader : MonoBehaviour
    {
        private static WWWLoader instance;
        
        public static void Load(string link, float breakTime, Action<WWWLoaderResult> callback)
        {
            if (instance == null)
            {
                var go = new GameObject("WWWLoader");
                instance = go.AddComponent<WWWLoader>();
                DontDestroyOnLoad(go);
            }

            // Running on the persistent host means the callback still arrives after the caller is
            // destroyed.
            instance.StartCoroutine(instance.Loading(link, breakTime, callback));
        }
        
        private IEnumerator Loading(string link, float breakTime, Action<WWWLoaderResult> callback)
        {
            UnityWebRequest www = UnityWebRequest.Get(link);
            // Truncated to whole seconds, e.g. 2.9 becomes 2 and 0.5 becomes 0, which disables the
            // timeout.
            www.timeout = (int) breakTime;
            
            yield return www.SendWebRequest();
            
            // Failures report an empty Result. The request is disposed even when the callback throws.
            try
            {
                if (www.isNetworkError || www.isHttpError)
                {
                    callback?.Invoke(new WWWLoaderResult
                    {
                        Status = WWWLoaderResultStatus.Fail,
                        Result = ""
                    });
                }
                else
                {
                    callback?.Invoke(new WWWLoaderResult
                    {
                        Status = WWWLoaderResultStatus.Success,
                        Result = www.downloadHandler.text
                    });
                }
            }
            finally
            {
                www.Dispose();
            }
        }
    }
}
