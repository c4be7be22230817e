/*
 * Declares one Reward operation that receives an Action callback.
 */
using System;

namespace GameEventSystem.Core.Controllers
{
    public interface IRewardSeasonManager
    {
        void Reward(Action callback);
    }
}
