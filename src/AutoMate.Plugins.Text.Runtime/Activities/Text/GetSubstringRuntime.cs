/*
 * Extracts part of the content from a 1-based start position with an optional length and stores it
 * in the result variable. Both numbers must parse and be at least 1. A blank start means 1, and a
 * blank length means everything to the end. Null content is treated as empty, and a start past the
 * end yields an empty string instead of an error.
 */
using System;

using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Binders.Text;
using AutoMate.Resources.Plugins.Text;

namespace AutoMate.Plugins.Text.Runtime.Activities.Text
{
    [ActivityRuntime(Executes = typeof(GetSubstringActivity))]
    public class GetSubstringRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            GetSubstringBinder binder = (GetSubstringBinder)args.Binder;
            string substring = string.Empty;

            string content = Evaluate(binder.RContentText);
            string resultVar = Evaluate(binder.RResultVariable);
            string passedStartPos = Evaluate(binder.StartPosition);
            int startPos = 1;

            if (!String.IsNullOrEmpty(passedStartPos))
            {
                if (!Int32.TryParse(passedStartPos, out startPos))
                    throw new FormatException("STARTPOSITION");

                if (startPos < 1)
                    throw new ActivityException(TextError.InvalidIndex, String.Format(R.PositionisInvalid, startPos));
            }

            string passedLength = Evaluate(binder.Length);
            // The 1 is only a placeholder; when the length is blank, the first branch below takes
            // the rest of the content regardless.
            int length = 1;

            if (!String.IsNullOrEmpty(passedLength))
            {
                if (!Int32.TryParse(passedLength, out length))
                    throw new FormatException("LENGTH");

                if (length < 1)
                    throw new ActivityException(TextError.InvalidIndex, String.Format(R.LengthisInvalid, length));
            }

            Progress = 30;

            //can't have a substring of a null string
            if (string.IsNullOrEmpty(content))
            {
                content = string.Empty;
            }

            try
            {
                // A length that runs past the end is clamped to the remainder. Example: content
                // "abcdef", start 3, length 10: 10 > 6 - 3 + 1 = 4, so the result is "cdef"; with
                // length 2 it is "cd".
                if (String.IsNullOrEmpty(passedLength) || length > content.Length - startPos + 1)
                {
                    //have to check to make sure the actual content is greater or equal in size to the start position
                    if (!string.IsNullOrEmpty(content) && startPos <= content.Length)
                    {
                        substring = content.Substring(startPos - 1);
                    }
                    UpdateVariable(resultVar, substring);
                }
                else
                {
                    if (!string.IsNullOrEmpty(content) && startPos <= content.Length)
                    {
                        // The branch is reached only when the length fits within the remaining
                        // characters, so this Substring stays in range.
                        substring = content.Substring(startPos - 1, length);
                    }
                    UpdateVariable(resultVar, substring);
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
