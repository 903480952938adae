/*
 * Renders and publishes one web project, with this object serving as the render GUI, log target,
 * progress target and publish event sink. Log and progress text go to both the trace log and the
 * console, and the other callbacks return null or do nothing. Each build method creates a
 * parameter object, configures it, builds a RenderEngine on a context drawn from the current host,
 * and processes it. The async methods then publish the result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.Logging;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Gui;
using NorvoFen.RuntimeBusinessLogic.Persistance;
using NorvoFen.RuntimeBusinessLogic.Preview;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.TaskBarBuddy.AppHost;

namespace NorvoFen.TaskBarBuddy.Build
{
	internal class BuildController : IRenderGui, IProgressLogTarget, ILogTarget, IGuiServices, IPublishEvents
	{
		/// <summary>
		/// The project every build and publish call works on; it is set in the constructor.
		/// </summary>
		private WebProject webProject;

		public BuildController(WebProject project)
		{
			webProject = project;
		}

		/// <summary>
		/// Render code gets no exception handler from this object; the context takes GuiServices
		/// from the host instead, not from here.
		/// </summary>
		IExceptionHandler IGuiServices.ExceptionHandler
		{
			get
			{
				return null;
			}
		}

		void IGuiServices.CheckAsyncStopProcessing()
		{
		}

		void IPublishEvents.OnPublishing(PublishingEventArgs args)
		{
		}

		void IPublishEvents.OnPublished(PublishedEventArgs args)
		{
		}

		void IPublishEvents.NotifyUploaded(long fileSize, TimeSpan duration)
		{
		}

		/// <summary>
		/// Plain messages go to the info log and, without a prefix, to the console.
		/// </summary>
		void ILogTarget.Log(string text)
		{
			LogAndTraceHelper.LogInfo(text);
			Console.WriteLine(text);
		}

		void ILogTarget.LogError(string text)
		{
			LogAndTraceHelper.LogError(text);
			Console.WriteLine("ERROR: " + text);
		}

		/// <summary>
		/// Warnings without a level are written to the info log, and only the console line carries
		/// the WARN prefix; the overload with a level uses LogWarn.
		/// </summary>
		void ILogTarget.LogWarning(string text)
		{
			LogAndTraceHelper.LogInfo(text);
			Console.WriteLine("WARN: " + text);
		}

		/// <summary>
		/// All levels go to the info log and the console in the same way.
		/// </summary>
		void ILogTarget.Log(LogLevel level, string text)
		{
			LogAndTraceHelper.LogInfo(text);
			Console.WriteLine(text);
		}

		void ILogTarget.LogError(LogLevel level, string text)
		{
			LogAndTraceHelper.LogError(text);
			Console.WriteLine("ERROR: " + text);
		}

		void ILogTarget.LogWarning(LogLevel level, string text)
		{
			LogAndTraceHelper.LogWarn(text);
			Console.WriteLine("WARN: " + text);
		}

		void ILogTarget.WriteLogToFile()
		{
		}

		/// <summary>
		/// No message history is kept, so there is never a previous message to return.
		/// </summary>
		string ILogTarget.GetPrevLogMessage(LogLevel level)
		{
			return null;
		}

		bool ILogTarget.AutoBreak
		{
			set
			{
			}
		}

		void IProgressLogTarget.CheckAsyncStopProcessing()
		{
		}

		void IProgressLogTarget.SetProgressText(string text)
		{
			LogAndTraceHelper.LogInfo(text);
			Console.WriteLine(text);
		}

		void IProgressLogTarget.SetCompleteProgressText(string text)
		{
			LogAndTraceHelper.LogInfo(text);
			Console.WriteLine(text);
		}

		IProgressLogTargetUser IProgressLogTarget.User
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		void IRenderGui.NotifyUploaded(long fileSize, TimeSpan duration)
		{
		}

		int IRenderGui.PageCount
		{
			set
			{
			}
		}

		void IRenderGui.IncPage()
		{
		}

		/// <summary>
		/// No cancel object is offered here; the async methods are cancelled through their
		/// CancellationToken.
		/// </summary>
		public Cancelable Cancelable
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Every environment comes from the single TaskBarBuddyHost.Current object, which must
		/// implement each cast interface or the cast throws InvalidCastException; this object is
		/// the Gui, so render output reaches the log methods above.
		/// </summary>
		private RenderEngineContext CreateContext()
		{
			return new RenderEngineContext
			{
				GlobalFolderEnvironment = (IGlobalFolderEnvironment)TaskBarBuddyHost.Current,
				CachingEnvironment = (ICachingEnvironment)TaskBarBuddyHost.Current,
				PersistanceEnvironment = (IPersistanceEnvironment)TaskBarBuddyHost.Current,
				Gui = this,
				GuiServices = (IGuiServices)TaskBarBuddyHost.Current,
				LayoutAndVariantLocator = TaskBarBuddyHost.Current.LayoutAndVariantLocator,
				PreviewOutputWebServerEnvironment = (IPreviewOutputWebServerEnvironment)TaskBarBuddyHost.Current,
				FreewareVersionNotifyFetcher = (IFreewareVersionNoticeFetcher)TaskBarBuddyHost.Current,
				WebProject = webProject,
				ShopValidation = null
			};
		}

		/// <summary>
		/// Renders one page by id into the developer on-folder output as a plain build with
		/// isRebuild false.
		/// </summary>
		public void BuildWebsiteSinglePageSimple(int pageId)
		{
			var i = new App.TaskBarBuddyBuildParameterInfo(webProject, new StoreInformation(OutputFlavor.Developer_Onfolder), false);
			i.AutoConfigureForBuild(TaskBarBuddyHost.Current, ProgressGuiMode.AsyncProgressDialogWindow);
			i.PageID = pageId;
			RenderEngine renderEngine = new RenderEngine(CreateContext());
			renderEngine.Process(i);
		}

		public void BuildWebsiteDeveloperMode(int? pageId = null)
		{
			// The RebuildCompanion result decides whether this run is a full rebuild.
			var i = new App.TaskBarBuddyBuildParameterInfo(webProject, new StoreInformation(OutputFlavor.Developer_Onfolder), new RebuildCompanion(webProject).GetAndResetNextBuildHasRebuildAllFlag());
			i.AutoConfigureForDeveloperModeBuild(TaskBarBuddyHost.Current, ProgressGuiMode.AsyncProgressDialogWindow);
			i.AddAllTemplateJobs(TaskBarBuddyHost.Current);
			// With a null pageId the PageID stays as the configure calls left it.
			if (pageId != null)
			{
				i.PageID = pageId.Value;
			}

			RenderEngine renderEngine = new RenderEngine(CreateContext());
			renderEngine.Process(i);
		}

		/// <summary>
		/// Build and publish run strictly in sequence, so a cancelled or failing build means no
		/// publish; the build writes to the developer on-folder store and the publish uses the
		/// WebRaw store.
		/// </summary>
		public async Task BuildAndPublishWebsiteSimpleAsync(CancellationToken cancellationToken = default(CancellationToken))
		{
			var buildParameterInfo = new App.TaskBarBuddyBuildParameterInfo(webProject, new StoreInformation(OutputFlavor.Developer_Onfolder), false);
			buildParameterInfo.AutoConfigureForBuild(TaskBarBuddyHost.Current, ProgressGuiMode.AsyncProgressDialogWindow);
			RenderEngine renderEngine = new RenderEngine(CreateContext());
			// ConfigureAwait(false) lets the continuation run without the caller's synchronization
			// context.
			await renderEngine.ProcessAsync(buildParameterInfo, cancellationToken)
				.ConfigureAwait(continueOnCapturedContext: false);
			var publishParameterInfo = new PublishParameterInfo(webProject, new StoreInformation(OutputFlavor.WebRaw));
			publishParameterInfo.AutoConfigureForPublish(ListFillMode.AutoComplete);
			// await using disposes the publish manager asynchronously when the method ends, also
			// after a failed or cancelled publish; this object is passed for both of its callback
			// parameters.
			await using PublishEngineManager publishEngine = new PublishEngineManager(webProject, this, this);
			await publishEngine.ProcessAsync(publishParameterInfo, cancellationToken)
				.ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Same order as the simple variant but forced complete: isRebuild true with
		/// AutoConfigureForRebuild, then AutoConfigureForRepublish for the publish step.
		/// </summary>
		public async Task BuildAndPublishWebsiteCompleteAsync(CancellationToken cancellationToken = default(CancellationToken))
		{
			var buildParameterInfo = new App.TaskBarBuddyBuildParameterInfo(webProject, new StoreInformation(OutputFlavor.Developer_Onfolder), isRebuild: true);
			buildParameterInfo.AutoConfigureForRebuild(TaskBarBuddyHost.Current, ProgressGuiMode.AsyncProgressDialogWindow);
			RenderEngine renderEngine = new RenderEngine(CreateContext());
			await renderEngine.ProcessAsync(buildParameterInfo, cancellationToken)
				.ConfigureAwait(continueOnCapturedContext: false);
			var publishParameterInfo = new PublishParameterInfo(webProject, new StoreInformation(OutputFlavor.WebRaw));
			publishParameterInfo.AutoConfigureForRepublish(ListFillMode.AutoComplete);
			await using PublishEngineManager publishEngine = new PublishEngineManager(webProject, this, this);
			await publishEngine.ProcessAsync(publishParameterInfo, cancellationToken)
				.ConfigureAwait(continueOnCapturedContext: false);
		}
	}
}
