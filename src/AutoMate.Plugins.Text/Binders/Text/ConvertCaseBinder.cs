/*
 * Carries a case-conversion step's inputs: the source text, the result variable's name and the
 * target CaseType.
 */
using AutoMate.Plugins.Text.Actions;

namespace AutoMate.Plugins.Text.Binders.Text
{
    public class ConvertCaseBinder
    {
        public string RContentText { get; set; }
        public string RResultVariable { get; set; }
        public CaseType Type { get; set; }
    }
}
