/*
 * Keeps the list view's mode, thumbnail size and details-on-thumbnails setting in step with a
 * value stored under a prefixed key. RestoreViewInfo comes first: it sets the prefix, loads and
 * parses the stored string, installs the details renderer, then applies either the stored info or
 * a fallback preset. ApplyViewInfo turns one of three presets into a view info. Every apply sets
 * up the list view, swaps the renderer only when the details flag changes, refreshes the dependent
 * UI and saves the info again. IsMode reports whether the current info matches a preset.
 */
using System;
using Manina.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;

namespace NorvoFen.Main.Tools.ImagesListViewing {
	internal sealed class ImageListViewViewInfoController {
		private readonly IUpdateUI _control;
		private readonly NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList.AssetManagementImageList _listView;
		/// <summary>
		/// Records which renderer is installed, so a new one is created only when the details flag
		/// flips.
		/// </summary>
		private bool _isDetailsRenderer;
		private ImageListViewInfo _viewInfo;
		/// <summary>
		/// Set by RestoreViewInfo and empty when no prefix is given. Before that it is null, which
		/// string concatenation treats as empty.
		/// </summary>
		private string _prefix;

		public ImageListViewViewInfoController( NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList.AssetManagementImageList listView, IUpdateUI control ) {
			_control = control;
			_listView = listView;
		}

		/// <summary>
		/// Falls back to the owner-based defaults the first time it is read if nothing was restored
		/// or applied.
		/// </summary>
		private ImageListViewInfo viewInfo => _viewInfo ?? ( _viewInfo = ImageListViewInfoHelper.CreateDefault( _listView ) );

		private void storeViewInfo() {
			PersistanceHelper.SaveValue( _prefix + "AssetManagementImagesForm.ViewInfo", ImageListViewInfoHelper.Serialize( viewInfo ) );
		}

		internal void RestoreViewInfo( string prefix = null, ViewInfoMode fallback = ViewInfoMode.Thumbnails ) {
			this._prefix = prefix ?? string.Empty;
			this._viewInfo = ImageListViewInfoHelper.Deserialize( this._listView, PersistanceHelper.RestoreValue( this._prefix + "AssetManagementImagesForm.ViewInfo" ) as string );
			// Installs the details renderer unconditionally and records it, so the apply below
			// starts from a known renderer state.
			this._listView?.DoSetRenderer( new NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList.MyThumbnailsRenderer( true, true ) );
			this._isDetailsRenderer = true;
			this._control?.PerformUpdateUI( null );

			// Null means no usable string was stored. Applying the fallback preset then also saves
			// it.
			if ( _viewInfo == null ) {
				this.ApplyViewInfo( fallback );
			}
			else {
				this.applyViewInfo();
			}
		}

		public void ApplyViewInfo( ViewInfoMode mode ) {
			switch ( mode ) {
				case ViewInfoMode.Thumbnails:
					// Both thumbnail presets use 200 x 150 scaled for the control's DPI and differ
					// only in the details flag.
					this.applyViewInfo( new ImageListViewInfo {
						ViewMode = ImageListViewMode.Thumbnails,
						ThumbnailSize = HighDpiFormCalculationHelper.CalculateDpiAwareSize( this._listView, new System.Drawing.Size( 200, 150 ) ),
						ShowDetailsOnThumbnails = false
					} );
					break;
				case ViewInfoMode.ThumbnailsDetails:
					this.applyViewInfo( new ImageListViewInfo {
						ViewMode = ImageListViewMode.Thumbnails,
						ThumbnailSize = HighDpiFormCalculationHelper.CalculateDpiAwareSize( this._listView, new System.Drawing.Size( 200, 150 ) ),
						ShowDetailsOnThumbnails = true
					} );
					break;
				case ViewInfoMode.List:
					// ThumbnailSize stays 0 x 0 and is stored that way; Details mode never reads
					// it.
					this.applyViewInfo( new ImageListViewInfo {
						ViewMode = ImageListViewMode.Details,
						ShowDetailsOnThumbnails = true
					} );
					break;
				default:
					throw new ArgumentOutOfRangeException( "mode" );
			}
		}

		public bool IsMode( ViewInfoMode mode ) {
			// Only the width is compared with the DPI-scaled 200, so the stored height plays no
			// part. A size saved under a different scale does not match either thumbnail preset.
			var defaultThumbnailWidth = HighDpiFormCalculationHelper.CalculateDpiAwareSize( this._listView, 200f, 0f );
			switch ( mode ) {
				case ViewInfoMode.Thumbnails:
					return this.viewInfo.ViewMode == ImageListViewMode.Thumbnails &&
						this.viewInfo.ThumbnailSize.Width == defaultThumbnailWidth &&
						this.viewInfo.ShowDetailsOnThumbnails == false;

				case ViewInfoMode.ThumbnailsDetails:
					return this.viewInfo.ViewMode == ImageListViewMode.Thumbnails &&
						this.viewInfo.ThumbnailSize.Width == defaultThumbnailWidth &&
						this.viewInfo.ShowDetailsOnThumbnails;

				case ViewInfoMode.List:
					// The list preset matches on mode alone.
					return this.viewInfo.ViewMode == ImageListViewMode.Details;

				default:
					throw new ArgumentOutOfRangeException( "mode" );
			}
		}

		/// <summary>
		/// Replaces the current info and applies it, which also stores it.
		/// </summary>
		private void applyViewInfo( ImageListViewInfo vi ) {
			this._viewInfo = vi;
			this.applyViewInfo();
		}

		private void applyViewInfo() {
			// In thumbnail mode the size is set before the view switches. Details mode changes
			// only the view and keeps the renderer. Any other mode throws.
			switch ( viewInfo.ViewMode ) {
				case ImageListViewMode.Thumbnails:
					this._listView.ThumbnailSize = viewInfo.ThumbnailSize;
					this._listView.View = View.Thumbnails;
					if ( viewInfo.ShowDetailsOnThumbnails ) {
						if ( this._isDetailsRenderer == false ) {
							this._listView.DoSetRenderer( new NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList.MyThumbnailsRenderer( true, true ) );
							this._isDetailsRenderer = true;
						}
					}
					else if ( this._isDetailsRenderer ) {
						this._listView.DoSetRenderer( new NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList.MyThumbnailsRenderer() );
						this._isDetailsRenderer = false;
					}
					break;

				case ImageListViewMode.Details:
					this._listView.View = View.Details;
					break;

				default:
					throw new ArgumentOutOfRangeException();
			}
			// Every apply ends by refreshing the dependent UI and saving, so the stored string
			// always reflects the last applied info.
			this._control.PerformUpdateUI( null );
			this.storeViewInfo();
		}
	}
}
