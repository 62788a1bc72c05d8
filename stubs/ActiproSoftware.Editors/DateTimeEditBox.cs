// Stand-in for Actipro's WPF editors (ActiproSoftware.Windows.Controls.Editors): a plain replacement that edits its date and time as text.
using System;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.actiprosoftware.com/winfx/xaml/editors", "ActiproSoftware.Windows.Controls.Editors")]

namespace ActiproSoftware.Windows.Controls.Editors
{
    public class DateTimeEditBox : TextBox
    {
        private DateTimeEditableParts _editableParts;

        /// <summary>
        /// Value is parsed from Text on each read, giving null if unparsable; Actipro's control
        /// stores Value itself.
        /// </summary>
        public DateTime? Value
        {
            get { return DateTime.TryParse(Text, out DateTime value) ? value : (DateTime?)null; }
            set { Text = value.HasValue ? value.Value.ToString() : string.Empty; }
        }

        public DateTimeEditableParts EditableParts
        {
            get { return _editableParts; }
            set
            {
                _editableParts = value;
                IsReadOnly = value == DateTimeEditableParts.None;
            }
        }
    }
}
