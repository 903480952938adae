// Stand-in for IBAN4Net's IbanUtils and IbanFormatViolation (written from the callers): checks an
// IBAN (without spaces) with the IbanNet package and tells why it failed.
using IbanNet;
using IbanNet.Validation.Results;

namespace SinKien.IBAN4Net;

public enum IbanFormatViolation
{
    NoIbanViolation,
    IbanNotEmpty,
    IbanInvalidCharacters,
    CountryCodeUnsupported,
    IbanInvalidLength,
    BbanInvalidStructure,
    IbanInvalidCheckDigits,
    UnknownViolation,
}

public static class IbanUtils
{
    private static readonly IbanValidator validator = new();

    public static bool IsValid(string iban, out IbanFormatViolation validationResult)
    {
        if (string.IsNullOrEmpty(iban))
        {
            validationResult = IbanFormatViolation.IbanNotEmpty;
            return false;
        }

        var result = validator.Validate(iban);
        validationResult = result.IsValid
            ? IbanFormatViolation.NoIbanViolation
            : result.Error switch
            {
                IllegalCharactersResult => IbanFormatViolation.IbanInvalidCharacters,
                UnknownCountryCodeResult => IbanFormatViolation.CountryCodeUnsupported,
                InvalidLengthResult => IbanFormatViolation.IbanInvalidLength,
                InvalidStructureResult => IbanFormatViolation.BbanInvalidStructure,
                InvalidCheckDigitsResult => IbanFormatViolation.IbanInvalidCheckDigits,
                _ => IbanFormatViolation.UnknownViolation,
            };
        return result.IsValid;
    }
}
