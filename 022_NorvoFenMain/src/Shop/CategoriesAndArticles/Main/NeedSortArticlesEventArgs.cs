/*
 * Event data for a requested article sort: the SortArticleType to sort by and whether the order is
 * ascending.
 */
using System;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

namespace NorvoFen.Main.Shop.CategoriesAndArticles.Main;
public class NeedSortArticlesEventArgs(SortArticleType type, bool asc) : EventArgs {
	public SortArticleType Type { get; } = type;
	public bool Asc { get; } = asc;
}
