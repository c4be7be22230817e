/*
 * Watches drag and drop to report a creature released near this object. Each physics tick it
 * stores whatever the input module has selected. On the first tick with nothing selected it checks
 * that last object; if it is tagged "cat", close enough and not already merging, it raises
 * OnCreatureCanBeMergedEvent with its Cat.
 */
using System;
using Tools;
using UnityEngine;

namespace GameEventSystem.GameEvents.SpiderEnemy.Scripts.Game
{
    public class MergeWithPlatformDetector : MonoBehaviour
    {
        public Action<Cat> OnCreatureCanBeMergedEvent;
        
        private GameObject lastSelectedObject;
        
        private void FixedUpdate()
        {
            if (MyStandaloneInputModule.Instatce == null)
            {
                throw new UnityException("MyStandaloneInputModule instance is null");
            }
            
            // Drag object
            if (MyStandaloneInputModule.Instatce.GetSelectedGameObject != null)
            {
                lastSelectedObject = MyStandaloneInputModule.Instatce.GetSelectedGameObject;
                return;
            }
            
            // Drag complite
            if (lastSelectedObject == null)
            {
                return;
            }
            
            if (lastSelectedObject.tag != null && string.Equals(lastSelectedObject.tag, "cat") )
            {
                CheckMerge();
            }
            
            // Cleared so that one release is checked once, not on every later tick.
            lastSelectedObject = null;
        }

        private void CheckMerge()
        {
            // Compares squared distance with z ignored: 50 / 25f is 2, so the release must lie
            // within about 1.41 units.
            if ((transform.position.SetZ(0) - lastSelectedObject.transform.position.SetZ(0)).sqrMagnitude > 50 / 25f)
            {
                return;
            }
            
            var cat = lastSelectedObject.GetComponent<Cat>();
            if (cat.IsMergingCat)
            {
                return;
            }
            
            OnCreatureCanBeMergedEvent?.Invoke(cat);
        }

        private void OnDestroy()
        {
            OnCreatureCanBeMergedEvent = null;
        }
    }
}
