/*
 * Collects the findings of a shop validation; each item carries a title, which defaults to empty,
 * and a description plus optional FixAction and GotoOrOpenAction delegates.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace NorvoFen.Main.Shop.Validation;

public sealed class ShopValidationResult
{
    public List<ShopValidationResultItem> Items { get; } = new();
}

[DebuggerDisplay("{Title}")]
public sealed class ShopValidationResultItem
{
    public string Title { get; set; } = string.Empty;
    public string Description { get; set; }
    public Action FixAction { get; set; }
    public Action GotoOrOpenAction { get; set; }
}
