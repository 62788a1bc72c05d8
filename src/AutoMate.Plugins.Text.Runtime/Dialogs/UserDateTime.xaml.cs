/*
 * Provides the modal date-and-time prompt shown when the date source asks the user. It displays a
 * message, lets the user edit a date-time editor limited to the parts the prompt type allows, and
 * reports the chosen value through UserDateTimeInput. The OK button stores the editor's value and
 * sets a true dialog result. Cancel sets false without touching the value, which the caller reads
 * only after a true result.
 */
using System.Windows;
using AutoMate.Plugins.Text.Actions;

namespace AutoMate.Plugins.Text.Runtime.Dialogs
{
    /// <summary>
    /// Interaction logic for UserDateTime.xaml
    /// </summary>
    public partial class UserDateTime : Window
    {
        private System.DateTime _userDateTimeInput;

        /// <summary>
        /// Set only by the OK handler; until then it holds the default DateTime value.
        /// </summary>
        public System.DateTime UserDateTimeInput
        {
            get { return _userDateTimeInput; }
            private set { _userDateTimeInput = value; }
        }

        public UserDateTime(string message, DateTimePrompt promptType)
        {
            InitializeComponent();
            txtMessage.Text = message;
            // The editor starts at the current time, so accepting it unchanged returns the moment
            // the dialog opened.
            dateUser.Value = System.DateTime.Now;

            // Editable parts are cleared first and then replaced by the prompt type's set. Date
            // allows day, month and year; Time allows hour through millisecond plus AM/PM;
            // DateTime and any other value allow all of these.
            dateUser.EditableParts = ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.None;
            switch (promptType)
	        {
                case DateTimePrompt.Date:
                    dateUser.EditableParts = ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Day |
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Month |
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Year;
                    break;
                case DateTimePrompt.Time:
                    dateUser.EditableParts = ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Hour |
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Minute |
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Second |
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Millisecond |
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.AMPM;
                    break;
                case DateTimePrompt.DateTime:
                    dateUser.EditableParts = ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Hour |
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Minute |
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Second |
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Millisecond |
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.AMPM |
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Day | 
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Month | 
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Year;
                    break;
		        default:
                    dateUser.EditableParts = ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Hour |
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Minute |
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Second |
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Millisecond |
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.AMPM |
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Day | 
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Month | 
                                             ActiproSoftware.Windows.Controls.Editors.DateTimeEditableParts.Year;
                    break;
	        }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The editor's nullable value is read directly and stored before DialogResult is set,
            // because setting it makes ShowDialog return true to the caller, which then reads this
            // property.
            this.UserDateTimeInput = dateUser.Value.Value;
            this.DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // A false result makes ShowDialog return false, which the date formatting step treats
            // as a missing required parameter.
            this.DialogResult = false;
            this.Close();
        }
        
    }
}
