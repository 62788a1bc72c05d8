/*
 * Lists five path operations; GetFileName is zero and therefore the default value.
 */
namespace AutoMate.Plugins.Text.Actions
{
    public enum PathAction
    {
        GetFileName,
        ChangeExtension,
        GetDirectoryPath,
        GetFileNameOnly,
        GetFileNameExtension
    }
}
