// Stand-in for the AutoMate host's plug-in runtime (AutoMate.Plugins.Runtime): a plain replacement that lets the plug-in's steps run.
namespace AutoMate.Plugins.Runtime
{
    public abstract class ConditionalActivityRuntime : ActivityRuntime
    {
        public bool Result { get; private set; }

        protected override void ExecuteStep(ExecuteArgs args)
        {
            Result = Evaluate(new EvaluateArgs { Binder = args.Binder });
        }

        protected abstract bool Evaluate(EvaluateArgs args);
    }
}
