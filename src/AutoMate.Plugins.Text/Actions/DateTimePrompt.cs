/*
 * Lists three prompt kinds; Date is zero and therefore the default.
 */
namespace AutoMate.Plugins.Text.Actions
{
    public enum DateTimePrompt
    {
        Date,
        Time,
        DateTime
    }
}
