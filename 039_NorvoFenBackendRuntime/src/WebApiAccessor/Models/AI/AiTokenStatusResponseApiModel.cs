using System;
namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.AI
{
    /// <summary>
    /// The AI token status of a licence; the other AI answers carry it too.
    /// </summary>
    public class AiTokenStatusResponseApiModel
    {
        public long BalanceTokens { get; set; }

        public bool CanPurchaseTokens { get; set; }

        public bool CanStartRequest { get; set; }

        public long ConsumedTokens { get; set; }

        public int DurationMs { get; set; }

        public string EntitlementKind { get; set; }

        public DateTime? LastBookingDateUtc { get; set; }

        public string LicenseArticleName { get; set; }

        public string LicenseArticleNumber { get; set; }

        public string Message { get; set; }

        public bool Succeeded { get; set; }
    }
}
