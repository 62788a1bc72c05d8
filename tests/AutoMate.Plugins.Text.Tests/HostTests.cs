/*
 * Base for the step tests. xUnit builds a new instance for each test, so every test gets a fresh
 * host whose Variables carry inputs into a step and results out. Run executes a step and reads the
 * named variable back, which throws if the step never set it. Contains returns a conditional
 * step's Result, and Loop gathers the value left under "item" after each iteration.
 */
using System.Collections.Generic;
using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Binders.Text;
using AutoMate.Plugins.Text.Runtime;

namespace AutoMate.Plugins.Text.Tests
{
    public abstract class HostTests
    {
        protected readonly TextPluginRuntime _host = new TextPluginRuntime();

        protected object Run<TActivity>(object binder, string variable = "result")
        {
            _host.CreateRuntime(typeof(TActivity)).Execute(binder);
            return _host.Variables[variable];
        }

        protected bool Contains(ContainsTextBinder binder)
        {
            ConditionalActivityRuntime step = (ConditionalActivityRuntime)_host.CreateRuntime(typeof(ContainsTextActivity));
            step.Execute(binder);
            return step.Result;
        }

        protected List<object> Loop(LoopTextListBinder binder)
        {
            List<object> values = new List<object>();
            LoopingActivityRuntime loop = (LoopingActivityRuntime)_host.CreateRuntime(typeof(LoopTextListActivity));
            loop.Body = () => values.Add(_host.Variables["item"]);
            // Overrides any ResultVariable the caller set, so the Body above always reads the key
            // it expects.
            binder.ResultVariable = "item";
            loop.Execute(binder);
            return values;
        }
    }
}
