// Stand-in for IBAN4Net's BicUtils and BicFormatViolation (written from the callers): checks the
// form of a BIC (ISO 9362, without spaces): 4 letters of the bank, 2 letters of the country, 2 letters
// or digits of the location, optionally 3 letters or digits of the branch.
namespace SinKien.IBAN4Net;

public enum BicFormatViolation
{
    NoBicViolation,
    BicNotEmpty,
    BicInvalidLength,
    BicOnlyUpperCaseLetters,
    BankCodeOnlyLetters,
    CountryCodeOnlyUpperCaseLetters,
    LocationCodeOnlyLettersOrDigits,
    BranchCodeOnlyLettersOrDigits,
}

public static class BicUtils
{
    public static bool IsValid(string bic, out BicFormatViolation validationResult)
    {
        validationResult = check(bic);
        return validationResult == BicFormatViolation.NoBicViolation;
    }

    private static BicFormatViolation check(string bic)
    {
        if (string.IsNullOrEmpty(bic)) return BicFormatViolation.BicNotEmpty;
        if (bic.Length != 8 && bic.Length != 11) return BicFormatViolation.BicInvalidLength;
        if (bic.Any(char.IsLower)) return BicFormatViolation.BicOnlyUpperCaseLetters;
        if (!bic.Take(4).All(isLetter)) return BicFormatViolation.BankCodeOnlyLetters;
        if (!bic.Skip(4).Take(2).All(isLetter)) return BicFormatViolation.CountryCodeOnlyUpperCaseLetters;
        if (!bic.Skip(6).Take(2).All(isLetterOrDigit)) return BicFormatViolation.LocationCodeOnlyLettersOrDigits;
        if (!bic.Skip(8).All(isLetterOrDigit)) return BicFormatViolation.BranchCodeOnlyLettersOrDigits;
        return BicFormatViolation.NoBicViolation;
    }

    private static bool isLetter(char c) => c is >= 'A' and <= 'Z';

    private static bool isLetterOrDigit(char c) => isLetter(c) || c is >= '0' and <= '9';
}
