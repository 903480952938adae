/*
 * Validates article field input against a field definition and throws ValidationException carrying
 * the definition's IntelligentValidationHelpText when a rule fails. CheckValidateValues judges a
 * whole set of element values through the definition's own CheckValidityValues against the current
 * project. CheckValidateValue judges one value as a string, then optionally against a regular
 * expression, and hands the value back unchanged. Both apply the same two rules: "required"
 * always, and "required only when headline is empty" only while the headline text is blank.
 */
using System.Text.RegularExpressions;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange
{
    public static partial class DataExchangeController
    {
        /// <summary>
        /// Reports failure only by throwing, so a normal return means the values passed;
        /// MainHost.Instance.Project must already be set because both checks read it.
        /// </summary>
        public static void CheckValidateValues(
            StringObjectDictionary elementValues,
            string currentHeadlineText,
            WebStyleFieldDefinitionBase type)
        {
            if (type.IsRequired && !type.CheckValidityValues(elementValues, MainHost.Instance.Project))
                throw new ValidationException(type.IntelligentValidationHelpText, null);

            // Example: with this flag set, invalid values and headline "News" pass, but the same
            // values with headline "  " throw, since whitespace counts as empty.
            if (type.IsRequiredOnlyWhenHeadlineIsEmpty &&
                !type.CheckValidityValues(elementValues, MainHost.Instance.Project) &&
                string.IsNullOrWhiteSpace(currentHeadlineText))
            {
                throw new ValidationException(type.IntelligentValidationHelpText, null);
            }
        }

        public static object CheckValidateValue(
            object value,
            string currentHeadlineText,
            WebStyleFieldDefinitionBase type,
            bool wantValidate)
        {
            // A null value becomes "", so the required checks and the regex below always get a
            // string to test.
            string stringValue = ConvertHelper.ToString(value) ?? string.Empty;

            // With wantValidate false no rule runs and the value is returned as given.
            if (wantValidate)
            {
                if (type.IsRequired && !WebStyleFieldDefinitionBase.CheckValidity(stringValue))
                    throw new ValidationException(type.IntelligentValidationHelpText, null);

                if (type.IsRequiredOnlyWhenHeadlineIsEmpty &&
                    !WebStyleFieldDefinitionBase.CheckValidity(stringValue) &&
                    string.IsNullOrWhiteSpace(currentHeadlineText))
                {
                    throw new ValidationException(type.IntelligentValidationHelpText, null);
                }

                if (!string.IsNullOrEmpty(type.ValidationExpression))
                {
                    Regex regex;
                    // Without flags the pattern matches case-insensitively; once flags are given,
                    // only the options parsed from them apply, so IgnoreCase is not added.
                    if (string.IsNullOrEmpty(type.ValidationFlags))
                    {
                        regex = new Regex(type.ValidationExpression, RegexOptions.IgnoreCase);
                    }
                    else
                    {
                        regex = new Regex(
                            type.ValidationExpression,
                            StringHelper.ConvertRXOptionsFromString(type.ValidationFlags));
                    }

                    // Regex.IsMatch succeeds on a match anywhere in the text, so the pattern must
                    // be anchored with ^ and $ to constrain the whole value.
                    if (stringValue != null && !regex.IsMatch(stringValue))
                        throw new ValidationException(type.IntelligentValidationHelpText, null);
                }
            }

            // Returns the original object, not the string form used for the checks.
            return value;
        }
    }
}
