/*
 * Turns the object 40 degrees about z at fixed intervals while enabled; disabling stops the loop.
 */
using System.Collections;
using UnityEngine;

namespace Tools.LoadingAnimation
{
    public class LoadingAnimation : MonoBehaviour
    {
        [SerializeField]
        private float speed = 1f;
        
        private void OnEnable()
        {
            StartCoroutine("Rotation");
        }
        
        private IEnumerator Rotation()
        {
            // speed is the pause between steps in seconds, so larger values turn slower.
            var dt = new WaitForSeconds(speed);
            while (true)
            {
                yield return dt;
                
                Vector3 rot = transform.localEulerAngles;
                rot.z += 40;
                // Wraps the angle, e.g. 340 + 40 = 380 becomes 20.
                rot.z %= 360;
                transform.localEulerAngles = rot;
            }
        }
        
        private void OnDisable()
        {
            StopAllCoroutines();
        }
    }
}
