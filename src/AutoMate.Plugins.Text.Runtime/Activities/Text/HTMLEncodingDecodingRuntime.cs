/*
 * HTML-encodes or HTML-decodes the evaluated content text with HttpUtility and stores the result
 * in the evaluated result variable, wrapping any failure in an ActivityException.
 */
using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Binders.Text;

namespace AutoMate.Plugins.Text.Runtime.Activities.Text
{
    [ActivityRuntime(Executes = typeof(HTMLEncodingDecodingActivity))]
    public class HTMLEncodingDecodingRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            HTMLEncodeDecodeBinder binder = (HTMLEncodeDecodeBinder)args.Binder;
            string result;
            string resultVariable = Evaluate(binder.RResultVariable);
            try
            {
                switch (binder.Action)
                {
                    case EncodingAction.Decode:
                        // The log entry shows the unevaluated content expression.
                        Log(AutoMate.Resources.Plugins.Text.R.ActivityRunningWebTextHtmlDecode, binder.RContentText);
                        Progress = 50;
                        var htmlDecodeText = binder.RContentText;
                        // Unless the raw text both starts and ends with %, every % is doubled
                        // before evaluation. So "a%b" is evaluated as "a%%b", while "%x%" is
                        // passed unchanged; the encode branch skips this step.
                        if (!htmlDecodeText.StartsWith("%") || !htmlDecodeText.EndsWith("%"))
                        {
                            htmlDecodeText = htmlDecodeText.Replace("%", "%%");
                        }
                        result = Evaluate(htmlDecodeText);
                        if (!string.IsNullOrEmpty(result))
                        {
                            // Empty or null evaluated text skips decoding and is stored as it is.
                            // Otherwise an entity sequence such as "&lt;b&gt;" becomes "<b>".
                            result = System.Web.HttpUtility.HtmlDecode(result);
                        }
                        break;
                    case EncodingAction.Encode:
                    default:
                        Log(AutoMate.Resources.Plugins.Text.R.ActivityRunningWebTextHtmlEncode, binder.RContentText);
                        Progress = 50;
                        result = Evaluate(binder.RContentText);
                        if (!string.IsNullOrEmpty(result))
                        {
                            // Encoding turns "<b>" into "&lt;b&gt;".
                            result = System.Web.HttpUtility.HtmlEncode(result);
                        }
                        break;
                }
                UpdateVariable(resultVariable, result);
            }
            catch (System.Exception ex)
            {
                throw new ActivityException(TextError.GeneralActivityError, ex.Message);
            }
            Progress = 90;
        }
    }
}
