// Stand-in for the AutoMate host's plug-in runtime (AutoMate.Plugins.Runtime): a plain replacement that lets the plug-in's steps run.
using System;
using System.Collections.Generic;
using System.Text;

namespace AutoMate.Plugins.Runtime
{
    public abstract class ActivityRuntime
    {
        internal Dictionary<string, object> Variables { get; set; }

        public int Progress { get; protected set; }

        public void Execute(object binder)
        {
            ExecuteStep(new ExecuteArgs { Binder = binder });
        }

        protected abstract void ExecuteStep(ExecuteArgs args);

        protected string Evaluate(string text)
        {
            StringBuilder result = new StringBuilder();
            int index = 0;
            while (text != null && index < text.Length)
            {
                int start = text.IndexOf('%', index);
                int end = start < 0 ? -1 : text.IndexOf('%', start + 1);
                if (end < 0)
                {
                    result.Append(text, index, text.Length - index);
                    break;
                }

                result.Append(text, index, start - index);
                string name = text.Substring(start + 1, end - start - 1);
                if (name.Length == 0)
                {
                    result.Append('%');
                }
                else if (Variables.TryGetValue(name, out object value))
                {
                    result.Append(value);
                }
                else
                {
                    throw new KeyNotFoundException("Variable '" + name + "' does not exist.");
                }
                index = end + 1;
            }
            return result.ToString();
        }

        protected void UpdateVariable(string name, object value)
        {
            Variables[name] = value;
        }

        protected void Log(string format, params object[] args)
        {
            Console.WriteLine(format, args);
        }

        protected void Muffle(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Log("{0}", ex.Message);
            }
        }
    }
}
