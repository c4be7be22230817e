using UnityEngine;

namespace Tools
{
    /// <summary>
    /// The game's input module: it knows which object the pointer holds. An object reports the press it
    /// receives (Press) and its release (Release); as Unity's module processes a release in the frame's
    /// update, the held object is let go only at the next Update, so the physics step of that frame
    /// still sees it held.
    /// </summary>
    public class MyStandaloneInputModule : MonoBehaviour
    {
        public static MyStandaloneInputModule Instatce { get; private set; }

        private GameObject selected;
        private bool released;

        public GameObject GetSelectedGameObject
        {
            get { return selected; }
        }

        public void Press(GameObject target)
        {
            selected = target;
            released = false;
        }

        public void Release()
        {
            released = true;
        }

        private void Awake()
        {
            Instatce = this;
        }

        private void Update()
        {
            if (released)
            {
                selected = null;
                released = false;
            }
        }
    }
}
