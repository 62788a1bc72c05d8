/*
 * URL-encodes or URL-decodes the evaluated content text with HttpUtility, following the same
 * evaluate, convert and store steps as the HTML runtime, and wraps any failure in an
 * ActivityException.
 */
using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Binders.Text;

namespace AutoMate.Plugins.Text.Runtime.Activities.Text
{
    [ActivityRuntime(Executes = typeof(URLEncodingDecodingActivity))]
    public class URLEncodingDecodingRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            URLEncodeDecodeBinder binder = (URLEncodeDecodeBinder)args.Binder;
            string result;
            string resultVariable = Evaluate(binder.RResultVariable);
            try
            {
                switch (binder.Action)
                {
                    case EncodingAction.Decode:
                        Log(AutoMate.Resources.Plugins.Text.R.ActivityRunningWebTextUrlDecode, binder.RContentText);
                        Progress = 50;
                        var urlDecodeText = binder.RContentText;
                        // Unless the raw text both starts and ends with %, every % is doubled
                        // before evaluation. So an encoded "a%20b" reaches Evaluate as "a%%20b",
                        // while "%x%" is passed unchanged.
                        if (!urlDecodeText.StartsWith("%") || !urlDecodeText.EndsWith("%"))
                        {
                            urlDecodeText = urlDecodeText.Replace("%", "%%");
                        }
                        result = Evaluate(urlDecodeText);
                        if (!string.IsNullOrEmpty(result))
                        {
                            // UrlDecode reads + as a space, so "a+b%26c" becomes "a b&c".
                            result = System.Web.HttpUtility.UrlDecode(result);
                        }
                        break;
                    case EncodingAction.Encode:
                    default:
                        Log(AutoMate.Resources.Plugins.Text.R.ActivityRunningWebTextUrlEncode, binder.RContentText);
                        Progress = 50;
                        result = Evaluate(binder.RContentText);
                        if (!string.IsNullOrEmpty(result))
                        {
                            // UrlEncode writes spaces as + and escapes reserved characters, so "a
                            // b&c" becomes "a+b%26c". Empty or null text is stored without
                            // encoding.
                            result = System.Web.HttpUtility.UrlEncode(result);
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
