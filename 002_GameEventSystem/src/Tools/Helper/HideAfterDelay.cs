/*
 * Deactivates the GameObject a configured delay after every enable, so re-showing it restarts the
 * timer.
 */
using UnityEngine;

namespace Tools.Helper 
{
    public class HideAfterDelay : MonoBehaviour 
    {
        [SerializeField]
        private float time = 1f;
        
        private void OnEnable()
        {
            Invoke("Hide", time);
        }

        private void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}
