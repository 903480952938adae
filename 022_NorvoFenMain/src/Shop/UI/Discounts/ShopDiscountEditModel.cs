/*
 * Mutable form state for editing a shop discount: its code, validity window, usage limit, chosen
 * legal entity and per-currency amounts.
 */
using System;
using System.Collections.Generic;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.UI.Discounts;

internal sealed record ShopDiscountEditModel
{
	public string Code { get; set; } = string.Empty;
	public ShopAmountMode AmountMode { get; set; }
	public bool IsActive { get; set; }
	public bool NoEndDate { get; set; }
	public DateTime ValidFrom { get; set; }
	public DateTime ValidUntil { get; set; }
	public bool LimitCount { get; set; }
	public int UsageCount { get; set; }
	public int? SelectedLegalEntityId { get; set; }
	public List<ShopLegalEntityModel> LegalEntities { get; init; } = [];
	/// <summary>
	/// Keys compare case-insensitively, so "eur" and "EUR" address the same amount entry.
	/// </summary>
	public Dictionary<string, decimal> AmountByCurrencyCode { get; init; } = new(StringComparer.OrdinalIgnoreCase);
}
