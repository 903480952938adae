/*
 * Carries the user name and password for an authentication call; [Required] makes data-annotation
 * validation reject a missing value for either.
 */
using System.ComponentModel.DataAnnotations;

namespace QuickUploader.RuntimeWebApiModels;

public sealed class AuthenticateRequestApiModel
{
    [Required]
    public string UserName { get; set; }

    [Required]
    public string Password { get; set; }
}
