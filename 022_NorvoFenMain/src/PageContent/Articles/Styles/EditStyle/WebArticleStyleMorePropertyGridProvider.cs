/*
 * Exposes the wrapped article style's minimum app version and version as property grid entries in
 * the "Mehr" category, reading and writing straight through to the style.
 */
using System;
using System.ComponentModel;

namespace NorvoFen.Main.PageContent.Articles.Styles.EditStyle
{
	internal sealed class WebArticleStyleMorePropertyGridProvider
	{
		private NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.WebArticleStyle _style;
		public WebArticleStyleMorePropertyGridProvider(NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.WebArticleStyle style)
		{
			this._style = style;
		}

		/// <summary>
		/// With a null default, a property grid shows a set version as changed and can reset it to
		/// null.
		/// </summary>
		[Category("Mehr")]
		[DisplayName("Minimum-Version")]
		[DefaultValue(null)]
		public Version MinAppVersion
		{
			get
			{
				return this._style.MinAppVersion;
			}
			set
			{
				this._style.MinAppVersion = value;
			}
		}

		[Category("Mehr")]
		[DisplayName("Version")]
		[DefaultValue(null)]
		public Version Version
		{
			get
			{
				return this._style.Version;
			}
			set
			{
				this._style.Version = value;
			}
		}
	}
}
