// TEMPORARY SKELETON
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId) { throw new System.NotImplementedException(); }
        public static bool IsReady(string placementId) { throw new System.NotImplementedException(); }
        public static void Show(string placementId) { throw new System.NotImplementedException(); }
        public static void Show(string placementId, ShowOptions showOptions) { throw new System.NotImplementedException(); }
    }
    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }
    public enum ShowResult
    {
        Finished,
    }
}
namespace UnityEngine.Purchasing.MiniJSON
{
    public static class Json
    {
        public static object Deserialize(string json) { throw new System.NotImplementedException(); }
    }
}
namespace UnityEngine
{
    public sealed class Camera : UnityEngine.Behaviour
    {
        public static Camera main { get; set; }
    }
    public sealed class Canvas : UnityEngine.Behaviour
    {
        public Camera worldCamera { get; set; }
        public static void ForceUpdateCanvases() { throw new System.NotImplementedException(); }
    }
    public sealed class CircleCollider2D : UnityEngine.Collider2D
    {
    }
    public class Collider2D : UnityEngine.Behaviour
    {
        public Bounds bounds { get; set; }
    }
    public sealed class ExecuteInEditMode : System.Attribute
    {
    }
    public class RemoteSettings
    {
        public delegate void UpdatedEventHandler();
        public static event UpdatedEventHandler Updated;
        public static int GetInt(string key, int defaultValue) { throw new System.NotImplementedException(); }
        public static float GetFloat(string key, float defaultValue) { throw new System.NotImplementedException(); }
    }

    public class Renderer : UnityEngine.Component
    {
        public bool enabled { get; set; }
        public int sortingOrder { get; set; }
    }
    public sealed class RequireComponent : System.Attribute
    {
        public RequireComponent(Type requiredComponent) { throw new System.NotImplementedException(); }
    }
    public enum RuntimeInitializeLoadType
    {
        BeforeSceneLoad,
    }
    public class RuntimeInitializeOnLoadMethodAttribute : System.Attribute
    {
        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) { throw new System.NotImplementedException(); }
    }
    public sealed class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
    }
    public static class Social
    {
        public static UnityEngine.SocialPlatforms.ILocalUser localUser { get; set; }
    }
    public sealed class SpriteRenderer : UnityEngine.Renderer
    {
        public Sprite sprite { get; set; }
    }
    public enum SystemLanguage
    {
        Unknown,
    }
}
namespace UnityEngine.EventSystems
{
    public abstract class BaseRaycaster : UnityEngine.EventSystems.UIBehaviour
    {
        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
    }
    public class Physics2DRaycaster : UnityEngine.EventSystems.BaseRaycaster
    {
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) { throw new System.NotImplementedException(); }
    }
    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }
}
namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text { get; set; }
    }
    public class UnityWebRequest : System.IDisposable
    {
        public static UnityWebRequest Get(string uri) { throw new System.NotImplementedException(); }
        public int timeout { get; set; }
        public UnityWebRequestAsyncOperation SendWebRequest() { throw new System.NotImplementedException(); }
        public bool isNetworkError { get; set; }
        public bool isHttpError { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public void Dispose() { throw new System.NotImplementedException(); }
    }
    public class UnityWebRequestAsyncOperation : UnityEngine.AsyncOperation
    {
    }
}
namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser : UnityEngine.SocialPlatforms.IUserProfile
    {
    }
    public interface IUserProfile
    {
        string id { get; }
    }
}
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Text { }
}
