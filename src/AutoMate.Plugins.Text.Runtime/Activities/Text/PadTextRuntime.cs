/*
 * Pads the content with a single character at the beginning, at the end, or on both sides, and
 * writes the result to the result variable. Only the first character of the pad string is used.
 * Repeated mode adds exactly the given amount of characters to each padded side. Repetitive mode
 * instead pads the content out to a total width of that amount using PadLeft and PadRight. An
 * empty pad string leaves the content unchanged, and null content is treated as empty when padding
 * happens.
 */
using System;
using System.Linq;
using System.Text;

using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Binders.Text;
using AutoMate.Resources.Plugins.Text;

namespace AutoMate.Plugins.Text.Runtime.Activities.Text
{
    [ActivityRuntime(Executes = typeof(PadTextActivity))]
    public class PadTextRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            PadTextBinder binder = (PadTextBinder)args.Binder;
            //get values
            string content = Evaluate(binder.RContentText);
            string resultVar = Evaluate(binder.RResultVariable);
            string padString = Evaluate(binder.RPadString);
            string padAmount = Evaluate(binder.PadAmount);
            // A blank amount stays 0: Repeated then adds nothing, and Repetitive pads to width 0,
            // which leaves the content as is.
            int amount = 0;

            if (!String.IsNullOrEmpty(padAmount))
            {
                if (!Int32.TryParse(padAmount, out amount))
                    throw new FormatException("AMOUNT");

                if (amount < 1)
                    throw new ActivityException(TextError.InvalidIndex, String.Format(R.PadamountisInvalid, amount));
            }

            Progress = 45;
           
            try
            {
                if (!String.IsNullOrEmpty(padString))
                {
                    // Only padChars[0] is used below; further characters in the pad string are
                    // ignored.
                    char[] padChars = padString.ToCharArray();

                    //can't pad null strings
                    if (string.IsNullOrEmpty(content))
                    {
                        content = string.Empty;
                    }

                    switch (binder.PadType)
                    {
                        case PadType.Repeated:
                            // Example: content "ab", pad "*", amount 3 gives "***ab" at the
                            // beginning, "ab***" at the end, and "***ab***" embedded.
                            StringBuilder sb = new StringBuilder();
                            for (int i = 0; i < amount; i++)
                            {
                                sb.Append(padChars[0]);
                            }

                            switch(binder.LocationMode)
                            {
                                case PadLocationMode.Embed:
                                    UpdateVariable(resultVar, sb.ToString() + content + sb.ToString());
                                    break;
                                case PadLocationMode.End:
                                    UpdateVariable(resultVar, content + sb.ToString());
                                    break;
                                case PadLocationMode.Beginning:
                                default:
                                    UpdateVariable(resultVar, sb.ToString() + content);
                                    break;
                            }
                            break;
                        case PadType.Repetitive:
                        default:
                            switch (binder.LocationMode)
                            {
                                case PadLocationMode.Embed:
                                    int diff = 0;
                                    // We need to compare string with amount and see if the string is too big or not
                                    if (content.Length < amount)
                                    {
                                        diff = Math.Abs((content.Length - amount) / 2);
                                    }
                                    // When the content is already at least the amount long, diff
                                    // stays 0 and both pads return the content unchanged.
                                    UpdateVariable(resultVar, content.PadRight(content.Length + diff, padChars[0]).PadLeft(amount, padChars[0]));
                                    break;
                                case PadLocationMode.End:
                                    // PadRight and PadLeft take the total width, not the number of
                                    // characters to add, so content longer than the amount is
                                    // returned as is.
                                    UpdateVariable(resultVar, content.PadRight(amount, padChars[0]));
                                    break;
                                case PadLocationMode.Beginning:
                                default:
                                    UpdateVariable(resultVar, content.PadLeft(amount, padChars[0]));
                                    break;
                            }
                            break;
                    }
                }
                else
                {
                    // The content here has not been replaced with empty, so null content stays
                    // null.
                    UpdateVariable(resultVar, content);
                }
            }
            catch (Exception ex)
            {
                throw new ActivityException(TextError.InputException, ex.Message);
            }

            Progress = 90;
        }
    }
}
