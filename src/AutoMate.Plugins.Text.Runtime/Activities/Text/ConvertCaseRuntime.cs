/*
 * Reads the content and a target variable name from the binder, converts the content's case
 * according to the selected mode, and stores the converted text in that variable. Lowercase and
 * uppercase use the culture-sensitive string methods. Sentence case only capitalises the first
 * non-whitespace character and leaves every other character as it was. Null or empty content is
 * written back unchanged, and a failure during conversion is raised as an ActivityException
 * carrying the original message.
 */
using System;
using System.Text;

using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Binders.Text;
using AutoMate.Resources.Plugins.Text;

namespace AutoMate.Plugins.Text.Runtime.Activities.Text
{
    [ActivityRuntime(Executes = typeof(ConvertCaseActivity))]
    public class ConvertCaseRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            ConvertCaseBinder binder = (ConvertCaseBinder)args.Binder;
            string content = Evaluate(binder.RContentText);
            string resultVar = Evaluate(binder.RResultVariable);
            string result = string.Empty;

            Progress = 30;

            // Null or empty content skips the conversion entirely, so the variable still receives
            // the input value exactly as evaluated.
            if (!string.IsNullOrEmpty(content))
            {
                try
                {
                    // switch out to lower, ToUpper, vs Sentance, etc, etc
                    switch (binder.Type)
                    {
                        // lower
                        case CaseType.Lowercase:
                            result = content.ToLower();
                            UpdateVariable(resultVar, result);
                            break;
                        // sentance
                        case CaseType.SentenceCase:
                            // Example: "  hello World" becomes "  Hello World", and "hELLO"
                            // becomes "HELLO", because only the first non-whitespace character is
                            // touched.
                            StringBuilder sb = new StringBuilder(content);
                            for (int i = 0; i < sb.Length; i++)
                            {
                                // find the first non-whitespace character
                                if (!char.IsWhiteSpace(sb[i]))
                                {
                                    // when we find it, set it to upper and then jump out of the for loop
                                    sb[i] = char.ToUpper(sb[i]);
                                    break;
                                }
                            }
                            UpdateVariable(resultVar, sb.ToString());
                            break;
                        // upper
                        case CaseType.Uppercase:
                        // Any Type value without its own case falls through to uppercase.
                        default:
                            result = content.ToUpper();
                            UpdateVariable(resultVar, result);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Conversion failures are reported under the text plugin's input error code
                    // with the original exception message.
                    throw new ActivityException(TextError.InputException, ex.Message);
                }
            }
            else
            {
                UpdateVariable(resultVar, content);
            }

            Progress = 90;
        }
    }
}
