/*
 * Holds find settings as settable properties. StartInstance is a string, not a number, and
 * IsRegularExpression and IsCaseSensitive default to false when left unset.
 */
using AutoMate.Plugins.Text.Actions;

namespace AutoMate.Plugins.Text.Binders.Text
{
    public class FindBinder
    {
        public string RContentText { get; set; }
        public string RSearchText { get; set; }
        public string StartInstance { get; set; }
        public string FirstIndexVariable { get; set; }
        public string FoundTextVariable { get; set; }
        public string CountVariable { get; set; }
        public bool IsRegularExpression { get; set; }
        public bool IsCaseSensitive { get; set; }
    }
}
