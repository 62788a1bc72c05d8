/*
 * Keeps user-facing message texts as compile-time constants, so their values are copied into each
 * assembly that references them when it is built.
 */
namespace AutoMate.Resources.Plugins.Text
{
    public static class R
    {
        public const string ActivityRunningWebTextHtmlDecode = "HTML decoding text: {0}";
        public const string ActivityRunningWebTextHtmlEncode = "HTML encoding text: {0}";
        public const string ActivityRunningWebTextUrlDecode = "URL decoding text: {0}";
        public const string ActivityRunningWebTextUrlEncode = "URL encoding text: {0}";
        /// <summary>
        /// Each {0} is a composite-format slot for one argument, such as the rejected value;
        /// MaxisInvalid has no slot and reads the same whatever count was given.
        /// </summary>
        public const string PositionisInvalid = "Position {0} is invalid.";
        public const string LengthisInvalid = "Length {0} is invalid.";
        public const string StartingindexisInvalid = "Starting index {0} is invalid.";
        public const string PadamountisInvalid = "Pad amount {0} is invalid.";
        public const string MaxisInvalid = "Maximum count is invalid.";
    }
}
