/*
 * Applies one System.IO.Path operation, chosen by the binder's action, to an evaluated path and
 * stores the text result in the evaluated result variable. Getting the file name is the default
 * action.
 */
using System;
using System.IO;
using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Binders.Text;

namespace AutoMate.Plugins.Text.Runtime.Activities.Text
{
    [ActivityRuntime(Executes = typeof(PathActivity))]
    public class PathRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            PathBinder binder = args.Binder as PathBinder;
            string resultText = string.Empty;
            string evaluatedPath = Evaluate(binder.RPath);
            string resultVariable = Evaluate(binder.RResultVariable);
            Progress = 45;

            try
            {
                switch (binder.Action)
                {
                    case PathAction.ChangeExtension:
                        // The blank check looks at the raw extension expression. With none given,
                        // the extension is dropped, so "C:\a\b.txt" becomes "C:\a\b"; otherwise a
                        // new extension of "log" gives "C:\a\b.log".
                        if (string.IsNullOrWhiteSpace(binder.NewExtension))
                        {
                            resultText = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(evaluatedPath), Path.GetFileNameWithoutExtension(evaluatedPath));
                        }
                        else
                        {
                            string newExtension = Evaluate(binder.NewExtension);
                            resultText = System.IO.Path.ChangeExtension(evaluatedPath, newExtension);
                        }
                        break;
                    case PathAction.GetDirectoryPath:
                        // For "C:\a\b.txt", the directory is "C:\a", the name alone is "b", and
                        // the extension is ".txt" with its dot.
                        resultText = System.IO.Path.GetDirectoryName(evaluatedPath);
                        break;
                    case PathAction.GetFileNameOnly:
                        resultText = System.IO.Path.GetFileNameWithoutExtension(evaluatedPath);
                        break;
                    case PathAction.GetFileNameExtension:
                        resultText = System.IO.Path.GetExtension(evaluatedPath);
                        break;
                    case PathAction.GetFileName:
                    default:
                        resultText = System.IO.Path.GetFileName(evaluatedPath);
                        break;
                }
            }
            catch
            {
                // Any exception from the path calls is replaced by a FormatException with no
                // message and no inner exception.
                throw new FormatException();
            }
            
            UpdateVariable(resultVariable, resultText);
            Progress = 90;
        }
    }
}
