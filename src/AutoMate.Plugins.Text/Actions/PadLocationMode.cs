/*
 * Lists three pad locations: Beginning, End and Embed; Beginning is the zero default.
 */
namespace AutoMate.Plugins.Text.Actions
{
    public enum PadLocationMode
    {
        Beginning,
        End,
        Embed
    }
}
