namespace ExperimentsSystemScripts
{
    /// <summary>An experiment's saved model; Initialize runs once a run, when the model is first asked for.</summary>
    public interface IExperimentDataModel
    {
        void Initialize();
    }
}
