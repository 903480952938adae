/*
 * Wraps a DevExpress overlay form shown over an owner form, styled from the current skin's
 * loading-overlay colors and opacity. The handle field is the only state: non-null means shown,
 * Show creates it once, and Close and Dispose clear it before closing, so a second call does
 * nothing. The constructor shows the overlay at once when the configuration's Use flag is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomMisc
{
	public sealed class MyOverlayFormHolder: IDisposable
	{
		private IOverlaySplashScreenHandle _holder;
		private readonly MyOverlayFormHolderConfiguration _configuration;
		private bool _disposedValue;

		public bool IsVisible
		{ get { return _holder != null; } }

		/// <summary>
		/// Returns true is overlay was shown.
		/// </summary>
		public bool Close()
		{
			var tmpHolder = _holder;
			_holder = null;
			tmpHolder?.Close();
			return tmpHolder != null;
		}

		/// <summary>
		/// Returns true if the overlay window already existed.
		/// </summary>
		public bool Show()
		{
			if (_holder == null)
			{
				// Without a current skin the colors fall back to Color.Empty and the opacity to 0.
				MyDialogElementAppearanceInfos? elementAppearance = ProducerSkinManager.Instance.CurrentSkin?.DialogElementAppearanceInfos;

				_holder = SplashScreenManager.ShowOverlayForm(_configuration.Owner, new OverlayWindowOptions
				{
					BackColor = elementAppearance?.LoadingOverlayBackgroundColor ?? Color.Empty,
					ForeColor = elementAppearance?.DialogElementTextColor ?? Color.Empty,
					Opacity = elementAppearance?.LoadingOverlayOpacity ?? 0d
				});
				return false;
			}
			return true;
		}

		public MyOverlayFormHolder(MyOverlayFormHolderConfiguration configuration)
		{
			_configuration = configuration;
			if (configuration.Use)
				Show();
		}

		private void Dispose(bool disposing)
		{
			if (!_disposedValue)
			{
				if (disposing)
				{
					var localHolder = _holder;
					_holder = null;
					if (localHolder != null)
						SplashScreenManager.CloseOverlayForm(localHolder);
				}

				_disposedValue = true;
			}
		}

		/// <summary>
		/// Dispose is reachable only through the IDisposable interface, for example from a using
		/// block.
		/// </summary>
		void IDisposable.Dispose()
		{
			Dispose(true);
		}
	}
}
