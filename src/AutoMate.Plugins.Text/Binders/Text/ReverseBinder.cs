/*
 * Carries the reverse step's source text and the name of the variable for its result.
 */
namespace AutoMate.Plugins.Text.Binders.Text
{
    public class ReverseBinder
    {
        public string RContentText { get; set; }
        public string RResultVariable { get; set; }
    }
}
