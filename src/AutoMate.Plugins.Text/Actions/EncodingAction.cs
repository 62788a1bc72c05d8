/*
 * Has two values, Encode and Decode; Encode is the zero default.
 */
namespace AutoMate.Plugins.Text.Actions
{
    public enum EncodingAction
    {
        Encode,
        Decode
    }
}
