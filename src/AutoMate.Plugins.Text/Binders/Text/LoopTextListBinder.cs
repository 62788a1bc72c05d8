/*
 * Holds list-loop settings. Delimiter defaults to Custom and SortOrder to None, the first members
 * of their enums, so Program sets Delimiter to Space explicitly.
 */
using AutoMate.Plugins.Text.Actions;

namespace AutoMate.Plugins.Text.Binders.Text
{
    public class LoopTextListBinder
    {
        public string ContentText { get; set; }
        public DelimiterType Delimiter { get; set; }
        public string CustomDelimiter { get; set; }
        public LoopSort SortOrder { get; set; }
        public string ResultVariable { get; set; }
    }
}
