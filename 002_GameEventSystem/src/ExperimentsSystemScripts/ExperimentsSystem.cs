// SKELETON: to be written
using System;

namespace ExperimentsSystemScripts
{
    public static class ExperimentsSystem
    {
        public static T GetExperimentData<T>(string experimentName) where T : IExperimentDataModel { throw new System.NotImplementedException(); }
        public static bool IsExperimentActive(string experimentName) { throw new System.NotImplementedException(); }
    }
}
