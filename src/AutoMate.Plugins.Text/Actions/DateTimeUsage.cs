/*
 * Lists three date-time sources; Now is zero and therefore the default.
 */
namespace AutoMate.Plugins.Text.Actions
{
    public enum DateTimeUsage
    {
        Now,
        UserPrompt,
        Specified
    }
}
