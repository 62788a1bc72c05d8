/*
 * Holds replace settings. In Program's call, StartInstance, MaxReplacements and RResultVariable
 * are left null, and IsCaseSensitive stays at its default of false because it is not set.
 */
using AutoMate.Plugins.Text.Actions;

namespace AutoMate.Plugins.Text.Binders.Text
{
    public class ReplaceBinder
    {
        public string RContentText { get; set; }
        public string RFindText { get; set; }
        public string ReplaceText { get; set; }
        public string RResultVariable { get; set; }
        public string StartInstance { get; set; }
        public string MaxReplacements { get; set; }
        public string CountVariable { get; set; }
        public bool IsRegularExpression { get; set; }
        public bool IsCaseSensitive { get; set; }
    }
}
