/*
 * Lists four error kinds; GeneralActivityError is zero, the default of an unset value.
 */
namespace AutoMate.Plugins.Text.Actions
{
    public enum TextError
    {
        GeneralActivityError,
        InputException,
        InvalidIndex,
        InvalidMaxCount
    }
}
