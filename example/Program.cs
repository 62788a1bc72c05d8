/*
 * Runs three text activities against one shared TextPluginRuntime and its Variables store: a
 * regular-expression replace on the input, a contains check for "world", and a loop over the
 * words. Each binder names its inputs as %name% references and its outputs as plain variable
 * names, which Print then reads back from host.Variables.
 */
using System;
using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Binders.Text;
using AutoMate.Plugins.Text.Runtime;

namespace AutoMate.Plugins.Text.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            TextPluginRuntime host = new TextPluginRuntime();
            // Uses the first command-line argument if there is one, otherwise a sample with
            // repeated spaces and a tab.
            host.Variables["text"] = args.Length > 0 ? args[0] : "Hello   wide \t world";

            // As a regular expression, \s+ matches the two whitespace runs in the sample ("   "
            // and " \t "), so replacing each with one space would give "Hello wide world".
            host.CreateRuntime(typeof(ReplaceActivity)).Execute(new ReplaceBinder { RContentText = "%text%", RFindText = @"\s+", ReplaceText = " ", IsRegularExpression = true, RResultVariable = "words", CountVariable = "count" });
            Print(host, "words", "count");

            // This cast throws InvalidCastException if CreateRuntime returns anything other than a
            // ConditionalActivityRuntime for this type.
            ConditionalActivityRuntime contains = (ConditionalActivityRuntime)host.CreateRuntime(typeof(ContainsTextActivity));
            contains.Execute(new ContainsTextBinder { ContentText = "%words%", SearchText = "world", FoundTextVariable = "found", IndexVariable = "index" });
            Console.WriteLine("Contains Text \"world\": {0}", contains.Result);
            Print(host, "found", "index");

            LoopingActivityRuntime loop = (LoopingActivityRuntime)host.CreateRuntime(typeof(LoopTextListActivity));
            // Body is assigned before Execute; each time it is invoked, it prints the current
            // "word" variable.
            loop.Body = () => Print(host, "word");
            loop.Execute(new LoopTextListBinder { ContentText = "%words%", Delimiter = DelimiterType.Space, ResultVariable = "word" });
        }

        private static void Print(TextPluginRuntime host, params string[] names)
        {
            foreach (string name in names)
            {
                // Names that are absent from Variables are skipped rather than causing an error.
                if (host.Variables.TryGetValue(name, out object value))
                {
                    Console.WriteLine("%{0}% = {1}", name, value);
                }
            }
        }
    }
}
