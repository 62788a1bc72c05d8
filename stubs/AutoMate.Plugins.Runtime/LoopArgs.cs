// Stand-in for the AutoMate host's plug-in runtime (AutoMate.Plugins.Runtime): a plain replacement that lets the plug-in's steps run.
namespace AutoMate.Plugins.Runtime
{
    public class LoopArgs
    {
        public object Binder { get; set; }
        public object LoopParameter { get; set; }
    }
}
