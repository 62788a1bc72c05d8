/*
 * Names three case conversions: Uppercase, Lowercase and SentenceCase.
 */
namespace AutoMate.Plugins.Text.Actions
{
    public enum CaseType
    {
        Uppercase,
        Lowercase,
        SentenceCase
    }
}
