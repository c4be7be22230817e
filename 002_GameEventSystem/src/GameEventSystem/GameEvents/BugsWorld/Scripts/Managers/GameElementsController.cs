/*
 * Connects saved BugsWorld data to pooled scene objects. LoadElements rebuilds eggs and bugs from
 * the data, new eggs and bugs are stored in the data and then shown, and opening an egg turns it
 * into a bug of id 0. Each spawned bug reports taps for statistics, adds amber to the data and
 * asks for a merge partner. Merging two equal bugs that touch replaces them with one bug of the
 * next id and adds score.
 */
using CoreScripts.PlayerData;
using DG.Tweening;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Game;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Models;
using GameEventSystem.GameEvents.BugsWorld.Scripts.Save.Wrappers;
using System;
using UnityEngine;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Managers
{
    public class GameElementsController : IDisposable
    {
        private BugsWorldPool pool;
        private BugsWorldDataWrapper data;

        public GameElementsController(BugsWorldPool pool, BugsWorldDataWrapper data)
        {
            this.pool = pool;
            this.data = data;
        }

        public void LoadElements()
        {
            // Saved eggs come back unblocked at their stored positions; bugs spawn without the
            // merge sound.
            foreach (var egg in data.GetEggs())
            {
                var newEgg = pool.GetEgg();
                newEgg.SetPosition(egg.Position.ToVector3());
                newEgg.Show(egg.Index);
                newEgg.UnblockEgg();
                newEgg.EggOpenedEvent += OpenEggHandler;
            }
            foreach (var bugItem in data.GetBugs())
            {
                SpawnBug(bugItem, false);
            }
        }

        public void UnloadElements()
        {
            foreach (var egg in pool.GetAllEggs())
            {
                if (egg.gameObject.activeSelf)
                {
                    egg.Hide();
                }
            }
            // Hiding stops each bug's AI and clears its callbacks before returning it to the pool.
            foreach (var bug in pool.GetAllBugs())
            {
                if (bug.gameObject.activeSelf)
                {
                    bug.Hide();
                }
            }
        }

        public void CreateEgg()
        {
            var newEggItem = new EggItem()
            {
                Position = CatGrid.GetRandomFreePosition().ToMyVector3()
            };
            data.AddNewEgg(newEggItem);

            var egg = pool.GetEgg();
            // The egg starts at (0,-6,0) and slides to its stored position in 0.3 seconds, blocked
            // until the tween completes so it cannot be opened mid-flight.
            egg.SetPosition(new Vector3(0, -6, 0));
            egg.Show(newEggItem.Index);
            egg.EggOpenedEvent += OpenEggHandler;
            egg.BlockEgg();

            egg.transform.DOLocalMove(newEggItem.Position.ToVector3(), 0.3f).OnComplete(egg.UnblockEgg);
        }

        private void OpenEggHandler(CoconeEgg egg)
        {
            // The bug is created at the egg's position, and the egg's data entry is removed by its
            // index before the egg is hidden, because Hide resets the index to -1.
            BugItem newBugItem = CreateBug(0, egg.transform.localPosition.ToMyVector3());
            SpawnBug(newBugItem, false);

            data.RemoveEgg(egg.GetIndex);
            egg.Hide();
        }

        public BugItem CreateBug(int id, MyVector3 position = null)
        {
            if (position == null)
            {
                position = CatGrid.GetRandomFreePosition().ToMyVector3();
            }

            var newBugItem = new BugItem(id, position.ToVector3());
            data.AddNewBug(newBugItem);

            return newBugItem;
        }

        public void SpawnBug(BugItem bugItem, bool isSpawnedAfterMerge)
        {
            var bug = pool.GetBug();
            bug.SetClickCountCallback(CountClick);
            bug.BecomeNewCreature(bugItem, isSpawnedAfterMerge);
            bug.SetFindPairCallback(CheckForPairs);
            bug.SetAddAmberCallback((value)=>
            {
                data.AddAmber(value, true);
            });
        }

        private void CountClick()
        {
            data.GetStatiscticDataSetter.AddDwEventClickCount();
        }

        /// <summary>
        /// Id 7 never merges. Otherwise the first other active bug with the same id within range is
        /// merged; range compares squared x/y distance with the source's x scale. For example, with
        /// scale 1.5 a partner 1 and 1 away gives 2 and is skipped, while one 1 and 0.5 away gives
        /// 1.25 and merges.
        /// </summary>
        private void CheckForPairs(Bug source)
        {
            if(source.GetId == 7)
            {
                return;
            }

            var allBugs = pool.GetAllBugs();
            for (int i = 0; i < allBugs.Length; i++)
            {
                if (allBugs[i].gameObject.activeSelf && !source.Equals(allBugs[i]) && source.GetId == allBugs[i].GetId)
                {
                    var sqr = (allBugs[i].transform.localPosition.SetZ(0) - source.transform.localPosition.SetZ(0)).sqrMagnitude;
                    if (sqr <= 1 * source.transform.localScale.x)
                    {
                        Merge(allBugs[i], source);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Example: two id-2 bugs at x 0 and x 2 become one id-3 bug at x 1, spawned with the merge
        /// sound, and the score grows by 5*(3+1)=20.
        /// </summary>
        private void Merge(Bug first, Bug second)
        {
            var firstItem = first.GetBugSaveItem();
            var secondItem = second.GetBugSaveItem();

            var newId = firstItem.Id + 1;
            var newPos = (first.transform.localPosition + second.transform.localPosition) / 2f;

            first.Hide();
            second.Hide();

            data.RemoveBug(firstItem);
            data.RemoveBug(secondItem);

            var newBug = CreateBug(newId, newPos.ToMyVector3()); ;
            SpawnBug(newBug, true);
            data.AddScore(5 * (newBug.Id + 1));
        }

        public void Dispose()
        {
            data = null;
            pool = null;
        }
    }
}
