/*
 * Decides a workflow condition by searching evaluated content text for evaluated search text,
 * either as a regular expression or with a culture-aware string comparison chosen by the binder's
 * action. Evaluate reads the binder and runs one search. It writes the matched text and its
 * 1-based position into the optional variables, and only then inverts the result for the
 * does-not-contain action, so the variables describe the raw search and not the returned
 * condition.
 */
using System;
using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Binders.Text;

namespace AutoMate.Plugins.Text.Runtime.Activities.Text
{
    [ActivityRuntime(Executes = typeof(ContainsTextActivity))]
    public class ContainsText : ConditionalActivityRuntime
    {
        protected override bool Evaluate(EvaluateArgs args)
        {
            ContainsTextBinder binder = args.Binder as ContainsTextBinder;
            bool foundText = false;
            int foundIndex = 0;
            string contentText = Evaluate(binder.ContentText);
            string searchText = Evaluate(binder.SearchText);
            string foundTextVariable = Evaluate(binder.FoundTextVariable);
            string indexVariable = Evaluate(binder.IndexVariable);
            string tempFoundText = string.Empty;

            // Empty or null content returns before any variable is written: the does-not-contain
            // action yields true and every other action yields false.
            if (string.IsNullOrEmpty(contentText) && binder.Action == TextSearch.DoesNotContain)
            {
                return !foundText;
            }
            else if (string.IsNullOrEmpty(contentText))
            {
                return foundText;
            }

            if (binder.IsRegularExpression)
            {
                System.Text.RegularExpressions.RegexOptions options = System.Text.RegularExpressions.RegexOptions.None;
                // Multiline is switched on only when a newline occurs after the first character,
                // so that ^ and $ then match at each line. IgnoreCase is added on top of either
                // option set.
                if (contentText.IndexOf(Environment.NewLine) > 0)
                {
                    options = System.Text.RegularExpressions.RegexOptions.Multiline;
                }

                if (!binder.IsCaseSensitive)
                {
                    options |= System.Text.RegularExpressions.RegexOptions.IgnoreCase;
                }

                // The regex branch uses the first match whatever the action is, and the action is
                // consulted again only in the final switch. A match at offset 4 stores index 5
                // along with its matched value.
                System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(contentText, searchText, options);
                if (matches.Count > 0)
                {
                    foundIndex = matches[0].Index + 1;
                    tempFoundText = matches[0].Value;
                    foundText = true;
                }
            }
            else
            {
                StringComparison stringComparisonOption = StringComparison.CurrentCultureIgnoreCase;
                if (binder.IsCaseSensitive)
                {
                    stringComparisonOption = StringComparison.CurrentCulture;
                }

                if (binder.Action == TextSearch.Contains || binder.Action == TextSearch.DoesNotContain)
                {
                    // IndexOf returns -1 when the text is absent, so after the increment 0 means
                    // not found and any positive value is a 1-based position. For example, "hello
                    // world" searched for "world" gives 6, which is stored as 7.
                    foundIndex = contentText.IndexOf(searchText, 0, stringComparisonOption);
                    foundIndex++;
                    if (foundIndex > 0)
                    {
                        // The found text is cut from the match start at the search text's length,
                        // so it keeps the content's own casing.
                        tempFoundText = contentText.Substring(foundIndex - 1, searchText.Length);
                        foundText = true;
                    }
                }

                if (binder.Action == TextSearch.StartsWith)
                {
                    if (contentText.StartsWith(searchText, stringComparisonOption))
                    {
                        foundText = true;
                        foundIndex = contentText.IndexOf(searchText, 0, stringComparisonOption);
                        foundIndex++;
                        if (foundIndex > 0)
                        {
                            tempFoundText = contentText.Substring(foundIndex - 1, searchText.Length);
                            foundText = true;
                        }
                    }
                }

                if (binder.Action == TextSearch.EndsWith)
                {
                    if (contentText.EndsWith(searchText, stringComparisonOption))
                    {
                        foundText = true;
                        // The index is that of the first occurrence, not necessarily the trailing
                        // one: "abab" ending with "ab" reports index 1.
                        foundIndex = contentText.IndexOf(searchText, 0, stringComparisonOption);
                        foundIndex++;
                        if (foundIndex > 0)
                        {
                            tempFoundText = contentText.Substring(foundIndex - 1, searchText.Length);
                            foundText = true;
                        }
                    }
                }
            }

            // Variables are written only when their names evaluate to non-empty text. When there
            // is no match they receive an empty string and index 0.
            if (!string.IsNullOrEmpty(foundTextVariable))
            {
                UpdateVariable(foundTextVariable, tempFoundText);
            }

            if (!string.IsNullOrEmpty(indexVariable))
            {
                UpdateVariable(indexVariable, foundIndex);
            }

            // Only does-not-contain changes the outcome; the other actions return the search
            // result unchanged.
            switch (binder.Action)
            {
                case TextSearch.DoesNotContain:
                    foundText = !foundText;
                    break;
                case TextSearch.Contains:
                    break;
                case TextSearch.StartsWith:
                    break;
                case TextSearch.EndsWith:
                    break;
                default:
                    break;
            }
            return foundText;
        }
    }
}
