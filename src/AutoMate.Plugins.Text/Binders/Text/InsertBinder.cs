/*
 * Holds insert settings. LocationMode defaults to Beginning, its first member, and Position is
 * kept as a string that starts null.
 */
using AutoMate.Plugins.Text.Actions;

namespace AutoMate.Plugins.Text.Binders.Text
{
    public class InsertBinder
    {
        public string RContentText { get; set; }
        public string RInsertText { get; set; }
        public string RResultVariable { get; set; }
        public string Position { get; set; }
        public InsertLocationMode LocationMode { get; set; }
    }
}
