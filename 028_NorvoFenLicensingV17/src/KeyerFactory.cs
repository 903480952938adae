/*
 * Supplies a LicenseKeyer set to a fixed 36-character alphabet, plus two ready-made key
 * configurations. The two configurations differ only in IsActivationRequired; both use the ZP17F
 * prefix and the "<rand>" placeholder, which CreateKey replaces with a timestamp.
 */
namespace NorvoFen.LicensingV17;


/// <summary>Creates keyer objects.</summary>
public static class KeyerFactory
{
    /// <summary>Creates appropiate LicenseKeyer object.</summary>
    public static LicenseKeyer CreateAppropriateLicenseKeyer()
    {
        LicenseKeyer keyer = new LicenseKeyer();

        // SetAlphabet requires exactly 36 distinct characters; keys are only readable by a keyer
        // that uses this same alphabet.
        keyer.SetAlphabet("HUKQ9DMVBGJYFPNX0OS23846RCWTEA71IZL5");

        return keyer;
    }

    public static LicenseKeyer.KeyConfiguration DefaultKeyConfiguration
    {
        get
        {
            // Each property get builds a new struct value, so changing the returned value never
            // alters later results.
            return new LicenseKeyer.KeyConfiguration
            {
                IsActivationRequired = true,
                Configuration = "<rand>",
                KeyPrefix = PrefixTypes.ZP17F.ToString()
            };
        }
    }

    public static LicenseKeyer.KeyConfiguration FreewareKeyConfiguration
    {
        get
        {
            return new LicenseKeyer.KeyConfiguration
            {
                IsActivationRequired = false,
                Configuration = "<rand>",
                KeyPrefix = PrefixTypes.ZP17F.ToString()
            };
        }
    }
}
