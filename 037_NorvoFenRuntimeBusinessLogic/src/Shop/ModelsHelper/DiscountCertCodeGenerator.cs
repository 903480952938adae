using System.Security.Cryptography;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

/// <summary>Codes of discount vouchers: new random ones, and whether a code is taken.</summary>
public static class DiscountCertCodeGenerator
{
    // No 0/O, 1/I/L: codes are typed in by customers.
    private const string Characters = @"ABCDEFGHJKMNPQRSTUVWXYZ23456789";
    private const int Length = 10;

    /// <summary>A random code that no discount of the shop has yet.</summary>
    public static string New(ShopContext context)
    {
        using var random = RandomNumberGenerator.Create();
        var bytes = new byte[Length];
        while (true)
        {
            random.GetBytes(bytes);
            var code = new string(bytes.Select(b => Characters[b % Characters.Length]).ToArray());
            if (!ExistsDiscountCode(code, context, 0)) return code;
        }
    }

    /// <summary>True when another discount than the one with <paramref name="ignoreId"/> has this code (case-insensitive).</summary>
    public static bool ExistsDiscountCode(string code, ShopContext context, int ignoreId) =>
        new ShopDiscountController(context).GetAll().Any(d =>
            (d.Id ?? 0) != ignoreId && string.Equals(d.Code?.Trim(), code?.Trim(), StringComparison.OrdinalIgnoreCase));
}
