/*
 * Lists three sort orders; None is zero, so an unset order is None.
 */
namespace AutoMate.Plugins.Text.Actions
{
    public enum LoopSort
    {
        None,
        Ascending,
        Descending
    }
}
