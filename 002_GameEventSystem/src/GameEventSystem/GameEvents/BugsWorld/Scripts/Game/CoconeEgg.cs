/*
 * A tappable pooled egg: the first accepted pointer press plays a sound and raises EggOpenedEvent
 * once, after which the egg stays blocked and its subscribers are cleared.
 */
using CoreScripts.PlayerData;
using DG.Tweening;
using GameEventSystem.Core;
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Game
{
    public class CoconeEgg : MonoBehaviour, IPointerDownHandler
    {
        [SerializeField]
        private BugRenderingLogic eggRenderingLogic;
        [SerializeField]
        private SoundName clickSound;

        public event Action<CoconeEgg> EggOpenedEvent;

        private Transform myTransform;
        private int indexEgg;
        /// <summary>
        /// Set on every accepted press and not cleared by Show or Hide, so callers must call
        /// UnblockEgg after showing a reused egg, as LoadElements does and CreateEgg's tween does
        /// on completion.
        /// </summary>
        private bool isBlocked;

        public void Init()
        {
            myTransform = transform;
            eggRenderingLogic.Init();
        }

        public void Show(int index)
        {
            indexEgg = index;
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            // Resets the index to -1, drops subscribers so a reused egg starts with none, and
            // kills any running position tween before deactivating.
            indexEgg = -1;
            EggOpenedEvent = null;
            myTransform.DOKill();
            gameObject.SetActive(false);
        }

        public void SetPosition(Vector3 position)
        {
            myTransform.localPosition = position;
        }

        public void BlockEgg()
        {
            isBlocked = true;
        }

        public void UnblockEgg()
        {
            isBlocked = false;
        }

        public int GetIndex { get { return indexEgg; } }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (isBlocked) return;
            BlockEgg();

            SoundController.Play2D(clickSound);

            // Clearing pointerDrag keeps this press from starting a drag on the egg.
            eventData.pointerDrag = null;
            EggOpenedEvent?.Invoke(this);
            EggOpenedEvent = null;
        }
    }
}
