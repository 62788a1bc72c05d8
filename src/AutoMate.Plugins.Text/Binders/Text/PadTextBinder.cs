/*
 * Holds padding settings. PadType defaults to Repetitive and LocationMode to Beginning, and
 * PadAmount is a string that starts null, like the other text properties.
 */
using AutoMate.Plugins.Text.Actions;

namespace AutoMate.Plugins.Text.Binders.Text
{
    public class PadTextBinder
    {
        public string RContentText { get; set; }
        public string RResultVariable { get; set; }
        public string RPadString { get; set; }
        public string PadAmount { get; set; }
        public PadType PadType { get; set; }
        public PadLocationMode LocationMode { get; set; }
    }
}
