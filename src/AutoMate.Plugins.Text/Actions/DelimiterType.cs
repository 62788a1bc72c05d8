/*
 * Lists six delimiter choices; Custom is zero and therefore the default.
 */
namespace AutoMate.Plugins.Text.Actions
{
    public enum DelimiterType
    {
        Custom,
        Comma,
        NewLine,
        SemiColon,
        Space,
        Tab
    }
}
