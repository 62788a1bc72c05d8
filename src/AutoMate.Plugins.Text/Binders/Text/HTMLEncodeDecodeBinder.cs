/*
 * Holds encode-or-decode settings; Action defaults to EncodingAction.Encode, the first member of
 * that enum.
 */
using AutoMate.Plugins.Text.Actions;

namespace AutoMate.Plugins.Text.Binders.Text
{
    public class HTMLEncodeDecodeBinder
    {
        public string RContentText { get; set; }
        public string RResultVariable { get; set; }
        public EncodingAction Action { get; set; }
    }
}
