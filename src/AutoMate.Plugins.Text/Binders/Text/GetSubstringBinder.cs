/*
 * Holds substring settings; StartPosition and Length are strings, and all four properties start
 * null.
 */
namespace AutoMate.Plugins.Text.Binders.Text
{
    public class GetSubstringBinder
    {
        public string RContentText { get; set; }
        public string RResultVariable { get; set; }
        public string StartPosition { get; set; }
        public string Length { get; set; }
    }
}
