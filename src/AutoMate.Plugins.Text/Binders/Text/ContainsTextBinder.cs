/*
 * Holds the settings for a text-search check. Action defaults to TextSearch.Contains, its first
 * member, and both flags default to false.
 */
using AutoMate.Plugins.Text.Actions;

namespace AutoMate.Plugins.Text.Binders.Text
{
    public class ContainsTextBinder
    {
        public string ContentText { get; set; }
        public string SearchText { get; set; }
        public string FoundTextVariable { get; set; }
        public string IndexVariable { get; set; }
        public TextSearch Action { get; set; }
        public bool IsRegularExpression { get; set; }
        public bool IsCaseSensitive { get; set; }
    }
}
