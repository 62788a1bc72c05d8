// Stand-in for the AutoMate host's plug-in runtime (AutoMate.Plugins.Runtime): a plain replacement that lets the plug-in's steps run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace AutoMate.Plugins.Runtime
{
    public class AmRuntime
    {
        public Dictionary<string, object> Variables { get; } = new Dictionary<string, object>();

        public ActivityRuntime CreateRuntime(Type activity)
        {
            Type[] types;
            try
            {
                types = GetType().Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }

            Type runtime = types.First(t => t.GetCustomAttributes(typeof(ActivityRuntimeAttribute), false)
                .Cast<ActivityRuntimeAttribute>().Any(a => a.Executes == activity));
            ActivityRuntime result = (ActivityRuntime)Activator.CreateInstance(runtime);
            result.Variables = Variables;
            return result;
        }
    }
}
