// Stand-in for Unity's rendering and 2D physics classes (Camera, Canvas, Renderer, SpriteRenderer,
// Collider2D, CircleCollider2D, Screen): they hold their values and draw nothing. Camera.main is one
// camera object made on demand; a 2D collider's bounds are centred on its object's world position;
// Screen's size comes from the settings GAME_SCREEN_WIDTH and GAME_SCREEN_HEIGHT (default 1080x1920).
// See README "Stand-ins" and "Settings".
using System;
using System.Globalization;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        /// <summary>The first active, enabled camera tagged MainCamera; made on first use if there is none.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject root in Engine.Roots)
                {
                    foreach (Camera camera in root.GetComponentsInChildren<Camera>(false))
                    {
                        if (camera.enabled && camera.CompareTag("MainCamera"))
                        {
                            return camera;
                        }
                    }
                }
                GameObject made = new GameObject("Main Camera");
                made.tag = "MainCamera";
                made.transform.position = new Vector3(0f, 0f, -10f);
                return made.AddComponent<Camera>();
            }
        }
    }

    public sealed class Canvas : Behaviour, ICopyable
    {
        public Camera worldCamera { get; set; }

        /// <summary>Unity lays out the canvases here; the stand-in draws nothing, so there is nothing to lay out.</summary>
        public static void ForceUpdateCanvases()
        {
        }

        void ICopyable.CopyTo(object copy, Func<object, object> remap)
        {
            ((Canvas)copy).worldCamera = (Camera)remap(worldCamera);
        }
    }

    public class Renderer : Component, ICopyable
    {
        public bool enabled { get; set; } = true;

        public int sortingOrder { get; set; }

        void ICopyable.CopyTo(object copy, Func<object, object> remap)
        {
            CopyState((Renderer)copy);
        }

        internal virtual void CopyState(Renderer copy)
        {
            copy.enabled = enabled;
            copy.sortingOrder = sortingOrder;
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }

        public Color color { get; set; } = Color.white;

        internal override void CopyState(Renderer copy)
        {
            base.CopyState(copy);
            SpriteRenderer other = (SpriteRenderer)copy;
            other.sprite = sprite;
            other.color = color;
        }
    }

    public class Collider2D : Behaviour, ICopyable
    {
        /// <summary>A box centred on the object's world position, as large as the collider (flat in z).</summary>
        public Bounds bounds
        {
            get
            {
                Vector2 size = WorldSize();
                return new Bounds(transform.position, new Vector3(size.x, size.y, 0f));
            }
        }

        /// <summary>The collider's width and height in world units.</summary>
        internal virtual Vector2 WorldSize()
        {
            return Vector2.zero;
        }

        void ICopyable.CopyTo(object copy, Func<object, object> remap)
        {
            CopyState((Collider2D)copy);
        }

        internal virtual void CopyState(Collider2D copy)
        {
        }
    }

    public sealed class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override Vector2 WorldSize()
        {
            Vector3 scale = transform.lossyScale;
            float diameter = 2f * radius * Mathf.Max(Mathf.Abs(scale.x), Mathf.Abs(scale.y));
            return new Vector2(diameter, diameter);
        }

        internal override void CopyState(Collider2D copy)
        {
            ((CircleCollider2D)copy).radius = radius;
        }
    }

    public static class Screen
    {
        /// <summary>Setting GAME_SCREEN_WIDTH, in pixels; default 1080.</summary>
        public static int width
        {
            get { return Pixels("GAME_SCREEN_WIDTH", 1080); }
        }

        /// <summary>Setting GAME_SCREEN_HEIGHT, in pixels; default 1920.</summary>
        public static int height
        {
            get { return Pixels("GAME_SCREEN_HEIGHT", 1920); }
        }

        private static int Pixels(string variable, int defaultValue)
        {
            int value;
            string text = Engine.Setting(variable, defaultValue.ToString(CultureInfo.InvariantCulture));
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) && value > 0 ? value : defaultValue;
        }
    }
}
