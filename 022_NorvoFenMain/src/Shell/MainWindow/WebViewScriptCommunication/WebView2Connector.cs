/*
 * Connects a WinForms WebView2 control to the preview script communicator and holds back script
 * calls until the browser can take them. Connect waits for core initialization. On success it
 * exposes a WebViewGetSetScriptCommunicator to page script and subscribes to DOMContentLoaded.
 * SafeInvokeScript and SafeInvokeScriptAsync run a call at once only when the core is initialized,
 * a document has loaded and no about:blank page is current or pending. Otherwise the call is
 * queued and replayed in order on a later DOMContentLoaded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Preview.UI.InlineEditing;
using NorvoFen.Main.WebAccess;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using ZetaAsync;

namespace NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication
{

    public sealed class WebView2Connector
    {
		private readonly InternalPreviewGetSetScriptCommunicator mpCommunicator;
		private readonly WebView2 mpBrowser;
		private string _preInitNavigateTo;
		/// <summary>
		/// Script calls made while canInvokeScriptRightNow is false, kept in arrival order with
		/// their arguments until a DOMContentLoaded replays them.
		/// </summary>
		private List<Tuple<string, object[]>> _preInitMethodCalls;
		private bool _isBrowserInitialized;

        /// <summary>
        /// Counts DOMContentLoaded events, and is used only in the log text.
        /// </summary>
        private int _domContentLoadedCount;
        
		/// <summary>
		/// Set when doLoad starts an about:blank navigation; it blocks script calls until a loaded
		/// document reports about:blank as the Source.
		/// </summary>
		private bool _aboutBlankPending;

		public WebView2Connector( InternalPreviewGetSetScriptCommunicator communicator, WebView2 browser )
		{
			mpCommunicator = communicator;
			mpBrowser = browser;
			_preInitMethodCalls = new List<Tuple<string, object[]>>();
		}

		public void Connect()
		{
			// Without a control nothing is hooked, and canInvokeScriptRightNow also needs the
			// control, so every script call is queued.
			if( mpBrowser == null ) return;

			// Wir hängen uns daran, um die Kommunikation aufzubauen.
			mpBrowser.CoreWebView2InitializationCompleted += (s, a) =>
			{
				if ( a.IsSuccess )
				{
                    WebView2Helper.CheckSetPreferredColorSchemeEtAl((WebView2) s);

					var mycs = new WebViewGetSetScriptCommunicator(mpCommunicator);
					// The page reaches the host under the script name "norvoFenCallerAsync", so
					// renaming it breaks every script caller.
					mpBrowser.CoreWebView2.AddHostObjectToScript( "norvoFenCallerAsync", mycs );
                    
                    // The event is hooked only after a successful initialization, so the first
                    // replay of queued calls happens when the first document loads on a ready
                    // core.
                    mpBrowser.CoreWebView2.DOMContentLoaded += OnDomContentLoaded;

					_isBrowserInitialized = true;
					this.checkHandlePreInitText();
				}
				else
				{
					// Fehlerbehandlung, z. B. Benutzer informieren
					LogAndTraceHelper.LogError( a.InitializationException,
                        $"WebView2 konnte nicht initialisiert werden: {a.InitializationException?.Message ?? "Unknown error."}" );
					// On failure the initialized flag stays false and DOMContentLoaded is never
					// hooked, so canInvokeScriptRightNow stays false.
					MainHost.Instance.NotifyAboutException( a.InitializationException );
				}
			};
		}

        
		private void OnDomContentLoaded( object sender, CoreWebView2DOMContentLoadedEventArgs args )
		{
			_domContentLoadedCount++;
			LogAndTraceHelper.LogInfo(
                $"[CEF] Loading state changed #{_domContentLoadedCount}. " +
                $"Navigation ID: „{args.NavigationId}“, " +
                $"current URL: '{mpBrowser?.Source}', _aboutBlankPending = {_aboutBlankPending}." );
			// The pending flag clears only when the loaded page really is about:blank, for example
			// after doLoad("about:blank") has finished loading.
			if( _aboutBlankPending && mpBrowser != null && mpBrowser.Source.ToString() == "about:blank")
			{
				_aboutBlankPending = false;
			}


			// DidLoad must be set before the replay, because the replay goes through
			// canInvokeScriptRightNow, which requires it.
			DidLoad = true;
			this.checkHandlePreInitSafeInvokeScripts();
		}

		private void checkHandlePreInitText()
		{
			// Handle pre-init text, if any
			if( _isBrowserInitialized && !string.IsNullOrEmpty( _preInitNavigateTo ) )
			{
				var pretext = _preInitNavigateTo;
				_preInitNavigateTo = null;

                this.doLoad( pretext);
			}
		}

		private void checkHandlePreInitSafeInvokeScripts()
		{
			// Replays only if every gate condition holds; after an about:blank load the queue is
			// kept for a later DOMContentLoaded.
			if( this.canInvokeScriptRightNow() && _preInitMethodCalls.Any() )
			{
				// The list is swapped out before looping, so any call that SafeInvokeScript queues
				// again goes into the fresh list instead of the one being enumerated.
				var preInitMethods = _preInitMethodCalls;
				_preInitMethodCalls = new List<Tuple<string, object[]>>();
				foreach( var prim in preInitMethods )
				{
					this.SafeInvokeScript( prim.Item1, prim.Item2 );
				}		
			}
				
		}
        
		public bool DidLoad { get; private set; }
		/// <summary>
		/// Set only by NotifyDomReady and cleared when doLoad navigates; the script gate does not
		/// read it.
		/// </summary>
		public bool IsDomReady { get; private set; }


		private void doLoad( string url)
		{
			LogAndTraceHelper.LogInfo( $"Do load of URL '{url}'." );

			// Recorded so script calls stay queued until the blank page has loaded.
			this._aboutBlankPending = url == "about:blank"; // Quick Fix
			if (this._aboutBlankPending)
			{
				LogAndTraceHelper.LogInfo( "About to load 'about:blank' (_aboutBlankPending = true)." );
			}

			if( _isBrowserInitialized )
			{
				// Both flags drop before navigating, so script calls made during the load are
				// queued and replayed on that page's DOMContentLoaded.
				this.IsDomReady = false;
				this.DidLoad = false;
				mpBrowser?.CoreWebView2?.Navigate( url );
				_preInitNavigateTo = null;
			}
			else
			{
				// Nur merken, damit Initialisierung macht.
				if (mpBrowser != null)
                    mpBrowser.Source = new Uri(url ?? string.Empty);
			}
		}

        
        /// <summary>
        /// Ruft ein Script im Browser auf. Safe, da bei Nichtverfügbarkeit vorgemerkt wird.
        /// </summary>
        /// <param name="methodName">Die aufzurufende Script-Methode statisch im Target des mitgegebenen Browsersteuerelements.</param>
        /// <param name="parameters">Die Call-Parameter.</param>
        public void SafeInvokeScript(string methodName, params object[] parameters)
		{
			if (canInvokeScriptRightNow())
			{
				var sb = new StringBuilder();
				sb.AppendLine( "[SIS] -----" );
				sb.AppendLine( $"[SIS] Safe invoking browser script method '{methodName}' with parameters:" );
				// Parameters are logged as indented JSON; with no arguments the log shows (null).
				sb.AppendLine( !parameters.Any()
					? "[SIS] (null)"
					: "[SIS] " + JsonConvert.SerializeObject( parameters, Formatting.Indented ) );
				sb.AppendLine( "[SIS] -----" );
				LogAndTraceHelper.LogInfo( sb.ToString() );

				if (mpBrowser != null)
				{
					// A background thread must not touch the control, so the script is posted to
					// the control's UI thread without waiting; any other thread starts it
					// directly. Either way the caller does not wait for the script.
					if( Thread.CurrentThread.IsBackground )
					{
						FormHelper.InvokeNonBlockingOnUiThread( mpBrowser, () =>
						{
							AsyncHelper.RunSyncFireAndForgetSimple( () => WebView2Helper.ExecuteScriptFunctionAsync( mpBrowser, methodName, parameters ) );
						} );
					}
					else
					{
						AsyncHelper.RunSyncFireAndForgetSimple( () => WebView2Helper.ExecuteScriptFunctionAsync( mpBrowser, methodName, parameters ) );
                    }
				}
			}
			else
			{
				// The call is kept with its original arguments and order, and no result is kept
				// for the caller.
				_preInitMethodCalls.Add( new Tuple<string, object[]>( methodName, parameters ) );
                var sb = new StringBuilder();
				sb.AppendLine( "[SIS] -----" );
				sb.AppendLine( $"[SIS] NOT safe invoking browser script method, because browser not yet initialized or cannot execute. Collecting for later. " +
                               $"Script method '{methodName}' with parameters:" );
				sb.AppendLine( !parameters.Any()
					? "[SIS] (null)"
					: "[SIS] " + JsonConvert.SerializeObject( parameters, Formatting.Indented ) );
				sb.AppendLine( "[SIS] -----" );
				LogAndTraceHelper.LogInfo( sb.ToString() );
            }
		}

		/// <summary>
		/// Ruft ein Script im Browser auf. Safe, da bei Nichtverfügbarkeit vorgemerkt wird.
		/// </summary>
		/// <param name="methodName">Die aufzurufende Script-Methode statisch im Target des mitgegebenen Browsersteuerelements.</param>
		/// <param name="parameters">Die Call-Parameter.</param>
		public async Task SafeInvokeScriptAsync(string methodName, params object[] parameters)
		{
			if (canInvokeScriptRightNow())
			{
				var sb = new StringBuilder();
				sb.AppendLine( "[SIS] -----" );
				sb.AppendLine( $"[SIS] Safe invoking browser script method '{methodName}' with parameters:" );
				sb.AppendLine( !parameters.Any()
					? "[SIS] (null)"
					: "[SIS] " + JsonConvert.SerializeObject( parameters, Formatting.Indented ) );
				sb.AppendLine( "[SIS] -----" );
				LogAndTraceHelper.LogInfo( sb.ToString() );

				if (mpBrowser != null)
				{
					if( Thread.CurrentThread.IsBackground )
					{
						// Control.Invoke runs the delegate on the UI thread and waits until it
						// returns the script Task, which is then awaited here.
						await (Task)mpBrowser.Invoke( new Func<Task>( () => WebView2Helper.ExecuteScriptFunctionAsync( mpBrowser, methodName, parameters ) ) );
					}
					else
					{
						await WebView2Helper.ExecuteScriptFunctionAsync( mpBrowser, methodName, parameters );
                    }
				}
			}
			else
			{
				// Unlike the immediate path, the returned Task completes as soon as the call is
				// queued, not when the script later runs.
				_preInitMethodCalls.Add( new Tuple<string, object[]>( methodName, parameters ) );
                var sb = new StringBuilder();
				sb.AppendLine( "[SIS] -----" );
				sb.AppendLine( $"[SIS] NOT safe invoking browser script method, because browser not yet initialized or cannot execute. Collecting for later. " +
                               $"Script method '{methodName}' with parameters:" );
				sb.AppendLine( !parameters.Any()
					? "[SIS] (null)"
					: "[SIS] " + JsonConvert.SerializeObject( parameters, Formatting.Indented ) );
				sb.AppendLine( "[SIS] -----" );
				LogAndTraceHelper.LogInfo( sb.ToString() );
            }
		}

        /// <summary>
        /// Example: after Connect succeeds and a normal page fires DOMContentLoaded, all conditions
        /// hold. After doLoad("about:blank") the pending flag alone blocks calls, and once that
        /// page loads, the Source check still blocks them.
        /// </summary>
        private bool canInvokeScriptRightNow()
        {
	        return _isBrowserInitialized && !_aboutBlankPending && 
                   this.mpBrowser != null && 
	               this.mpBrowser.Source?.ToString() != "about:blank" && 
	               this.DidLoad;
        }
        
		/// <summary>
		/// Only records readiness reported from outside; it does not replay queued calls.
		/// </summary>
		public void NotifyDomReady()
		{
			this.IsDomReady = true;
		}
    }
}
