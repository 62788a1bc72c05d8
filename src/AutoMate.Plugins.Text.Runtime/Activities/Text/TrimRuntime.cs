/*
 * Removes characters or a repeated string from the beginning, the end, or both ends of the
 * content, and writes the result. The parameter type sets either a character set (spaces, tabs, or
 * the user text's characters) or a whole string (the platform newline, or the user text when
 * Ordered). The whitespace type sets neither and uses the built-in whitespace trim instead. Null
 * or empty content is written back as is. The two helpers strip a whole string repeatedly from one
 * end.
 */
using System;

using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Binders.Text;
using AutoMate.Resources.Plugins.Text;

namespace AutoMate.Plugins.Text.Runtime.Activities.Text
{
    [ActivityRuntime(Executes = typeof(TrimActivity))]
    public class TrimRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            TrimBinder binder = (TrimBinder)args.Binder;
            string result = null;
            // Which of these two ends up non-null decides the branch below; both null selects the
            // whitespace path.
            char[] trimChars = null;
            string trimString = null;

            //get values
            string content = Evaluate(binder.RContentText);
            string resultVar = Evaluate(binder.RResultVariable);
            string userString = Evaluate(binder.UserString);

            Progress = 30;

            if (!string.IsNullOrEmpty(content))
            {
                try
                {
                    switch (binder.ParameterType)
                    {
                        case TrimParametersType.NewLines:
                            // The newline is treated as a whole sequence, so it is removed only as
                            // a complete unit, not as separate characters.
                            trimString = Environment.NewLine;
                            break;

                        case TrimParametersType.Spaces:
                            trimChars = new char[] { ' ' };
                            break;

                        case TrimParametersType.Tabs:
                            trimChars = new char[] { '\t' };
                            break;

                        case TrimParametersType.User:
                            // Ordered treats the user text as one unit; otherwise any of its
                            // characters is removed in any order. Example: user text "ab", content
                            // "baXab": unordered gives "X", ordered on both ends gives "baX".
                            if (binder.Ordered)
                                trimString = userString;
                            else
                                trimChars = userString.ToCharArray();
                            break;

                        case TrimParametersType.WhiteSpace:
                        default:
                            // used the .Net method for this!
                            break;
                    }

                    if (trimChars != null && trimString == null)
                    {
                        switch (binder.LocationMode)
                        {
                            case TrimLocationMode.Beginning:
                                result = content.TrimStart(trimChars);
                                break;

                            case TrimLocationMode.End:
                                result = content.TrimEnd(trimChars);
                                break;

                            case TrimLocationMode.BeginningAndEnd:
                            default:
                                result = content.Trim(trimChars);
                                break;
                        }
                    }
                    else if (trimChars == null && trimString != null)
                    {
                        switch (binder.LocationMode)
                        {
                            case TrimLocationMode.Beginning:
                                result = RemoveStringFromBeginning(content, trimString);
                                break;

                            case TrimLocationMode.End:
                                result = RemoveStringFromEnd(content, trimString);
                                break;

                            case TrimLocationMode.BeginningAndEnd:
                            default:
                                result = RemoveStringFromBeginning(content, trimString);
                                result = RemoveStringFromEnd(result, trimString);
                                break;
                        }
                    }
                    else
                    {
                        // WhiteSpace is a .Net method and must be handled differently
                        result = content.Trim();

                        // we need to set to original value because trim removes the whitespace
                        switch (binder.LocationMode)
                        {
                            case TrimLocationMode.End:
                                // End mode re-attaches the leading whitespace found before the
                                // trimmed core. Example: "  ab  " has the core "ab" at index 2,
                                // giving "  ab".
                                result = content.Substring(0, content.IndexOf(result)) + result;
                                break;

                            case TrimLocationMode.Beginning:
                                // Beginning mode re-attaches whatever follows the last occurrence
                                // of the core: "  ab  " gives "ab  ".
                                result = result + content.Substring(content.LastIndexOf(result) + result.Length);
                                break;

                            case TrimLocationMode.BeginningAndEnd:
                                // this means we leave the result the same as we did for WhiteSpace.Trim()
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(TextError.InputException, ex.Message);
                }
            }
            else
            {
                result = content;
            }

            Progress = 60;
            UpdateVariable(resultVar, result);
            Progress = 90;
        }

        /// <summary>
        /// Cuts one trailing copy of the parameter per pass until the string no longer ends with
        /// it: "x--" with "-" gives "x". The length check matters because EndsWith with an empty
        /// string is always true, so the loop would never end.
        /// </summary>
        private string RemoveStringFromEnd(string originalString, string parameter)
        {
            while (parameter.Length > 0 && originalString.EndsWith(parameter))
            {
                originalString = originalString.Substring(0, originalString.LastIndexOf(parameter));
            }
            return originalString;
        }

        /// <summary>
        /// Drops one leading copy of the parameter per pass: "--x" with "-" gives "x". An empty
        /// parameter is skipped because StartsWith with an empty string is always true.
        /// </summary>
        private string RemoveStringFromBeginning(string originalString, string parameter)
        {
            while (parameter.Length > 0 && originalString.StartsWith(parameter))
            {
                originalString = originalString.Substring(parameter.Length);
            }
            return originalString;
        }
    }
}
