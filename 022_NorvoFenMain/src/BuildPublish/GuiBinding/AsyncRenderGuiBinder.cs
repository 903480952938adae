/*
 * Implements several GUI, publishing and logging interfaces and relays their calls to three
 * forward targets set by Configure. Each relayed call is packed as a MethodType plus one boxed
 * argument by reportProgress. It is unpacked by the switch in forwardProgress, and runs
 * synchronously on the main form's UI thread when that form exists. A few members, such as the
 * exception-handler getter and the log-file and previous-message calls, reach the targets directly
 * on the caller's thread. ConfigureCancellation optionally supplies a token source: the stop
 * checks throw from it, and Cancel signals it.
 */
using System;
using System.Threading;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Logging;
using NorvoFen.RuntimeBusinessLogic.Gui;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;

namespace NorvoFen.Main.BuildPublish.GuiBinding
{
	public sealed class AsyncRenderGuiBinder : IExceptionHandler, IGuiServices, IPublishEvents, IRenderGui, IProgressLogTarget, ILogTarget
	{
		/// <summary>
		/// The forward targets stay null until Configure runs, and forwardProgress uses
		/// null-conditionals, so calls made before then are dropped.
		/// </summary>
		private IGuiServices _forwardGuiServices = null;
		private IPublishEvents _forwardPublishEvents = null;
		private IRenderGui _forwardRenderGui = null;
		/// <summary>
		/// Optional. While null, the stop checks never throw and Cancelable returns null.
		/// </summary>
		private CancellationTokenSource _cancellationTokenSource = null;

		void IExceptionHandler.ShowException(Exception exception)
		{
			// Routed to the exception handler of the forwarded GUI services, not to the render
			// GUI.
			reportProgress(MethodType.ShowException, exception);
		}

		IExceptionHandler IGuiServices.ExceptionHandler
		{
			get
			{
				return _forwardGuiServices?.ExceptionHandler;
			}
		}

		void IGuiServices.CheckAsyncStopProcessing()
		{
			// Throws OperationCanceledException once the configured source is cancelled, and does
			// nothing if none is configured.
			checkThrowCancel();
		}

		void IPublishEvents.OnPublishing(PublishingEventArgs args)
		{
			reportProgress(MethodType.OnPublishing, args);
		}

		void IPublishEvents.OnPublished(PublishedEventArgs args)
		{
			reportProgress(MethodType.OnPublished, args);
		}

		int IRenderGui.PageCount
		{
			set
			{
				reportProgress(MethodType.SetPageCount, value);
			}
		}

		void IPublishEvents.NotifyUploaded(long fileSize, TimeSpan duration)
		{
			// Size and duration are packed into one object because reportProgress carries a single
			// state argument. Both NotifyUploaded overloads take the same route to the
			// publish-events target.
			reportProgress(MethodType.NotifyUploaded, new MyTuple<long, TimeSpan>(fileSize, duration));
		}

		void IRenderGui.NotifyUploaded(long fileSize, TimeSpan duration)
		{
			reportProgress(MethodType.NotifyUploaded, new MyTuple<long, TimeSpan>(fileSize, duration));
		}

		void IRenderGui.IncPage()
		{
			reportProgress(MethodType.IncPage, null);
		}

		public Cancelable Cancelable
		{
			get
			{
				if (_cancellationTokenSource != null)
				{
					// The lambda reads the field each time it is evaluated, so a later Cancel
					// shows up as Immediately; its argument is ignored.
					return new Cancelable((x) => _cancellationTokenSource.IsCancellationRequested ? CancelMode.Immediately : CancelMode.NotRequested);
				}
				else
				{
					return null;
				}
			}
		}

		void IProgressLogTarget.CheckAsyncStopProcessing()
		{
			checkThrowCancel();
		}

		void IProgressLogTarget.SetProgressText(string text)
		{
			reportProgress(MethodType.SetProgressText, text);
		}

		void IProgressLogTarget.SetCompleteProgressText(string text)
		{
			reportProgress(MethodType.SetCompleteProgressText, text);
		}

		IProgressLogTargetUser IProgressLogTarget.User
		{
			get
			{
				// Works only when the render GUI target also implements IProgressLogTarget;
				// otherwise the getter returns null and the setter does nothing.
				return (_forwardRenderGui as IProgressLogTarget)?.User;
			}
			set
			{
				if (_forwardRenderGui is IProgressLogTarget target) target.User = value;
			}
		}

		/// <summary>
		/// Tags a relayed call so forwardProgress can pick its target; a member without a matching
		/// case reaches the default branch and throws.
		/// </summary>
		private enum MethodType
		{
			LogInfo,
			LogWarning,
			LogError,
			SetProgressText,
			SetCompleteProgressText,
			ShowException,
			SetPageCount,
			IncPage,
			OnPublishing,
			OnPublished,
			NotifyUploaded
		}

		void ILogTarget.Log(LogLevel level, string text)
		{
			// The level-taking Log uses the LogInfo route, and the level travels inside the args
			// object.
			reportProgress(MethodType.LogInfo, new MethodHelperLogEventArgs(level, text));
		}

		void ILogTarget.LogError(LogLevel level, string text)
		{
			reportProgress(MethodType.LogError, new MethodHelperLogEventArgs(level, text));
		}

		void ILogTarget.LogWarning(LogLevel level, string text)
		{
			reportProgress(MethodType.LogWarning, new MethodHelperLogEventArgs(level, text));
		}

		void ILogTarget.WriteLogToFile()
		{
			// Called straight on the caller's thread, without the UI-thread hop.
			_forwardRenderGui?.WriteLogToFile();
		}

		string ILogTarget.GetPrevLogMessage(LogLevel level)
		{
			return _forwardRenderGui?.GetPrevLogMessage(level);
		}

		bool ILogTarget.AutoBreak
		{
			set
			{
				_forwardRenderGui?.SetAutoBreak(value);
			}
		}

		void ILogTarget.Log(string text)
		{
			reportProgress(MethodType.LogInfo, new MethodHelperLogEventArgs(text));
		}

		void ILogTarget.LogError(string text)
		{
			reportProgress(MethodType.LogError, new MethodHelperLogEventArgs(text));
		}

		void ILogTarget.LogWarning(string text)
		{
			reportProgress(MethodType.LogWarning, new MethodHelperLogEventArgs(text));
		}

		/// <summary>
		/// Bundles level and text into the single state object that reportProgress accepts.
		/// </summary>
		private sealed class MethodHelperLogEventArgs : EventArgs
		{
			public readonly LogLevel Level;
			public readonly string Text;

			public MethodHelperLogEventArgs(LogLevel level, string text)
			{
				Level = level;
				Text = text;
			}

			/// <summary>
			/// The text-only log overloads use LogLevel.General.
			/// </summary>
			public MethodHelperLogEventArgs(string text)
				: this(LogLevel.General, text)
			{
			}
		}

		public void Configure(IRenderGui forwardRenderGui, IGuiServices forwardGuiServices, IPublishEvents forwardPublishEvents)
		{
			// Assignments run in order, so if a later argument is null and throws, the earlier
			// fields are already set.
			_forwardRenderGui = forwardRenderGui ?? throw new ArgumentNullException(nameof(forwardRenderGui));
			_forwardGuiServices = forwardGuiServices ?? throw new ArgumentNullException(nameof(forwardGuiServices));
			_forwardPublishEvents = forwardPublishEvents ?? throw new ArgumentNullException(nameof(forwardPublishEvents));
		}

		public void ConfigureCancellation(CancellationTokenSource cancellationTokenSource)
		{
			// Passing null turns cancellation off again.
			_cancellationTokenSource = cancellationTokenSource;
		}

		public void Cancel()
		{
			// Does nothing when no source is configured.
			_cancellationTokenSource?.Cancel();
		}

		private void reportProgress(MethodType method, object userState = null)
		{
			// Without an application context or main form, the call is forwarded directly on the
			// current thread.
			MainShellForm form = MainHost.Instance.ApplicationContext?.MainForm;
			if (form == null)
			{
				forwardProgress(method, userState);
				return;
			}
			// Synchronous mode makes the caller wait until the target has handled the call, so
			// relayed calls keep their order.
			FormHelper.InvokeOnUiThread(form, InvokeMode.Synchronous, () => forwardProgress(method, userState) );
		}

		private void checkThrowCancel()
		{
			_cancellationTokenSource?.Token.ThrowIfCancellationRequested();
		}

		private void forwardProgress(MethodType method, object userState)
		{
			switch (method)
			{
				case MethodType.LogInfo:
				{
					MethodHelperLogEventArgs x = (MethodHelperLogEventArgs)userState;
					// A null args object falls back to the default level and null text.
					_forwardRenderGui?.Log(x?.Level ?? default(LogLevel), x?.Text);
					break;
				}
				case MethodType.LogWarning:
				{
					MethodHelperLogEventArgs x = (MethodHelperLogEventArgs)userState;
					_forwardRenderGui?.LogWarning(x?.Level ?? default(LogLevel), x?.Text);
					break;
				}
				case MethodType.LogError:
				{
					MethodHelperLogEventArgs x = (MethodHelperLogEventArgs)userState;
					_forwardRenderGui?.LogError(x?.Level ?? default(LogLevel), x?.Text);
					break;
				}
				case MethodType.SetProgressText:
					(_forwardRenderGui as IProgressLogTarget)?.SetProgressText(userState as string);
					break;

				case MethodType.SetCompleteProgressText:
					(_forwardRenderGui as IProgressLogTarget)?.SetCompleteProgressText(userState as string);
					break;

				case MethodType.ShowException:
					_forwardGuiServices?.ExceptionHandler?.ShowException(userState as Exception);
					break;

				case MethodType.SetPageCount:
					if (_forwardRenderGui != null) _forwardRenderGui.PageCount = ConvertHelper.ToInt32(userState);
					break;

				case MethodType.IncPage:
					_forwardRenderGui?.IncPage();
					break;

				case MethodType.OnPublishing:
					_forwardPublishEvents?.OnPublishing((PublishingEventArgs)userState);
					break;

				case MethodType.OnPublished:
					_forwardPublishEvents?.OnPublished((PublishedEventArgs)userState);
					break;

				case MethodType.NotifyUploaded:
					_forwardPublishEvents?.NotifyUploaded(((Tuple<long, TimeSpan>)userState)?.Item1 ?? 0L, ((Tuple<long, TimeSpan>)userState)?.Item2 ?? TimeSpan.Zero);
					break;

				default:
					// Reached only by a MethodType value that has no case above.
					throw new ArgumentOutOfRangeException(nameof(method), method, $"Unknown method {method}.");
			}
		}
	}
}
