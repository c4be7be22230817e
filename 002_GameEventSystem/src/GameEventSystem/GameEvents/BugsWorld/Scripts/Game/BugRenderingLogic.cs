/*
 * Ties sprite draw order and z depth to local height, so lower objects draw in front, and tells
 * listeners when the height has moved enough to matter.
 */
using System;
using UnityEngine;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Game
{
    public class BugRenderingLogic : MonoBehaviour
    {
        [SerializeField]
        private SpriteRenderer skin;

        public event Action ChangedPositionEvent;

        private Transform myTransform;
        private float lastYPosition;

        public void Init()
        {
            myTransform = transform;
        }

        private void FixedUpdate()
        {
            // Updates only after a change of more than 0.1; lastYPosition starts at 0, so an
            // object placed within 0.1 of y=0 keeps its initial ordering until it moves.
            if (Mathf.Abs(lastYPosition - myTransform.localPosition.y) > 0.1f)
            {
                lastYPosition = myTransform.localPosition.y;
                ChangedPosition();
            }
        }

        private void ChangedPosition()
        {
            // Example: y=2.5 gives sortingOrder 17500 and z 250; y=-1 gives 21000 and z -100, so
            // the lower object draws on top.
            skin.sortingOrder = 20000 - Mathf.RoundToInt(lastYPosition*1000);
            var position = myTransform.localPosition;
            myTransform.localPosition = myTransform.localPosition.SetZ(Mathf.RoundToInt(position.y*100));

            ChangedPositionEvent?.Invoke();
        }

        public void SetSkin(Sprite newSprite)
        {
            skin.sprite = newSprite;
        }
    }
}
