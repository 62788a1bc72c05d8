// Stand-in for Actipro's WPF editors (ActiproSoftware.Windows.Controls.Editors): a plain replacement that edits its date and time as text.
using System;

namespace ActiproSoftware.Windows.Controls.Editors
{
    [Flags]
    public enum DateTimeEditableParts
    {
        None = 0,
        Day = 1,
        Month = 2,
        Year = 4,
        Hour = 8,
        Minute = 16,
        Second = 32,
        Millisecond = 64,
        AMPM = 128
    }
}
