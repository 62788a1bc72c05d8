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
            char[] resultChars = null;
            string resultString = null;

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
                            resultString = Environment.NewLine;
                            break;

                        case TrimParametersType.Spaces:
                            resultChars = new char[] { ' ' };
                            break;

                        case TrimParametersType.Tabs:
                            resultChars = new char[] { '\t' };
                            break;

                        case TrimParametersType.User:
                            if (binder.Ordered)
                                resultString = userString;
                            else
                                resultChars = userString.ToCharArray();
                            break;

                        case TrimParametersType.WhiteSpace:
                        default:
                            // used the .Net method for this!
                            break;
                    }

                    if (resultChars != null && resultString == null)
                    {
                        switch (binder.LocationMode)
                        {
                            case TrimLocationMode.Beginning:
                                result = content.TrimStart(resultChars);
                                break;

                            case TrimLocationMode.End:
                                result = content.TrimEnd(resultChars);
                                break;

                            case TrimLocationMode.BeginningAndEnd:
                            default:
                                result = content.Trim(resultChars);
                                break;
                        }
                    }
                    else if (resultChars == null && resultString != null)
                    {
                        switch (binder.LocationMode)
                        {
                            case TrimLocationMode.Beginning:
                                result = RemoveStringFromBeginning(content, resultString);
                                break;

                            case TrimLocationMode.End:
                                result = RemoveStringFromEnd(content, resultString);
                                break;

                            case TrimLocationMode.BeginningAndEnd:
                            default:
                                result = RemoveStringFromBeginning(content, resultString);
                                result = RemoveStringFromEnd(result, resultString);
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
                                result = content.Substring(0, content.IndexOf(result)) + result;
                                break;

                            case TrimLocationMode.Beginning:
                                result = result = result + content.Substring(content.LastIndexOf(result) + result.Length);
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

        private string RemoveStringFromEnd(string originalString, string parameter)
        {
            while (parameter.Length > 0 && originalString.EndsWith(parameter))
            {
                originalString = originalString.Substring(0, originalString.LastIndexOf(parameter));
            }
            return originalString;
        }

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
