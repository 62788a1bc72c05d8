/*
 * Replaces occurrences of a find text or regular-expression pattern in the content. Replacement
 * starts at a 1-based instance number and can stop after a maximum number of replacements. The new
 * text is then written, along with the number of replacements made when a count variable is given.
 * Regex mode edits a StringBuilder copy of the content in place and tracks how earlier
 * replacements shift later match indices. Plain mode rebuilds the output from slices of the
 * original string. Null or empty content is passed through with a count of 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Binders.Text;
using AutoMate.Resources.Plugins.Text;

namespace AutoMate.Plugins.Text.Runtime.Activities.Text
{
    [ActivityRuntime(Executes = typeof(ReplaceActivity))]
    public class ReplaceRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            ReplaceBinder binder = (ReplaceBinder)args.Binder;
            int count = 0;
            string replaceString = string.Empty;

            string content = Evaluate(binder.RContentText);
            // The builder starts as a copy of the content, so if nothing is replaced it yields the
            // original. Null content gives an empty builder and therefore an empty result.
            StringBuilder stringToBeReplaced = new StringBuilder(content);
            string findString = Evaluate(binder.RFindText);
            string replaceText = Evaluate(binder.ReplaceText);
            string resultVar = Evaluate(binder.RResultVariable);

            string passedStartPos = Evaluate(binder.StartInstance);
            int startPos = 1;
            if (!String.IsNullOrEmpty(passedStartPos))
            {
                if (!Int32.TryParse(passedStartPos, out startPos))
                    throw new FormatException("INDEX");

                // An instance of 0 is treated the same as 1.
                if (startPos == 0)
                    startPos = 1;
                if(startPos < 0)
                    throw new ActivityException(TextError.InvalidIndex, String.Format(R.StartingindexisInvalid, startPos));
            }
            
            string passedMaxReplacements = Evaluate(binder.MaxReplacements);
            // A blank maximum means no limit. The checks below test passedMaxReplacements, not the
            // number, so an explicit 0 allows zero replacements.
            int maxReplacements = 0;
            if (!String.IsNullOrEmpty(passedMaxReplacements))
            {
                if (!Int32.TryParse(passedMaxReplacements, out maxReplacements))
                    throw new FormatException("MAXMATCHES");
                
                if (maxReplacements < 0)
                    throw new ActivityException(TextError.InvalidMaxCount, R.MaxisInvalid);
            }
            
            string countVar = Evaluate(binder.CountVariable);
            
            Progress = 30;

            if (!string.IsNullOrEmpty(content))
            {
                if (binder.IsRegularExpression)
                {
                    try
                    {
                        // Multiline is used when the content contains at least one '\n', so ^ and
                        // $ match at line boundaries.
                        int newlineCount = content.Split('\n').Length;
                        RegexOptions opt = newlineCount > 1 ? RegexOptions.Multiline : RegexOptions.None;
                        if (!binder.IsCaseSensitive)
                        {
                            opt |= RegexOptions.IgnoreCase;
                        }

                        MatchCollection matches = Regex.Matches(content, findString, opt);
                        int matchCount = matches.Count;
                        int offset = 0;
                        int matchStart = 0;

                        if (startPos > 0)
                        {
                            // Matches before the start instance are skipped by starting at its
                            // 0-based index. Example: start 2 with three matches visits i = 1 and
                            // 2.
                            for (int i = startPos - 1; i < matchCount; i++)
                            {
                                ++count;

                                // we've reached the max so exit
                                if (!string.IsNullOrEmpty(passedMaxReplacements) && maxReplacements < count)
                                {
                                    --count;
                                    break;
                                }

                                // if this is the first match, then we use that match
                                if (count == 1)
                                {
                                    matchStart = matches[i].Index;
                                }
                                // otherwise we use the matchStart variable
                                else
                                {
                                    // The offset holds the net length change of earlier
                                    // replacements. Example: "a1 a22", pattern "a\d+", replacement
                                    // "X": "a1" at 0 becomes "X" and the offset becomes -1. "a22"
                                    // at 3 is then found at 2, and the result is "X X".
                                    matchStart = matches[i].Index + offset;
                                }

                                #region remove the matched string for replace

                                // remove the matched string from the StringBuilder since we are replace it
                                stringToBeReplaced.Remove(matchStart, matches[i].Length);

                                #endregion

                                // check to see if we need to replace with anything or just remove matches
                                if (!string.IsNullOrEmpty(replaceText))
                                {
                                    // get the replacement string for the matched string
                                    string replacement = matches[i].Result(replaceText);
                                    // put that string back into the StringBuilder
                                    stringToBeReplaced.Insert(matchStart, replacement);
                                    // increase our offset so the next match takes into account the new string
                                    offset += replacement.Length - matches[i].Length;
                                }
                                else
                                {
                                    // we're just removing the string at matchStart of matches[i].Length
                                    // so we need to adjust the future offsets for the length of replaceText
                                    offset += replaceText.Length - matches[i].Length;
                                }

                            }
                        }

                        replaceString = stringToBeReplaced.ToString();
                    }
                    catch (Exception ex)
                    {
                        throw new ActivityException(TextError.InputException, ex.Message);
                    }

                }
                else
                {
                    try
                    {
                        //Sets it case sensitive if option is selected
                        StringComparison sc = StringComparison.CurrentCultureIgnoreCase; //case insensitive
                        if (binder.IsCaseSensitive)
                        {
                            sc = StringComparison.CurrentCulture; //case sensitive
                        }

                        // An empty find text yields -1, so the loop never runs and the content is
                        // returned unchanged.
                        int matchStart = findString.Length > 0 ? content.IndexOf(findString, 0, sc) : -1;
                        int oldEndIndex = 0;
                        // current counts every occurrence found, while count counts only the
                        // occurrences actually replaced.
                        int current = 0;
                        while (matchStart > -1)
                        {
                            ++current;
                            // we've reached the max so exit
                            if (!string.IsNullOrEmpty(passedMaxReplacements) && maxReplacements <= count)
                            {
                                break;
                            }

                            if (current == startPos)
                            {
                                // re-wrote StringBuilder so we must do this here
                                stringToBeReplaced = new StringBuilder(content.Substring(0, matchStart));
                                stringToBeReplaced.Append(replaceText);
                                ++count;
                            }
                            else if (current > startPos)
                            {
                                // Appends the original text between the end of the previous
                                // occurrence and this one, then the replacement.
                                stringToBeReplaced.Append(content.Substring(oldEndIndex, matchStart - oldEndIndex));
                                stringToBeReplaced.Append(replaceText);
                                ++count;
                            }

                            // oldEndIndex advances on every occurrence, including skipped ones.
                            // Example: "a-b-c", find "-", replace "+", start 2. The first "-" is
                            // skipped and the builder becomes "a-b+". Then "c" is appended, giving
                            // "a-b+c".
                            oldEndIndex = matchStart + findString.Length;   //marking the end of where we made the replacement
                            matchStart = content.IndexOf(findString, oldEndIndex, sc);  //start search at end of known replacement
                        }
                        
                        //append whatever is the content after the last replaceString
                        if(count > 0)
                            stringToBeReplaced.Append(content.Substring(oldEndIndex));

                        replaceString = stringToBeReplaced.ToString();
                    }
                    catch (Exception ex)
                    {
                        throw new ActivityException(TextError.InputException, ex.Message);
                    }
                }
            }
            else
            {
                replaceString = stringToBeReplaced.ToString();
            }

            Progress = 60;

            // The result is always written; the count is written only when a count variable name
            // is given.
            UpdateVariable(resultVar, replaceString);

            if (!String.IsNullOrEmpty(countVar))
            {
                UpdateVariable(countVar, count);
            }
            
            Progress = 90;
        }

    }
}
