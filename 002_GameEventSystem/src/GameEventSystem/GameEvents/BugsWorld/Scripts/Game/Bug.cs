/*
 * Drives one pooled bug creature. Init wires its rendering, tap and drag input and amber spawner
 * once. BecomeNewCreature later loads a save item, sets scale and skin from the event's creature
 * table, and starts the movement AI. Taps and drags pause and resume the AI. A tap also pays amber
 * through the owner's callback and shows a pooled amber object, and a tap or drag end asks the
 * owner for a merge partner. Hide removes the AI subscriptions and deactivates the object, which
 * is how the pool knows the bug is free again.
 */
using CoreScripts.PlayerData;
using DG.Tweening;
using GameEventSystem.Core;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Managers;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Models;
using GameEventSystem.GameEvents.WorldOfRaptors.Scripts.DB;
using System;
using UnityEngine;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Game
{
    public class Bug : MonoBehaviour
    {
        [SerializeField]
        private BugRenderingLogic bugRenderingLogic;
        [SerializeField]
        private CircleCollider2D collider;

        [SerializeField]
        private SoundName clickSound;
        [SerializeField]
        private SoundName mergeSound;

        public int GetId { get { return id; } }

        private int id;
        private Transform myTransform;
        private TapDragLogic tapDragLogic;
        private CatAI bugAI;
        private BugItem bugSaveItem;
        private EventCreatureDBItem bugDBItem;
        private BugAmberGeneratorLogic amberGeneratorLogic;

        private Action clickCountCallback;
        private Action<Bug> findPairCallback;
        private Action<double> addAmberCallback;

        public void Init(BugsWorldPool pool)
        {
            myTransform = transform;
            
            bugRenderingLogic.Init();
            // Keeps the save item's position in step with the transform; before the first
            // BecomeNewCreature there is no save item, so updates are dropped.
            bugRenderingLogic.ChangedPositionEvent += () =>
            {
                if(bugSaveItem == null)
                {
                    return;
                }

                bugSaveItem.Position = myTransform.localPosition.ToMyVector3();
            };

            // The tap/drag component is added at runtime once per pooled bug, so its Init and the
            // sound handler stay across every creature this bug becomes.
            tapDragLogic = gameObject.AddComponent<TapDragLogic>();
            tapDragLogic.Init();
            tapDragLogic.ClickEvent += () =>
            {
                SoundController.Play2D(clickSound);
            };

            amberGeneratorLogic = new BugAmberGeneratorLogic(pool.GetAmberObject);
        }

        public BugItem GetBugSaveItem()
        {
            return bugSaveItem;
        }

        public void SetClickCountCallback(Action callback)
        {
            clickCountCallback = callback;
        }

        public void SetFindPairCallback(Action<Bug> callback)
        {
            findPairCallback = callback;
        }

        public void SetAddAmberCallback(Action<double> callback)
        {
            addAmberCallback = callback;
        }

        public Vector2 GetPosition { get { return myTransform.localPosition; } }
        public Vector2 GetCenterPosition { get { return tapDragLogic.bounds.center; } }

        /// <summary>
        /// The creature table is indexed by the save item's id, so the id decides scale and skin;
        /// the save item is kept by reference and later receives position updates.
        /// </summary>
        public void BecomeNewCreature(BugItem creatureItem, bool withPlaySound)
        {
            bugSaveItem = creatureItem;

            gameObject.SetActive(true);
            id = creatureItem.Id;
            
            bugDBItem = GameEventSystem.GetGameEventControllerAs<BugsWorldEventController>(TypeGameEvent.BugsWorld).Creatures[bugSaveItem.Id];
            
            myTransform.localPosition = bugSaveItem.Position.ToVector3();
            myTransform.localScale = Vector3.one * bugDBItem.Scale;
            bugRenderingLogic.SetSkin(bugDBItem.Skin);

            if (withPlaySound)
            {
                SoundController.Play2D(mergeSound);
            }

            StartAI();
        }

        public void StartAI()
        {
            // StopAI first removes every handler the previous AI added, so calling StartAI again,
            // as each BecomeNewCreature does, leaves no duplicate subscriptions or second AI.
            StopAI();

            bugAI = new CatAI(myTransform, TypeAI.Greedy);
            bugAI.CatGivesCoinEvent += bugAI.Resume;
            // ClickEvent handlers run in subscription order: the sound from Init, pause, coin,
            // click count, then WantToFindPair last, so a merge that hides this bug happens after
            // the coin is paid.
            tapDragLogic.ClickEvent += bugAI.Pause;
            tapDragLogic.ClickEvent += GenerateCoin;
            // The click counter is subscribed only if it was set before StartAI, as SpawnBug does.
            if (clickCountCallback != null)
            {
                tapDragLogic.ClickEvent += clickCountCallback;
            }
            tapDragLogic.DragEvent += bugAI.Pause;
            tapDragLogic.EndDragEvent += bugAI.Resume;
            tapDragLogic.StartDragEvent += bugAI.Pause;

            tapDragLogic.EndDragEvent += WantToFindPair;
            tapDragLogic.ClickEvent += WantToFindPair;

            bugAI.StartAI();
        }

        /// <summary>
        /// Mirrors StartAI's subscriptions one for one; any handler added there must also be
        /// removed here or it survives into the next creature.
        /// </summary>
        private void StopAI()
        {
            if (bugAI == null) return;
            tapDragLogic.StartDragEvent -= bugAI.Pause;
            tapDragLogic.DragEvent -= bugAI.Pause;
            tapDragLogic.EndDragEvent -= bugAI.Resume;
            tapDragLogic.ClickEvent -= bugAI.Pause;
            tapDragLogic.ClickEvent -= GenerateCoin;
            if (clickCountCallback != null)
            {
                tapDragLogic.ClickEvent -= clickCountCallback;
            }
            bugAI.CatGivesCoinEvent -= bugAI.Resume;

            tapDragLogic.EndDragEvent -= WantToFindPair;
            tapDragLogic.ClickEvent -= WantToFindPair;

            bugAI.Dispose();
            bugAI = null;
        }

        private void WantToFindPair()
        {
            findPairCallback?.Invoke(this);
        }

        /// <summary>
        /// Example: for id 3 the amount comes from Balance.GetAmbersForClick(3), is added to the
        /// data through the owner's callback, and the same amount is shown on an amber object above
        /// the collider.
        /// </summary>
        private void GenerateCoin()
        {
            bugAI.StartGiveCoinAnimate();

            var value = Balance.GetAmbersForClick(id);
            addAmberCallback.Invoke(value);

            var bounds = collider.bounds;
            amberGeneratorLogic.GenerateAmber(bounds.min, bounds.max, value);
        }

        /// <summary>
        /// Deactivating the object marks it free for BugsWorldPool.GetBug; the click-count callback
        /// is left set and is reassigned by the next SpawnBug.
        /// </summary>
        public void Hide()
        {
            StopAI();

            findPairCallback = null;
            addAmberCallback = null;
            gameObject.SetActive(false);
        }
    }
}
