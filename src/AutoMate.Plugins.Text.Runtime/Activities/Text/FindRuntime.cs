/*
 * Searches the content for plain text or a regular-expression pattern, picks the occurrence given
 * by a 1-based instance number, and can write three results: that occurrence's 1-based position,
 * its matched text, and a count. Each result is written only when its variable name is non-empty.
 * When the content is null nothing is searched, so the position variable gets 0, the found text is
 * empty and the count is 0. An unparsable or negative instance number throws before any variable
 * is updated.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Binders.Text;
using AutoMate.Plugins.Runtime;
using AutoMate.Resources.Plugins.Text;

namespace AutoMate.Plugins.Text.Runtime.Activities.Text
{
    [ActivityRuntime(Executes = typeof(FindActivity))]
    public class FindRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            FindBinder binder = (FindBinder)args.Binder;
            int count = 0;
            int matchLocation = -1;
            string match = string.Empty;

            //get values
            string content = Evaluate(binder.RContentText);
            // All three output variable names are evaluated before the content check, so outputs
            // are still written when the content is null.
            string firstIndexVar = Evaluate(binder.FirstIndexVariable);
            string foundTextVar = Evaluate(binder.FoundTextVariable);
            string countVar = Evaluate(binder.CountVariable);

            //check the variables
            if (content != null)
            {
                string findString = Evaluate(binder.RSearchText);

                string passedStartPos = Evaluate(binder.StartInstance);
                // A blank instance means the first occurrence.
                int startPos = 1;

                //make sure input string and index is good
                if (!String.IsNullOrEmpty(passedStartPos))
                {
                    if (!Int32.TryParse(passedStartPos, out startPos))
                        throw new FormatException("INDEX");

                    // An instance of 0 is treated the same as 1.
                    if (startPos == 0)
                        startPos = 1;
                    if (startPos < 0)
                        throw new ActivityException(TextError.InvalidIndex, String.Format(R.PositionisInvalid, startPos));
                }

                Progress = 30;
                try
                {
                    if (binder.IsRegularExpression)
                    {
                        // Multiline is turned on only when a platform newline appears past the
                        // first character, so ^ and $ then match at line boundaries.
                        RegexOptions opt = content.IndexOf(Environment.NewLine) > 0 ? RegexOptions.Multiline : RegexOptions.None;
                        //check for case sensitivity
                        if (!binder.IsCaseSensitive)
                        {
                            opt |= RegexOptions.IgnoreCase;
                        }

                        // In regex mode the count is the total number of matches, whatever the
                        // instance. Example: content "a1a2a3", pattern "a\d", instance 2 gives
                        // count 3, match "a2" and index 2.
                        Match[] matches = Regex.Matches(content, findString, opt).OfType<Match>().ToArray();
                        count = matches.Length;
                        // If the instance exceeds the number of matches, match stays empty and the
                        // location stays -1.
                        if (count > 0 && startPos > 0 && count >= startPos)
                        {
                            match = matches[startPos - 1].Value;
                            matchLocation = matches[startPos - 1].Index;
                        }
                    }
                    else
                    {
                        //check for case sensitivity
                        StringComparison sc = StringComparison.CurrentCultureIgnoreCase;
                        if (binder.IsCaseSensitive)
                            sc = StringComparison.CurrentCulture;

                        //use indexOf instead of Regular Expressions
                        int index = 0;
                        // An empty search text skips the loop, leaving count 0. Each search
                        // resumes after the end of the previous hit, so occurrences never overlap:
                        // searching "aa" in "aaa" counts one.
                        while (findString.Length > 0 && (index = content.IndexOf(findString, index, sc)) > -1)
                        {
                            count++;
                            if (count == startPos)
                            {
                                match = content.Substring(index, findString.Length);
                                matchLocation = index;
                            }
                            index += findString.Length;
                        }

                        // In plain mode the count is then the number of occurrences from the
                        // chosen instance onward. Example: five occurrences with instance 2 gives
                        // count 4.
                        if (startPos > 1)
                        {
                            count = count - startPos + 1;
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new ActivityException(TextError.InputException, ex.Message);
                }
            }

            Progress = 60;

            //if the caller wants the location of the match, then update the variable, if not then don't
            if (!String.IsNullOrEmpty(firstIndexVar))
            {
                // matchLocation is 0-based or -1, so adding 1 gives a 1-based position, with 0
                // meaning no match.
                UpdateVariable(firstIndexVar, matchLocation + 1);
            }

            //if the caller wants the actual string match, then update the variable, if not then don't
            if (!String.IsNullOrEmpty(foundTextVar))
            {
                UpdateVariable(foundTextVar, match);
            }

            if (!String.IsNullOrEmpty(countVar))
            {
                UpdateVariable(countVar, count);
            }
            
            Progress = 90;
        }

    }
}
