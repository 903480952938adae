/*
 * Wraps an option view model as a list row that has a key and a search string made from its name
 * and values.
 */
using System;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;


namespace NorvoFen.Main.Shop.UI.ArticleOptions;


public sealed class ShopArticleOptionsComponentRow
{
    public ShopArticleOptionsComponentRow(ShopArticleOptionViewModel viewModel)
    {
        // When the id is null, each new row gets a fresh GUID without dashes, so its key differs
        // from every other row's.
        Key = viewModel.Model.Id?.ToString() ?? Guid.NewGuid().ToString("N");
        ViewModel = viewModel;
    }


    public string Key { get; }


    public ShopArticleOptionViewModel ViewModel { get; }


    public string Name => ViewModel.Name;


    public string Values => ViewModel.Values;


    public string FilterSearchString => $"{Name} {Values}";
}
