/*
 * Lists three trim locations; BeginningAndEnd is zero and therefore the default.
 */
namespace AutoMate.Plugins.Text.Actions
{
    public enum TrimLocationMode
    {
        BeginningAndEnd,
        Beginning,
        End
    }
}
