/*
 * Migrates NewYear2019 save data when constructed: a finished event with no seasons recorded gets
 * one season with id 0 and score 0.
 */
using GameEventSystem.Core.Data;
using GameEventSystem.GameEvents.NewYear2019.Scripts.Game;
using UnityEngine;

namespace GameEventSystem.GameEvents.NewYear2019.Scripts.Save
{
    public class MigratorNewYear2019SeasonsFeature
    {
        public MigratorNewYear2019SeasonsFeature(NewYear2019Data data)
        {
            if (data.SeasonsData.Count > 0 || !data.Finished)
            {
                return;
            }

            SeasonData season = new SeasonData(0);
            season.Score = 0;
            data.SeasonsData.Add(season);
        }
    }
}
