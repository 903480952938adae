/*
 * Row model for one article in a category list, holding display text, a search string, a lazily
 * fetched preview image and an order position. All three comparison methods compare the
 * IOrderPositionFloat position. Rows with a positive ArticlesCategoriesId scale their stored
 * database position and write changes back through ShopArticlesCategoriesController. Other rows
 * keep only an in-memory ManualOrderPosition.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaAsync;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

namespace NorvoFen.Main.Shop.CategoriesAndArticles.Main;

public sealed class ShopArticleForCategoryViewModel : IOrderPositionFloat, System.Collections.Generic.IComparer<ShopArticleForCategoryViewModel>, IComparable, System.IComparable<ShopArticleForCategoryViewModel>, INotifyPropertyChanged {
	public event PropertyChangedEventHandler? PropertyChanged;

	// METADATA
	public int ArticleId { get; set; }
	public int CategoryId { get; set; }
	public int ArticlesCategoriesId { get; set; }
	public int OrderPositionFromDb { get; set; }
	public string? Name        { get; set; }
	public string? Number      { get; set; }
	public string? Price       { get; set; }
	public string? IsActive    { get; set; }
	public bool    IsActiveBool{ get; set; }

	// FILTER DATA
	public string? FilterSearchString { get; set; }

	// IMAGE
	private Image? _image;
	private Func<Image?>? _imageFetch;
	private bool _cacheFilled;
	public Image? Image {
		get {
			// The fetch runs once until ImageFetch is set again; a null result is cached too, so a
			// missing image is not fetched again on each read.
			if (!_cacheFilled) {
				_cacheFilled = true;
				_image = ImageFetch?.Invoke();
			}
			return _image;
		}
	}
	/// <summary>
	/// Assigning a new fetch clears the cache flag, so the next Image read calls it.
	/// </summary>
	public Func<Image?>? ImageFetch { private get { return _imageFetch; } set { _imageFetch = value; _cacheFilled = false; } }

	// SORTING
	void IOrderPositionFloat.StoreOrderPosition(OrderPositionStoreInformation information) {
		// Manual-position rows have no database value to store, so nothing is written.
		if (UseManualOrderPosition) {
			return;
		}
		OrderPositionHelper.SafeStoreOrderPosition(information, () => {
			// Uses the supplied shop context, else creates one from the web project, and throws if
			// neither is present.
			ShopContext? sho = information.ShopContext as ShopContext;
			if (sho==null) {
				WebProject? r = information.WebProject as WebProject;
				if (r==null) {
					throw new Exception("No shop context found.");
				}
				sho = r.CreateShopContext();
			}
			ShopContext c = sho;
			new ShopArticlesCategoriesController(c).Store(ArticlesCategoriesId, ArticleId, CategoryId, OrderPositionFromDb);

		});
	}

	/// <summary>
	/// A zero or negative ArticlesCategoriesId switches the row to ManualOrderPosition instead of
	/// the database value.
	/// </summary>
	public bool UseManualOrderPosition { get { return ArticlesCategoriesId<=0; } }
	public long ManualOrderPosition { get; set; }
	private const double Factor = 100000.0; // 5 decimal places

	double IOrderPositionFloat.OrderPosition {
		get {
			// Database positions are scaled down: an OrderPositionFromDb of 250000 reads as 2.5.
			return UseManualOrderPosition ? ManualOrderPosition : (OrderPositionFromDb / Factor);
		}
		set {
			if (!UseManualOrderPosition) {
				// Scales back and truncates toward zero: 2.500009 becomes 250000; the value is
				// ignored for manual rows.
				OrderPositionFromDb = (int)(value * Factor);
			}
		}
	}
	int System.Collections.Generic.IComparer<ShopArticleForCategoryViewModel>.Compare(ShopArticleForCategoryViewModel? x, ShopArticleForCategoryViewModel? y) {
		// A null row compares as position 0.
		double a = ((IOrderPositionFloat?)x)?.OrderPosition ?? 0;
		double b = ((IOrderPositionFloat?)y)?.OrderPosition ?? 0;
		return a.CompareTo(b);
	}
	int System.IComparable<ShopArticleForCategoryViewModel>.CompareTo(ShopArticleForCategoryViewModel? other) {
		double a = ((IOrderPositionFloat)this).OrderPosition;
		double b = ((IOrderPositionFloat?)other)?.OrderPosition ?? 0;
		return a.CompareTo(b);
	}
	int IComparable.CompareTo(object? other) {
		double a = ((IOrderPositionFloat)this).OrderPosition;
		double b = ((IOrderPositionFloat?)other)?.OrderPosition ?? 0;
		return a.CompareTo(b);
	}
}
