/*
 * Renders two buttons for the program options. One invalidates the host's SQL and memory cache
 * data, then runs a garbage collection and clears the thread pool queue log. The other does only
 * the collection and the log clearing. Both run synchronously in the click handler under a wait
 * cursor on the main form and report success with a toast.
 */
using System;
using System.Threading.Tasks;
using Blazored.Toast;
using Blazored.Toast.Configuration;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.ThreadPooling;

namespace NorvoFen.Main.Program.ProgramOptions.Content
{
	public sealed class ProgramOptionsCacheComponent : RalvenorComponentBase
	{
		[Inject]
		private MainFormContext Context { get; set; }

		protected override async Task OnInitializedAsync()
		{
			await base.OnInitializedAsync();
		}

		/// <summary>
		/// The cache page has no settings to store, so this completes at once.
		/// </summary>
		public async Task SaveChangesAsync()
		{
			await Task.CompletedTask;
		}

		private void ExecuteClearCache()
		{
			// The wait cursor stays until the using block ends, so it covers every step including
			// the toast. If MainHost.Instance is null, the conditional access skips each cache
			// manager.
			using (new WaitCursor(Context.MainForm))
			{
				((ICachingEnvironment)MainHost.Instance)?.SqlCacheManager?.InvalidateData();
				((ICachingEnvironment)MainHost.Instance)?.MemCacheManager?.InvalidateData();
				// The collection runs after both invalidations, so data the caches dropped is
				// already unreferenced when it runs.
				GCHelper.SafeSimpleCollect();
				ThreadPoolManager.Instance.ClearQueueItemLog();

				Toast.ShowSuccess(@"Cache erfolgreich geleert.");
			}
		}

		private void ExecuteGc()
		{
			using (new WaitCursor(Context.MainForm))
			{
				GCHelper.SafeSimpleCollect();
				ThreadPoolManager.Instance.ClearQueueItemLog();

				Toast.ShowSuccess(@"Garbage Collection erfolgreich ausgeführt.");
			}
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, @"div");
			builder.AddAttribute(1, @"class", @"pb-3");
			builder.OpenElement(2, @"button");
			builder.AddAttribute(3, @"class", @"btn btn-secondary");
			builder.AddAttribute(4, @"type", @"button");
			builder.AddAttribute(5, @"onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteClearCache));
			builder.AddContent(6, @"Cache leeren");
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(7, @"div");
			builder.AddAttribute(8, @"class", @"pb-3");
			builder.OpenElement(9, @"button");
			builder.AddAttribute(10, @"class", @"btn btn-secondary");
			builder.AddAttribute(11, @"type", @"button");
			builder.AddAttribute(12, @"onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteGc));
			builder.AddContent(13, @"Garbage Collection");
			builder.CloseElement();
			builder.CloseElement();
		}
	}
}
