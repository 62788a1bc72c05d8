/*
 * Reverses the evaluated content text and stores it in the evaluated result variable, copying
 * empty or null content through unchanged.
 */
using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Binders.Text;

namespace AutoMate.Plugins.Text.Runtime.Activities.Text
{
    [ActivityRuntime(Executes=typeof(ReverseActivity))]
    public class ReverseRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            ReverseBinder binder = (ReverseBinder)args.Binder;
            string beforeReverseString = Evaluate(binder.RContentText);
            string resultVariable = Evaluate(binder.RResultVariable);
            // Progress is reported as 45 before the work and as 90 once it finishes without an
            // exception.
            Progress = 45;
            if (!string.IsNullOrEmpty(beforeReverseString))
            {
                try
                {
                    char[] charArray = beforeReverseString.ToCharArray();
                    // Reversal works on individual UTF-16 chars, so "abc" becomes "cba".
                    System.Array.Reverse(charArray);
                    string result = new string(charArray);
                    UpdateVariable(resultVariable, result);
                }
                catch (System.Exception ex)
                {
                    // Failures are rewrapped as an ActivityException with the general text error
                    // code and the original message.
                    throw new ActivityException(TextError.GeneralActivityError, ex.Message);
                }
            }
            else
            {
                UpdateVariable(resultVariable, beforeReverseString);
            }
            Progress = 90;
        }
    }
}
