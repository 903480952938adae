/*
 * Holds the token returned by authentication and the DateTime at which it expires.
 */
using System;

namespace QuickUploader.RuntimeWebApiModels;

public sealed class AuthenticateResponseApiModel
{
    public string Token { get; set; }

    public DateTime Expiration { get; set; }
}
