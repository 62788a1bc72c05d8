/*
 * Converts the evaluated content to or from Base64, using UTF-8 for the text-to-byte step in both
 * directions, and stores the result in the evaluated result variable.
 */
using System;
using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Binders.Text;

namespace AutoMate.Plugins.Text.Runtime.Activities.Text
{
    [ActivityRuntime(Executes=typeof(EncodingBase64Activity))]
    public class EncodingBase64Runtime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            EncodingBase64Binder binder = args.Binder as EncodingBase64Binder;
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            string content = Evaluate(binder.RContentText);
            string resultVariable = Evaluate(binder.RResultVariable);
            Progress = 45;
            // Empty or null content is copied to the result variable without conversion.
            if (!string.IsNullOrEmpty(content))
            {
                try
                {
                    switch (binder.Action)
                    {
                        case EncodingAction.Decode:
                            string decodedString = encoding.GetString(Convert.FromBase64String(content));
                            UpdateVariable(resultVariable, decodedString);
                            break;
                        case EncodingAction.Encode:
                        default:
                             // Encoding uses UTF-8 bytes, so "hi" becomes "aGk=".
                             string encodedString = Convert.ToBase64String(encoding.GetBytes(content));
                             UpdateVariable(resultVariable, encodedString);
                             break;
                    }
                }
                catch (Exception ex)
                {
                    // Any conversion failure, such as input that is not valid Base64, becomes an
                    // ActivityException that carries the original message under the general text
                    // error code.
                    throw new ActivityException(TextError.GeneralActivityError, ex.Message);
                }
            }
            else
            {
                UpdateVariable(resultVariable, content);
            }
            Progress = 90;
        }
    }
}
