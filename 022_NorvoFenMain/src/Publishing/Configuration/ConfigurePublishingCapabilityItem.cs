/*
 * Holds one named capability check result: its success flag and its messages, which default to
 * empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace NorvoFen.Main.Publishing.Configuration;

public sealed class ConfigurePublishingCapabilityItem
{
    public string Name { get; init; } = string.Empty;
    public bool Success { get; init; }
    public IReadOnlyList<string> Messages { get; init; } = Array.Empty<string>();
}
