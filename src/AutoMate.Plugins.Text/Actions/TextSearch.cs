/*
 * Lists Contains, DoesNotContain, StartsWith and EndsWith; Contains is the zero default.
 */
namespace AutoMate.Plugins.Text.Actions
{
    public enum TextSearch
    {
        Contains,
        DoesNotContain,
        StartsWith,
        EndsWith
    }
}
