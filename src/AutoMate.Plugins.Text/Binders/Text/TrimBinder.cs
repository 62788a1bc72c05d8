/*
 * Holds trim settings. ParameterType defaults to WhiteSpace and LocationMode to BeginningAndEnd,
 * their first members, while Ordered defaults to false and UserString starts null.
 */
using AutoMate.Plugins.Text.Actions;

namespace AutoMate.Plugins.Text.Binders.Text
{
    public class TrimBinder
    {
        public string RContentText { get; set; }
        public string RResultVariable { get; set; }
        public TrimParametersType ParameterType { get; set; }
        public bool Ordered { get; set; }
        public string UserString { get; set; }
        public TrimLocationMode LocationMode { get; set; }
    }
}
