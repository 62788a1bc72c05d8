// Stand-in for the AutoMate host's plug-in runtime (AutoMate.Plugins.Runtime): a plain replacement that lets the plug-in's steps run.
using System;

namespace AutoMate.Plugins.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityRuntimeAttribute : Attribute
    {
        public Type Executes { get; set; }
    }
}
