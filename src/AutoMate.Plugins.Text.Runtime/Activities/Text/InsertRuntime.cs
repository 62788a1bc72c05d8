/*
 * Inserts one text into another at the beginning, at the end, or at a 1-based position, and writes
 * the combined string to the result variable. When the content is null or empty, the result is the
 * insert text alone. A position that is given must parse and be at least 1. A position past the
 * end appends instead of failing.
 */
using System;

using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Binders.Text;
using AutoMate.Resources.Plugins.Text;

namespace AutoMate.Plugins.Text.Runtime.Activities.Text
{
    [ActivityRuntime(Executes = typeof(InsertActivity))]
    public class InsertRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            InsertBinder binder = (InsertBinder)args.Binder;

            string resultVar = Evaluate(binder.RResultVariable);
            string content = Evaluate(binder.RContentText);
            string insert = Evaluate(binder.RInsertText);
            string passedPosition = Evaluate(binder.Position);
            // A blank position leaves 0; the position is used only in Position mode.
            int position = 0;

            if (!String.IsNullOrEmpty(passedPosition))
            {
                if (!Int32.TryParse(passedPosition, out position))
                    throw new FormatException("POSITION");

                if (position < 1)
                    throw new ActivityException(TextError.InvalidIndex, string.Format(R.PositionisInvalid, position));
            }

            //can't insert into empty content
            if(!string.IsNullOrEmpty(content))
            {
                try
                {
                    switch (binder.LocationMode)
                    {
                        case InsertLocationMode.End:
                            UpdateVariable(resultVar, content + insert);
                            break;
                        case InsertLocationMode.Position:
                            // Converts to a 0-based index. Example: "abc" with insert "X" at
                            // position 2 gives "aXbc". Position 4 gives pos 3, equal to the
                            // length, so the result is "abcX".
                            int pos = position - 1;
                            string result = string.Empty;
                            // Positions beyond the end append the insert text rather than letting
                            // Insert throw.
                            if (pos > content.Length)
                            {
                                result = content + insert;
                            }
                            else
                            {
                                result = content.Insert(pos, insert);
                            }
                            UpdateVariable(resultVar, result);
                            break;
                        case InsertLocationMode.Beginning:
                        // Any mode other than End or Position inserts at the start.
                        default:
                            UpdateVariable(resultVar, content.Insert(0, insert));
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // The wrapped ActivityException is raised inside the delegate handed to Muffle
                    // rather than thrown directly from this catch block.
                    Muffle(() =>
                    {
                        throw new ActivityException(TextError.InputException, ex.Message);
                    });
                    
                }
            }
            else
            {
                // With no content to insert into, the insert text itself becomes the result.
                UpdateVariable(resultVar, insert);
            }
        }
    }
}
