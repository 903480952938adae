/*
 * Carries a single Success flag, which is false when not set.
 */
namespace QuickUploader.RuntimeWebApiModels;

public sealed class StatusResponseApiModel
{
    public bool Success { get; set; }
}
