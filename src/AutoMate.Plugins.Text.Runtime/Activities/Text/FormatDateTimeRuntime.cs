/*
 * Builds a date and time from the current clock, a user prompt or a specified string, shifts it by
 * six evaluated integer offsets, and writes it to the result variable using an evaluated .NET
 * format string. A specified string is parsed against its format in the invariant culture. When
 * that fails, the code retries with one- and two-digit month and day variants before falling back
 * to a general parse. A cancelled prompt, an unparsable date or any non-integer offset ends the
 * step with an exception before the variable is written.
 */
using System;
using System.Linq;
using System.Text;
using AutoMate.Plugins.Runtime;
using AutoMate.Plugins.Text.Activities.Text;
using AutoMate.Plugins.Text.Actions;
using AutoMate.Plugins.Text.Binders.Text;
using AutoMate.Plugins.Text.Runtime.Dialogs;

namespace AutoMate.Plugins.Text.Runtime.Activities.Text
{
    [ActivityRuntime(Executes=typeof(FormatDateTimeActivity))]
    public class FormatDateTimeRuntime : ActivityRuntime
    {
        protected override void ExecuteStep(ExecuteArgs args)
        {
            FormatDateTimeBinder binder = args.Binder as FormatDateTimeBinder;
            // Now is the starting value and is kept for the Now source and for any unknown source.
            DateTime dateTimeVal = System.DateTime.Now;
            string resultVariable = Evaluate(binder.RResultVariable);
            string evaluateFormat = Evaluate(binder.RDateTimeFormat);

            switch (binder.DateTimeSource)
            {
                case DateTimeUsage.UserPrompt:
                    UserDateTime promptDialog = new UserDateTime(binder.PromptMessage, binder.PromptContext);
                    promptDialog.ShowActivated = true;
                    // ShowDialog blocks until the dialog closes. Only an OK click sets a true
                    // result, so cancelling or closing the window raises
                    // MissingRequiredParameterException.
                    bool? dialogResult = promptDialog.ShowDialog();
                    if (dialogResult.HasValue && dialogResult.Value)
                    {
                        dateTimeVal = promptDialog.UserDateTimeInput;
                    }
                    else
                    {
                        throw new MissingRequiredParameterException();
                    }
                    break;
                case DateTimeUsage.Specified:
                    string dateTimeString = Evaluate(binder.SpecifiedDateTime);
                    string dateFormat = Evaluate(binder.SpecifiedFormat);

                    if (DateTime.TryParseExact(dateTimeString, dateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTimeVal))
                    {
                        break;
                    }

                    // The fallbacks vary digit counts only when the format has exactly one or two
                    // M characters. Each branch first toggles the month; then, for one or two d
                    // characters, it toggles the day alone and then both. For example,
                    // "MM/dd/yyyy" with "3/5/2024" fails the exact parse, fails "M/dd/yyyy" and
                    // "MM/d/yyyy", and succeeds with "M/d/yyyy".
                    string newDateFormat = dateFormat;
                    // The counts include every M and d anywhere in the format, so formats with
                    // "MMM" or "dddd" skip straight to the general parse.
                    int monthCount = dateFormat.Count(c => c == 'M');
                    int dayCount = dateFormat.Count(c => c == 'd');
                    if (monthCount == 2)
                    {
                        newDateFormat = dateFormat.Replace("MM", "M");
                        if (DateTime.TryParseExact(dateTimeString, newDateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTimeVal))
                        {
                            break;
                        }
                        if (dayCount == 2)
                        {
                            // The day variant starts again from the original format, so this
                            // attempt changes only the day; the next step then also shortens the
                            // month.
                            newDateFormat = dateFormat.Replace("dd", "d");
                            if (DateTime.TryParseExact(dateTimeString, newDateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTimeVal))
                            {
                                break;
                            }
                            newDateFormat = newDateFormat.Replace("MM", "M");
                            if (DateTime.TryParseExact(dateTimeString, newDateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTimeVal))
                            {
                                break;
                            }
                        }
                        else if (dayCount == 1)
                        {
                            newDateFormat = dateFormat.Replace("d", "dd");
                            if (DateTime.TryParseExact(dateTimeString, newDateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTimeVal))
                            {
                                break;
                            }
                            newDateFormat = newDateFormat.Replace("MM", "M");
                            if (DateTime.TryParseExact(dateTimeString, newDateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTimeVal))
                            {
                                break;
                            }
                        }
                    }
                    else if (monthCount == 1)
                    {
                        // Replace affects every M, so "d/M/yyyy" becomes "d/MM/yyyy".
                        newDateFormat = dateFormat.Replace("M", "MM");
                        if (DateTime.TryParseExact(dateTimeString, newDateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTimeVal))
                        {
                            break;
                        }
                        if (dayCount == 2)
                        {
                            newDateFormat = dateFormat.Replace("dd", "d");
                            if (DateTime.TryParseExact(dateTimeString, newDateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTimeVal))
                            {
                                break;
                            }
                            newDateFormat = newDateFormat.Replace("M", "MM");
                            if (DateTime.TryParseExact(dateTimeString, newDateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTimeVal))
                            {
                                break;
                            }
                        }
                        else if (dayCount == 1)
                        {
                            newDateFormat = dateFormat.Replace("d", "dd");
                            if (DateTime.TryParseExact(dateTimeString, newDateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTimeVal))
                            {
                                break;
                            }
                            newDateFormat = newDateFormat.Replace("M", "MM");
                            if (DateTime.TryParseExact(dateTimeString, newDateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTimeVal))
                            {
                                break;
                            }
                        }
                    }
                    // Once every exact attempt has failed, a free-form invariant-culture parse is
                    // the last chance. If it fails, a FormatException names the specified date
                    // field.
                    if (!DateTime.TryParse(dateTimeString, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTimeVal))
                    {
                        throw new FormatException("SPECIFIEDDATETIME");
                    }
                    break;
                case DateTimeUsage.Now:
                default:
                    break;
            }

            string textYear = Evaluate(binder.AdjustYear);
            string textMonth = Evaluate(binder.AdjustMonth);
            string textDay = Evaluate(binder.AdjustDay);
            string textHour = Evaluate(binder.AdjustHour);
            string textMinute = Evaluate(binder.AdjustMinute);
            string textSecond = Evaluate(binder.AdjustSecond);

            int year, month, day, hour, minute, second;

            // Each offset must parse as an integer, so an empty field fails too. Negative values
            // move the date backwards, and the exception message names the field that failed.
            if (!int.TryParse(textYear, out year))
                throw new FormatException("ADJUSTYEAR");
            if (!int.TryParse(textMonth, out month))
                throw new FormatException("ADJUSTMONTH");            
            if (!int.TryParse(textDay, out day))
                throw new FormatException("ADJUSTDAY");
            if (!int.TryParse(textHour, out hour))
                throw new FormatException("ADJUSTHOUR");
            if (!int.TryParse(textMinute, out minute))
                throw new FormatException("ADJUSTMINUTE");
            if (!int.TryParse(textSecond, out second))
                throw new FormatException("ADJUSTSECOND");

            // Offsets are applied from years down to seconds, and the order matters at month ends.
            // In a non-leap year, 30 January plus one month and then one day gives 1 March,
            // whereas adding the day first would give 28 February.
            dateTimeVal = dateTimeVal.AddYears(year);
            dateTimeVal = dateTimeVal.AddMonths(month);
            dateTimeVal = dateTimeVal.AddDays(day);
            dateTimeVal = dateTimeVal.AddHours(hour);
            dateTimeVal = dateTimeVal.AddMinutes(minute);
            dateTimeVal = dateTimeVal.AddSeconds(second);

            // A one-character format such as "d" would be read as a standard pattern (the short
            // date), so it is prefixed with % to make it the custom day-of-month specifier.
            if (evaluateFormat.Length == 1)
            {
                evaluateFormat = "%" + evaluateFormat;
            }
            // The format is wrapped as a composite item and passed to string.Format with the
            // current culture; for example, "yyyy-MM-dd" becomes "{0:yyyy-MM-dd}".
            System.Text.StringBuilder format = new System.Text.StringBuilder("{0:" + evaluateFormat);
            format.Append("}");
            UpdateVariable(resultVariable, string.Format(format.ToString(), dateTimeVal));
        }
    }
}
