using System.ComponentModel.DataAnnotations;
using System.Net.Mail;

namespace NorvoFen.Main.UI.Validation;

/// <summary>
/// A valid e-mail address (one address, with a local part and a domain); an empty value is valid
/// (<see cref="RequiredAttribute"/> asks for one).
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
internal sealed class EMailAddressAttribute : ValidationAttribute
{
    public override bool IsValid(object? value)
    {
        var text = (value as string)?.Trim();
        if (string.IsNullOrEmpty(text))
        {
            return true;
        }

        return MailAddress.TryCreate(text, out var address) && address.Address == text && address.Host.Contains('.');
    }
}
