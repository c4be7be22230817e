/*
 * Object pools for bugs, eggs and amber pickups, each created under its own parent and kept in a
 * list. An object counts as free exactly while its GameObject is inactive: the Get methods hand
 * out an inactive one and leave activation to the caller, while GetAllBugs and GetAllEggs list the
 * active ones. Bugs receive this pool in Init so they can draw amber objects from it.
 */
using GameEventSystem.GameEvents.BugsWorld.Scripts.Game;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GameEventSystem.GameEvents.BugsWorld.Scripts.Managers
{
    public class BugsWorldPool : MonoBehaviour
    {
        [SerializeField]
        private Transform BugsParent;
        [SerializeField]
        private Transform EggsParent;
        [SerializeField]
        private Transform AmberObjectsParent;

        [SerializeField]
        private Bug bugPrefab;
        [SerializeField]
        private CoconeEgg eggPrefab;
        [SerializeField]
        private CoinObjectScript amberObjectPrefab;

        private List<Bug> poolOfBugs = new List<Bug>();
        private List<CoconeEgg> poolOfCoconsEggs = new List<CoconeEgg>();
        private List<CoinObjectScript> poolAmberObjects = new List<CoinObjectScript>();

        public void Init()
        {
            // 16 of each kind are pre-created; a pool grows past this only when a Get finds
            // nothing inactive.
            var max = 16;
            for (int i = 0; i < max; i++)
            {
                CreateBug();
                CreateEgg();
                CreateAbmerObject();
            }
        }

        /// <summary>
        /// Bugs are initialized before being deactivated, so their components are wired once for
        /// their whole life in the pool.
        /// </summary>
        private Bug CreateBug()
        {        
            var bug = Instantiate(bugPrefab, BugsParent);
            bug.Init(this);
            bug.gameObject.SetActive(false);
            poolOfBugs.Add(bug);
            return bug;
        }

        private CoconeEgg CreateEgg()
        {
            var egg = Instantiate(eggPrefab, EggsParent);
            egg.Init();
            egg.gameObject.SetActive(false);
            poolOfCoconsEggs.Add(egg);
            return egg;
        }

        private CoinObjectScript CreateAbmerObject()
        {
            var amberObject = Instantiate(amberObjectPrefab, AmberObjectsParent);
            amberObject.Init();
            // Each amber object deactivates itself when its show finishes, which returns it to the
            // pool.
            amberObject.CoinShowedAction = (value) =>
            {
                value.gameObject.SetActive(false);
            };
            amberObject.gameObject.SetActive(false);
            poolAmberObjects.Add(amberObject);
            return amberObject;
        }

        public CoconeEgg[] GetAllEggs()
        {
            return poolOfCoconsEggs.Where(x => x.gameObject.activeSelf).ToArray();
        }

        public Bug[] GetAllBugs()
        {
            return poolOfBugs.Where(x => x.gameObject.activeSelf).ToArray();
        }

        /// <summary>
        /// With no break the loop keeps the last inactive bug, so the highest-index free entry is
        /// returned; a new one is created and added only when all are active. The bug is still
        /// inactive on return, so a second GetBug before activation returns the same object.
        /// </summary>
        public Bug GetBug()
        {
            Bug bug = null;

            for (int i = 0; i < poolOfBugs.Count; i++)
            {
                if (!poolOfBugs[i].gameObject.activeSelf)
                {
                    bug = poolOfBugs[i];
                }
            }
            if (bug == null)
            {
                bug = CreateBug();
            }

            return bug;
        }

        public CoconeEgg GetEgg()
        {
            CoconeEgg egg = null;

            for (int i = 0; i < poolOfCoconsEggs.Count; i++)
            {
                if (!poolOfCoconsEggs[i].gameObject.activeSelf)
                {
                    egg = poolOfCoconsEggs[i];
                }
            }
            if (egg == null)
                egg = CreateEgg();

            return egg;
        }

        public CoinObjectScript GetAmberObject()
        {
            CoinObjectScript coinObjectScript = null;

            for (int i = 0; i < poolAmberObjects.Count; i++)
            {
                if (!poolAmberObjects[i].gameObject.activeSelf)
                {
                    coinObjectScript = poolAmberObjects[i];
                }
            }
            if (coinObjectScript == null)
                coinObjectScript = CreateAbmerObject();

            return coinObjectScript;
        }
    }
}
