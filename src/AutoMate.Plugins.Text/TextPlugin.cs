/*
 * Declares no members; nothing in it runs or holds state.
 */
namespace AutoMate.Plugins.Text
{
    public class TextPlugin
    {
    }
}
