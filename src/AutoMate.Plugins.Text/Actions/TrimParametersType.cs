/*
 * Lists five trim parameter kinds; WhiteSpace is zero, which makes it the default.
 */
namespace AutoMate.Plugins.Text.Actions
{
    public enum TrimParametersType
    {
        WhiteSpace,
        NewLines,
        Spaces,
        Tabs,
        User
    }
}
