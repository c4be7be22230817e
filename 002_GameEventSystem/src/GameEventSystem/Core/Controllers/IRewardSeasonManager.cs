// SKELETON: to be written
using System;
using GameEventSystem;

namespace GameEventSystem.Core.Controllers
{
    public interface IRewardSeasonManager
    {
        void Reward(Action callback);
    }
}
