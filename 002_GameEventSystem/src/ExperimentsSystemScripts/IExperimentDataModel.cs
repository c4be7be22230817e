// SKELETON: to be written

namespace ExperimentsSystemScripts
{
    public interface IExperimentDataModel
    {
        void Initialize();
    }
}
