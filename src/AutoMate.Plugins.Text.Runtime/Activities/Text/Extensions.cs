using System;
using System.Collections.Generic;
using System.IO;

namespace AutoMate.Plugins.Text.Runtime.Activities.Text
{
    static class Extensions
    {
        /// <summary>
        /// Splits the input string into lines. Unline input.Split(Environment.NewLine), this method does not discard any trailing empty lines.
        /// </summary>
        public static IEnumerable<string> SplitToLines(this string input)
        {
            // Null input yields no lines instead of throwing. As an iterator, none of this runs
            // until the result is enumerated.
            if (input == null)
            {
                yield break;
            }

            // ReadLine splits on "\r\n", "\n" and "\r" alike, so mixed line endings split the same
            // way.
            using (var reader = new StringReader(input))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    yield return line;
                }
            }
        }
    }
}
