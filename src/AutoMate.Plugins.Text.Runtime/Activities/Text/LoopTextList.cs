/*
 * Loops over the pieces of an evaluated text, split by a chosen delimiter and optionally sorted,
 * assigning one piece to the result variable on each iteration. Reset builds the list once and
 * stores it with a cursor in the loop parameter. MoveNext advances the cursor and ExecuteIteration
 * reads the element it points at, so MoveNext must succeed before each iteration.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.Linq;
using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Binders.Text;

namespace AutoMate.Plugins.Text.Runtime.Activities.Text
{
    [ActivityRuntime(Executes = typeof(LoopTextListActivity))]
    public class LoopTextList : LoopingActivityRuntime
    {
        /// <summary>
        /// Holds the split list and a cursor that is -1 before the first MoveNext. The list is null
        /// when the content was empty.
        /// </summary>
        class LoopParameter
        {
            public int index;
            public List<string> StringList;
        }

        protected override void Reset(LoopArgs args)
        {
            LoopTextListBinder binder = args.Binder as LoopTextListBinder;
            // The custom delimiter is kept only for the Custom type and for unknown values; each
            // fixed type overrides it.
            string customDelimiter = binder.CustomDelimiter;
            switch (binder.Delimiter)
            {
                case DelimiterType.Comma:
                    customDelimiter = ",";
                    break;
                case DelimiterType.NewLine:
                    customDelimiter = Environment.NewLine;
                    break;
                case DelimiterType.SemiColon:
                    customDelimiter = ";";
                    break;
                case DelimiterType.Space:
                    customDelimiter = " ";
                    break;
                case DelimiterType.Tab:
                    customDelimiter = "\t";
                    break;
                case DelimiterType.Custom:
                default: break;
            }

            string text = Evaluate(binder.ContentText);
            List<string> sortedList = null;

            if (string.IsNullOrEmpty(text))
            {
                args.LoopParameter = new LoopParameter
                {
                    index = -1,
                    StringList = sortedList
                };
            }
            else
            {
                List<string> textList = new List<string>();
                // A newline delimiter splits through StringReader.ReadLine, so \r\n, \n and \r all
                // end a line.
                if (customDelimiter == Environment.NewLine)
                {
                    textList.AddRange(Extensions.SplitToLines(text));
                }
                else
                {
                    // Other delimiters, fixed ones included, are evaluated before splitting. Empty
                    // entries are kept, so "a,,b" yields three items with an empty middle one.
                    customDelimiter = Evaluate(customDelimiter);
                    textList.AddRange(text.Split(new[] { customDelimiter }, System.StringSplitOptions.None));
                }

                switch (binder.SortOrder)
                {
                    case LoopSort.Ascending:
                        // Sorting uses the default string comparer. OrderBy is stable, so equal
                        // strings keep their split order.
                        sortedList = new List<string>(textList.OrderBy(s => s));
                        break;
                    case LoopSort.Descending:
                        sortedList = new List<string>(textList.OrderByDescending(s => s));
                        break;
                    case LoopSort.None:
                    default:
                        sortedList = textList;
                        break;
                }
                args.LoopParameter = new LoopParameter
                {
                    index = -1,
                    StringList = sortedList
                };
            }
        }

        protected override bool MoveNext(LoopState state)
        {
            LoopParameter parameter = state.LoopParameter as LoopParameter;
            if (parameter.index == -1 && parameter.StringList == null)
            {
                return false;
            }
            // The pre-increment moves the cursor before the bounds check: for three items it
            // visits 0, 1 and 2, then returns false at 3.
            return ++parameter.index < parameter.StringList.Count;
        }

        protected override void ExecuteIteration(LoopState state)
        {
            LoopParameter parameter = state.LoopParameter as LoopParameter;
            LoopTextListBinder binder = state.Binder as LoopTextListBinder;
            UpdateVariable(binder.ResultVariable, parameter.StringList.ElementAt(parameter.index));
        }
    }
}
