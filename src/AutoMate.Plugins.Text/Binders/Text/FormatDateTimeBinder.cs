/*
 * Holds date-time formatting settings. DateTimeSource defaults to Now and PromptContext to Date,
 * the first members of their enums.
 */
using AutoMate.Plugins.Text.Actions;

namespace AutoMate.Plugins.Text.Binders.Text
{
    public class FormatDateTimeBinder
    {
        public string RResultVariable { get; set; }
        public string RDateTimeFormat { get; set; }
        public DateTimeUsage DateTimeSource { get; set; }
        public string PromptMessage { get; set; }
        public DateTimePrompt PromptContext { get; set; }
        public string SpecifiedDateTime { get; set; }
        public string SpecifiedFormat { get; set; }
        /// <summary>
        /// The six adjustments are strings initialised to "0", so an unset one holds the text zero,
        /// whereas the other string properties start null.
        /// </summary>
        public string AdjustYear { get; set; } = "0";
        public string AdjustMonth { get; set; } = "0";
        public string AdjustDay { get; set; } = "0";
        public string AdjustHour { get; set; } = "0";
        public string AdjustMinute { get; set; } = "0";
        public string AdjustSecond { get; set; } = "0";
    }
}
