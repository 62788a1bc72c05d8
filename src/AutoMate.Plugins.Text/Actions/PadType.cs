/*
 * Has two pad kinds, Repetitive and Repeated; Repetitive is the zero default.
 */
namespace AutoMate.Plugins.Text.Actions
{
    public enum PadType
    {
        Repetitive,
        Repeated
    }
}
