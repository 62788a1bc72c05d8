/*
 * Holds path settings; Action defaults to GetFileName, the first PathAction member, and
 * NewExtension starts null.
 */
using AutoMate.Plugins.Text.Actions;

namespace AutoMate.Plugins.Text.Binders.Text
{
    public class PathBinder
    {
        public string RPath { get; set; }
        public string RResultVariable { get; set; }
        public PathAction Action { get; set; }
        public string NewExtension { get; set; }
    }
}
