/*
 * Extension methods check IBAN and BIC strings through IBAN4Net after upper-casing them and
 * stripping spaces and hyphens, then log the normalized value and, on failure, the reported format
 * violation.
 */
using System;

using SinKien.IBAN4Net;

namespace NorvoFen.Main.Shop.Validation
{
    public static class IbanValidationHelper
    {
        public static bool IsIbanValid(this string iban)
        {
            // Normalizing first means input such as "de89 3704-0044" is checked and logged as
            // "DE8937040044".
            iban = normalize(iban);

            if (IbanUtils.IsValid(iban, out IbanFormatViolation ibanFormatViolation))
            {
                CommonInterfaces.LogAndTraceHelper.LogInfo("IBAN „" + iban + "“ is valid.");
                return true;
            }
            else
            {
                CommonInterfaces.LogAndTraceHelper.LogInfo($"IBAN „{iban}“ is invalid, because of „{ibanFormatViolation}“.");
                return false;
            }
        }


        public static bool IsBicValid(this string bic)
        {
            bic = normalize(bic);

            if (BicUtils.IsValid(bic, out BicFormatViolation bicFormatViolation))
            {
                CommonInterfaces.LogAndTraceHelper.LogInfo("BIC „" + bic + "“ is valid.");
                return true;
            }
            else
            {
                CommonInterfaces.LogAndTraceHelper.LogInfo($"BIC „{bic}“ is invalid, because of „{bicFormatViolation}“.");
                return false;
            }
        }


        private static string normalize(string key)
        {
            // Null and empty both become an empty string, so the validators receive a non-null
            // value and log it as empty quotes.
            if (string.IsNullOrEmpty(key))
                return string.Empty;

            return key.ToUpperInvariant().Replace(" ", string.Empty).Replace("-", string.Empty);
        }
    }

}
