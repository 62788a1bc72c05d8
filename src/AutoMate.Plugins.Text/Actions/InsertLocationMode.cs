/*
 * Lists three insert locations; Beginning is zero, so an unset mode is Beginning.
 */
namespace AutoMate.Plugins.Text.Actions
{
    public enum InsertLocationMode
    {
        Beginning,
        End,
        Position
    }
}
