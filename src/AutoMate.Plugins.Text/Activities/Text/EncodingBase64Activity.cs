/*
 * Declares a class with no members, so it carries no state or behaviour of its own.
 */
namespace AutoMate.Plugins.Text.Activities.Text
{
    public class EncodingBase64Activity
    {
    }
}
