// Stand-in for the AutoMate host's plug-in runtime (AutoMate.Plugins.Runtime): a plain replacement that lets the plug-in's steps run.
using System;

namespace AutoMate.Plugins.Runtime
{
    public abstract class LoopingActivityRuntime : ActivityRuntime
    {
        public Action Body { get; set; }

        protected override void ExecuteStep(ExecuteArgs args)
        {
            LoopArgs loopArgs = new LoopArgs { Binder = args.Binder };
            Reset(loopArgs);
            LoopState state = new LoopState { Binder = args.Binder, LoopParameter = loopArgs.LoopParameter };
            while (MoveNext(state))
            {
                ExecuteIteration(state);
                Body?.Invoke();
            }
        }

        protected abstract void Reset(LoopArgs args);

        protected abstract bool MoveNext(LoopState state);

        protected abstract void ExecuteIteration(LoopState state);
    }
}
