// Stand-in for the AutoMate host's plug-in runtime (AutoMate.Plugins.Runtime): a plain replacement that lets the plug-in's steps run.
using System;

namespace AutoMate.Plugins.Runtime
{
    public class ActivityException : Exception
    {
        public ActivityException(Enum error, string message)
            : base(message)
        {
        }
    }
}
