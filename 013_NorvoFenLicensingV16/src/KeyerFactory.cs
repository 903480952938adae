namespace NorvoFen.LicensingV16
{
    public static class KeyerFactory
    {
        public static LicenseKeyer CreateAppropriateLicenseKeyer()
        {
            var keyer = new LicenseKeyer();
            keyer.SetAlphabet("HUKQ9DMVBGJYFPNX0OS23846RCWTEA71IZL5");
            return keyer;
        }

        public static LicenseKeyer.KeyConfiguration DefaultKeyConfiguration => new LicenseKeyer.KeyConfiguration
        {
            IsActivationRequired = true,
            Configuration = "<rand>",
            KeyPrefix = PrefixTypes.ZP16F.ToString()
        };

        public static LicenseKeyer.KeyConfiguration FreewareKeyConfiguration => new LicenseKeyer.KeyConfiguration
        {
            IsActivationRequired = false,
            Configuration = "<rand>",
            KeyPrefix = PrefixTypes.ZP16F.ToString()
        };
    }
}
