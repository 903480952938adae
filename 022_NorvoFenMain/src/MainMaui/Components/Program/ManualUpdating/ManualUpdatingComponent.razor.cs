/*
 * Runs a modal dialog that first checks for program updates and then for resource ("cumulated")
 * updates. A private state enum and a few text fields decide what the popup's header, body and
 * footer render, and every step changes them and then calls StateHasChanged. Processing starts
 * after the first render. The program check can stop the flow: a license downgrade waits for an
 * exit click, and an offered update waits for the user to install or skip it. Otherwise the flow
 * goes on to the resource check, which closes the dialog with a toast. The Cancel/Skip button, the
 * close button and disposal all lead to CancelProcessing, which shares a cancellation token and a
 * wait handle with the running work.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using ZetaShortPaths;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Program.ManualUpdating.Logic;
using NorvoFen.Main.MainMaui.Components.Shared;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Program.ManualUpdating {

    public static class ManualUpdatingComponentHelper {

        /// <summary>
        /// Extension method on IModalService. It awaits the modal reference's Result, so the caller
        /// resumes only once the dialog has closed. The whole show-and-wait runs inside
        /// ModalRefCountGuard.GuardCallAsync.
        /// </summary>
        public static async Task< Blazored.Modal.Services.ModalResult > ShowUpdatingComponent( this Blazored.Modal.Services.IModalService modal ) {

            var result = await MainMaui.Components.Modals.ModalRefCountGuard.GuardCallAsync< Blazored.Modal.Services.ModalResult >( async () => {
              // With a custom layout, Blazored.Modal draws no frame of its own; the component
              // renders its own RalvenorDxPopup with header and footer.
              var options = new Blazored.Modal.ModalOptions() {
                UseCustomLayout = true
              };

              var parameters = new Blazored.Modal.ModalParameters();
              // The title is empty because the custom layout draws its own header from
              // titleCaption. No parameters are passed, since the component gets its Context by
              // injection.
              var modalReference = modal.Show< ManualUpdatingComponent >( string.Empty, parameters, options );
              var result = await modalReference.Result;
              return result;
            } );

            return result;
        }


    }

    public class ManualUpdatingComponent : RalvenorComponentBase, IAsyncDisposable {

        /// <summary>
        /// Drives rendering and button behaviour. Only ShowingProgamUpdateAvailableDecision shows
        /// the iframe and install button. DeactivatingLicense makes a later cancel exit the
        /// process. ErrorOccurred leaves the popup open with the error text.
        /// </summary>
        private enum StateMachineState {
            CheckingForProgramUpdates,
            CheckingForProgramUpdatesFinished,
            DeactivatingLicense,
            ShowingProgamUpdateAvailableDecision,
            DownloadingProgramUpdateSetupExe,
            CheckingForCumulatedUpdates,
            CheckingForCumulatedUpdatesFinished,
            UserCancelled, // Update-Prüfung abgebrochen
            ErrorOccurred // Error during processing
        }

        #region Injections

        [CascadingParameter]
        private Blazored.Modal.BlazoredModalInstance? BlazoredModal { get; set; }

        [Inject()]
        private MainFormContext? Context { get; set; }

        #endregion

        /// <summary>
        /// One token is shared by the program check, the resource check and the setup download, and
        /// each progress callback checks it. Nothing resets it, so once cancelled it stays
        /// cancelled for the component's lifetime, and the footer then shows only a disabled
        /// button.
        /// </summary>
        private readonly CancellationTokenSource _wantCancel = new();
        /// <summary>
        /// Set in the finally blocks of StartProcessing and StartUpdating; CancelProcessing polls
        /// it to learn that the running work has stopped. As an AutoResetEvent, a successful
        /// WaitOne consumes the signal.
        /// </summary>
        private readonly EventWaitHandle _waitUntilCancelledHandle = new AutoResetEvent(initialState: false);

        private StateMachineState currentState;

        const string defaultProgressText = "Update-Prüfung läuft…";
        const string defaultTitleCaption = "Prüfen auf Updates";
        const string defaultCancelButtonText = "Abbrechen";

        /// <summary>
        /// These fields are read by the render templates at render time, so each step assigns them
        /// first and then triggers a re-render.
        /// </summary>
        private string titleCaption = defaultTitleCaption;
        private string progressText = defaultProgressText;
        private string? updateIFrameInfoUrl;
        private string? updateButtonText;
        private string? cancelButtonText = defaultCancelButtonText;
        bool useSpinner = true;

        /// <summary>
        /// Kept after the program check so StartUpdating can use its DirectDownloadUrl and a skip
        /// can store its NewVersionNumber.
        /// </summary>
        ServiceReferenceCheckUpdate.UpdatePresentCheckResult? programUpdateCheckResult;

        /// <summary>
        /// Set to true just before every deliberate CloseAsync, so that OnPopupClosed and
        /// DisposeAsync do not run the cancel path again after the dialog has already finished.
        /// </summary>
        bool didOkOrCancel;

        /// <summary>
        /// Builds the popup by hand with fixed sequence numbers, so Blazor's diff can match frames
        /// between renders. The header, body and footer templates are lambdas that read the current
        /// fields on each render.
        /// </summary>
        protected override void BuildRenderTree( RenderTreeBuilder builder ) {
            builder.OpenComponent< RalvenorDxPopup >( 0 );
            builder.AddComponentParameter( 1, "AllowResize", false );
            builder.AddComponentParameter( 2, "Visible", true );
            builder.AddComponentParameter( 3, "ShowHeader", true );
            builder.AddComponentParameter( 4, "ShowFooter", true );
            builder.AddComponentParameter( 5, "ShowCloseButton", true );
            builder.AddComponentParameter( 6, "Width", "var(--zp-popup-min-width)" );
            builder.AddComponentParameter( 7, "Height", "360" );
            builder.AddComponentParameter( 8, "AllowDrag", true );
            builder.AddComponentParameter( 9, "Scrollable", true );
            builder.AddComponentParameter( 10, "CloseOnOutsideClick", false );
            // Routes the popup's own close button to OnPopupClosed.
            builder.AddComponentParameter( 11, "Closed", EventCallback.Factory.Create< PopupClosedEventArgs >( this, OnPopupClosed ) );

            builder.AddAttribute( 12, "HeaderContentTemplate", (RenderFragment< IPopupElementInfo >)( context => header => {
                header.AddContent( 13, titleCaption );
            } ) );

            builder.AddAttribute( 14, "BodyContentTemplate", (RenderFragment< IPopupElementInfo >)( context => body => {
                body.OpenElement( 15, "div" );
                body.AddAttribute( 16, "data-bs-theme", "light" );
                // The decision state shows the update information page in an iframe at full size.
                // Every other state shows progressText, either with the centred LoadingSpinner
                // (useSpinner) or with the Loading component.
                if( currentState == StateMachineState.ShowingProgamUpdateAvailableDecision ) {
                    body.OpenElement( 17, "iframe" );
                    body.AddAttribute( 18, "src", updateIFrameInfoUrl );
                    body.AddAttribute( 19, "style", "width: 100%; height: 100%; border: none;" );
                    body.CloseElement();
                }
                else if( useSpinner ) {
                    body.OpenElement( 20, "div" );
                    body.AddAttribute( 21, "class", "d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100" );
                    body.OpenComponent< LoadingSpinner >( 22 );
                    body.AddComponentParameter( 23, "AlternativeText", progressText );
                    body.CloseComponent();
                    body.CloseElement();
                }
                else {
                    body.OpenComponent< Loading >( 24 );
                    body.AddComponentParameter( 25, "AlternativeText", progressText );
                    body.CloseComponent();
                }
                body.CloseElement();
            } ) );

            builder.AddAttribute( 26, "FooterContentTemplate", (RenderFragment< IPopupElementInfo >)( context => footer => {
                // After cancellation is requested, only a disabled button is rendered and the
                // method returns early. This hides both the install and cancel buttons, so they
                // cannot be clicked again while CancelProcessing is waiting.
                if( _wantCancel.IsCancellationRequested ) {
                    footer.AddMarkupContent( 27, "<button class=\"btn btn-primary\" disabled>Wird abgebrochen</button>" );
                    return;
                }

                if( currentState == StateMachineState.ShowingProgamUpdateAvailableDecision ) {
                    footer.OpenElement( 28, "button" );
                    footer.AddAttribute( 29, "class", "btn btn-primary" );
                    footer.AddAttribute( 30, "onclick", EventCallback.Factory.Create< MouseEventArgs >( this, StartUpdating ) );
                    footer.AddContent( 31, updateButtonText );
                    footer.CloseElement();
                }

                // An empty cancelButtonText hides this button. It is cleared once the resource
                // check finishes, while the setup downloads and after a user cancel.
                if( ! string.IsNullOrEmpty( cancelButtonText ) ) {
                    footer.OpenElement( 32, "button" );
                    footer.AddAttribute( 33, "class", "btn btn-secondary" );
                    footer.AddAttribute( 34, "onclick", EventCallback.Factory.Create< MouseEventArgs >( this, CancelProcessing ) );
                    footer.AddContent( 35, cancelButtonText );
                    footer.CloseElement();
                }
            } ) );

            builder.CloseComponent();
        }

        /// <summary>
        /// Starting here, and only on the first render, means the popup is already on screen while
        /// the checks run. The StateHasChanged calls during processing re-render the component but
        /// do not start it again.
        /// </summary>
        protected override async Task OnAfterRenderAsync( bool firstRender ) {
            await base.OnAfterRenderAsync( firstRender );

            if( firstRender ) {
                await StartProcessing();
            }
        }

        /// <summary>
        /// Runs the program phase, and runs the resource phase only if the program phase returns
        /// true. A cancellation still closes the modal with Ok(true). Any other exception is logged
        /// and leaves the dialog open in ErrorOccurred with the message shown. The finally block
        /// always sets the wait handle, so a CancelProcessing poll ends at once.
        /// </summary>
        private async Task StartProcessing() {

            try {
                bool wantOpenEditor = await startProcessingProgramUpdates();
                if( ! wantOpenEditor ) {
                    return;
                }

                await startProcessingCumulatedUpdates();

            }
            catch( OperationCanceledException ) {
                // user has cancelled pending operation => no error

                titleCaption = defaultTitleCaption;
                useSpinner = false;
                progressText = "Update-Prüfung abgebrochen.";
                await InvokeAsync( StateHasChanged );
                didOkOrCancel = true;
                await BlazoredModal!.CloseAsync( Blazored.Modal.Services.ModalResult.Ok( true ) );
            }
            catch( Exception ex ) {
                LogAndTraceHelper.LogError( ex, "Error during update check." );

                titleCaption = defaultTitleCaption;
                useSpinner = false;
                progressText = $"Fehler bei der Update-Prüfung: {ex.Message}";
                currentState = StateMachineState.ErrorOccurred;
                await InvokeAsync( StateHasChanged );
            }
            finally {
                _waitUntilCancelledHandle.Set();
            }
        }

        /// <summary>
        /// Returns false when the dialog must wait for the user (license downgrade or an offered
        /// update), and true to go on to the resource check. True is returned when there is no
        /// CheckResult, when there is no update, or when the update is not newer than the stored
        /// threshold.
        /// </summary>
        private async Task< bool > startProcessingProgramUpdates() {

            currentState = StateMachineState.CheckingForProgramUpdates;
            titleCaption = defaultTitleCaption;
            useSpinner = true;
            progressText = "Programm-Update-Prüfung läuft…";
            cancelButtonText = defaultCancelButtonText;
            await InvokeAsync( StateHasChanged );

            // Once the token is cancelled, the progress callback throws OperationCanceledException
            // before touching the UI. A cancel therefore takes effect at the next progress report
            // instead of updating the text.
            ManualProgramUpdateCheckingProcessorResult result = await new ManualProgramUpdateCheckingProcessor( Context )
                .StartProcessingAsync(
                  _wantCancel.Token,
                  async ( message, ct ) => {
                      // progress
                      ct.ThrowIfCancellationRequested();
                      await InvokeAsync( () => {
                          useSpinner = true;
                          progressText = message.IfNullOrEmpty( defaultProgressText );
                          StateHasChanged();
                      } );
                  }
                );


            currentState = StateMachineState.CheckingForProgramUpdatesFinished;
            titleCaption = defaultTitleCaption;
            useSpinner = false;
            progressText = "Programm-Update-Prüfung abgeschlossen.";
            cancelButtonText = defaultCancelButtonText;
            await InvokeAsync( StateHasChanged );

            programUpdateCheckResult = result.CheckResult;

            if( result.CheckResult is not null ) {

                // The popup stays open in DeactivatingLicense with the exit button. Returning
                // false ends StartProcessing, whose finally block sets the wait handle. The later
                // click goes through CancelProcessing, which finds the handle already set and
                // exits the process.
                if( result.CheckResult.WantDeactivateLicense()) {
                    currentState = StateMachineState.DeactivatingLicense;
                    titleCaption = defaultTitleCaption;
                    useSpinner = false;
                    progressText =
                    """
                    <div>
                      Ihre Lizenz wurde vorübergehend gesperrt und auf eine Home-Lizenz herabgestuft.
                    </div>
                    <div>
                      Bei Fragen kontaktieren Sie uns bitte unter Angabe der Lizenznummer
                      <a target="_blank" href="mailto:support@vendor.example">per E-Mail</a>.
                    </div>
                    """;
                    cancelButtonText = "Beenden";

                    await InvokeAsync( StateHasChanged );

                    // Called only after the downgrade message has been rendered, followed by one
                    // more render.
                    NorvoFen.LicensingV17.LicenseManager.Instance.CreateSetAndStoreFreewareLicense();

                    await InvokeAsync( StateHasChanged );

                    return false;
                }

              var updateCheckVersion = ManualProgramUpdateCheckingProcessor.GetUpdateCheckVersion();

                if( result.CheckResult.IsUpdatePresent() ) {
                    LogAndTraceHelper.LogInfo( $"There IS an update available for client with version „{updateCheckVersion}“." );

                    // The stored threshold limits the offers: with none stored, every update is
                    // offered. Example: stored "2.5" and new "2.6" gives an offer, while new "2.5"
                    // only logs and continues. An empty NewVersionNumber becomes Version() (0.0),
                    // which is never greater than a stored version. A malformed string makes the
                    // Version constructor throw, and StartProcessing reports that as an error.
                    string? storedVersionString = Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.RestoreValue( "updateNotifyIfGreaterThan" ) as string;
                    Version? storedVersion = !string.IsNullOrEmpty( storedVersionString )
                      ? new Version( storedVersionString )
                      : null;

                    Version newVersion = string.IsNullOrEmpty( result.CheckResult.NewVersionNumber )
                      ? new Version() :
                      new Version( result.CheckResult.NewVersionNumber );

                    if( storedVersion == null || newVersion > storedVersion ) {

                        currentState = StateMachineState.ShowingProgamUpdateAvailableDecision;
                        titleCaption = "Programm-Update verfügbar";
                        useSpinner = false;
                        progressText = "Programm-Update verfügbar.";
                        cancelButtonText = "Überspringen";

                        await InvokeAsync( StateHasChanged );

                        // Set after the render above. The iframe src and the button text therefore
                        // appear only on the next render, such as one caused by a user event.
                        updateIFrameInfoUrl = result.CheckResult.UpdateInformationUrl;
                        // The install button text comes from the CustomValues entry whose key
                        // matches the name below, skipping null keys. It falls back to "Update
                        // installieren" when the entry is missing or blank.
                        updateButtonText = ( result.CheckResult.CustomValues?.FirstOrDefault( v => v.Key is not null && v.Key.EqualsNoCase( "updateAvailableMessageBox.okButton.text" ) )?.Value )
                          .IfNullOrWhiteSpace( "Update installieren" );
                        return false;
                    }
                    else {
                        // Do NOT Notify For This Version anymore
                        LogAndTraceHelper.LogInfo( $"Already checked for update, user did NOT want to download the available " +
                          $"update for client with version „{updateCheckVersion}“. Not notifying for this version again." );
                    }
                }
                else {
                    LogAndTraceHelper.LogInfo( $"There are NO updates for client with version „{updateCheckVersion}“." );
                }
            }

            return true;
        }

        /// <summary>
        /// Shows its own progress, then hides the cancel button once done. The success text depends
        /// on DidUpdateSomething being exactly true, so a null FinishedInfo counts as nothing
        /// installed. Then the modal closes with Ok(true).
        /// </summary>
        private async Task startProcessingCumulatedUpdates() {

            currentState = StateMachineState.CheckingForCumulatedUpdates;
            useSpinner = true;
            progressText = "Ressourcen-Update-Prüfung läuft…";
            cancelButtonText = defaultCancelButtonText;
            await InvokeAsync( StateHasChanged );

            ManualCumulatedUpdateCheckingProcessorResult result = await new ManualCumulatedUpdateCheckingProcessor( Context! )
                .StartProcessingAsync(
                  _wantCancel.Token,
                  async ( message, ct ) => {
                      // progress
                      ct.ThrowIfCancellationRequested();
                      await InvokeAsync( () => {
                          useSpinner = true;
                          progressText = message.IfNullOrEmpty( defaultProgressText );
                          StateHasChanged();
                      } );
                  }
                );


            currentState = StateMachineState.CheckingForCumulatedUpdatesFinished;
            useSpinner = false;
            progressText = "Ressourcen-Update-Prüfung abgeschlossen.";
            cancelButtonText = "";
            await InvokeAsync( StateHasChanged );

            Toast.ShowSuccess( result.FinishedInfo?.DidUpdateSomething == true
              ? "Updates wurden erfolgreich installiert."
              : "Ihre Installation ist aktuell. Es sind keine Updates vorhanden." );

            didOkOrCancel = true;
            await BlazoredModal!.CloseAsync( Blazored.Modal.Services.ModalResult.Ok( true ) );
        }

        /// <summary>
        /// In the decision state the secondary button means "skip". The offered version is stored
        /// as the new threshold, and the resource check runs here with its own error handling,
        /// because StartProcessing has already returned. In every other state the shared token is
        /// cancelled, and the re-render shows the disabled footer while the method waits.
        /// </summary>
        private async Task CancelProcessing() {
            // The process is working in background
            //
            // Process is asked to cancel
            // the UI is waiting until Process has reacted if it can.
            // Then we close the Window.
            //

            if( currentState == StateMachineState.ShowingProgamUpdateAvailableDecision ) {
                LogAndTraceHelper.LogInfo( $"User did NOT want to download the available " +
                  $"update for client with version „{ManualProgramUpdateCheckingProcessor.GetUpdateCheckVersion()}“." );

                // Do NOT Notify For This Version anymore
                Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper.SaveValue( "updateNotifyIfGreaterThan", programUpdateCheckResult?.NewVersionNumber );

                try {
                    await startProcessingCumulatedUpdates();
                }
                catch( OperationCanceledException ) {
                    // user has cancelled pending operation => no error

                    titleCaption = defaultTitleCaption;
                    useSpinner = false;
                    progressText = "Update-Prüfung abgebrochen.";
                    await InvokeAsync( StateHasChanged );
                    didOkOrCancel = true;
                    await BlazoredModal!.CloseAsync( Blazored.Modal.Services.ModalResult.Ok( true ) );
                }
                catch( Exception ex ) {
                    LogAndTraceHelper.LogError( ex, "Error during update check." );

                    titleCaption = defaultTitleCaption;
                    useSpinner = false;
                    progressText = $"Fehler bei der Update-Prüfung: {ex.Message}";
                    currentState = StateMachineState.ErrorOccurred;
                    await InvokeAsync( StateHasChanged );
                }
                return;
                }

            // Cancelling and re-rendering first lets the footer show the disabled "Wird
            // abgebrochen" button during the wait.
            await _wantCancel.CancelAsync();
            await InvokeAsync( StateHasChanged );

            // maximal 5 sekunden auf reaktion warten
            // system wird schliessen, egal ob reagiert oder nicht
            int maxWaitTimeMS = 5000;
            // WaitOne(0) checks without blocking, and the loop polls every 100 ms. Example: 5000
            // ms allows 50 delays, after which the budget reaches 0, the loop breaks and the
            // dialog closes even if the work has not reacted.
            while( ! _waitUntilCancelledHandle.WaitOne( 0 ) ) {
                if( maxWaitTimeMS <= 0 )
                    break;

                await Task.Delay( 100 );
                maxWaitTimeMS -= 100;
            }

            // Reached from the exit button after a license downgrade. The process is flagged as a
            // forced exit, the helper process is stopped, and the process ends with a fixed exit
            // code, so the code below is not run in this state.
            if( currentState == StateMachineState.DeactivatingLicense ) {
                // restart the app after deactivating license
                MainHost.Instance.ForcedApplicationExit = true;
                NorvoFen.RuntimeTaskBarBuddy.TbbProcessHelper.EnsureStopped();
                System.Environment.Exit( -1242 );
                // Should not be reached!!!
                }


            // Normal cancel path: the cancel button is hidden, the final message is shown, and the
            // modal closes with Ok(true), as it does for the other cancellations.
            currentState = StateMachineState.UserCancelled;
            useSpinner = false;
            progressText = "Update-Prüfung abgebrochen.";
            cancelButtonText = "";
            await InvokeAsync( StateHasChanged );
            didOkOrCancel = true;
            await BlazoredModal!.CloseAsync( Blazored.Modal.Services.ModalResult.Ok( true ) );
        }

        /// <summary>
        /// Only valid while the update offer is shown; otherwise it throws. The cancel button is
        /// cleared so the footer offers no cancel during the download, although the close button
        /// still reaches CancelProcessing. The handle is reset so that a signal left over from the
        /// check phase does not end a later wait early.
        /// </summary>
        async Task StartUpdating() {

            if( currentState != StateMachineState.ShowingProgamUpdateAvailableDecision ) {
                throw new InvalidOperationException( $"Unexpected state: '{currentState}'." );
            }

            currentState = StateMachineState.DownloadingProgramUpdateSetupExe;
            useSpinner = true;
            progressText = "Update-Setup wird heruntergeladen…";
            cancelButtonText = "";
            await InvokeAsync( StateHasChanged );

            _waitUntilCancelledHandle.Reset();

            try {
                await new ManualSetupDownloadingProcessor( Context )
                    .StartProcessingAsync(
                      programUpdateCheckResult?.DirectDownloadUrl,
                      _wantCancel.Token,
                      async ( message, ct ) => {
                          // progress
                          ct.ThrowIfCancellationRequested();
                          await InvokeAsync( () => {
                              useSpinner = true;
                              progressText = message.IfNullOrEmpty( defaultProgressText );
                              StateHasChanged();
                          } );
                      }
                    );
            }
            catch( OperationCanceledException ) {
                // user has cancelled pending operation => no error

                useSpinner = false;
                progressText = "Update-Prüfung abgebrochen.";
                await InvokeAsync( StateHasChanged );
                didOkOrCancel = true;
                await BlazoredModal!.CloseAsync( Blazored.Modal.Services.ModalResult.Ok( true ) );
            }
            catch( Exception ex ) {
                LogAndTraceHelper.LogError( ex, "Error during setup update download." );
                useSpinner = false;
                progressText = $"Fehler beim Download des Programm-Updates: {ex.Message}";
                currentState = StateMachineState.ErrorOccurred;
                await InvokeAsync( StateHasChanged );
                return;
            }
            finally {
                _waitUntilCancelledHandle.Set();
            }

            // After a successful download, the modal is closed first. Then the process is flagged
            // as a forced exit, the helper process is stopped, and the process exits with its own
            // fixed code.
            didOkOrCancel = true;
            await BlazoredModal!.CloseAsync( Blazored.Modal.Services.ModalResult.Ok( true ) );

            // restart the app after downlaoding update
            MainHost.Instance.ForcedApplicationExit = true;
            NorvoFen.RuntimeTaskBarBuddy.TbbProcessHelper.EnsureStopped();
            System.Environment.Exit( -1243 );
            // Should not be reached!!!
            }

        /// <summary>
        /// Only an unfinished dialog is treated as a cancel. After a deliberate close,
        /// didOkOrCancel is already true.
        /// </summary>
        private async Task OnPopupClosed() {
            // called when popup window is closed via the close button 
            if( ! didOkOrCancel ) {
                await CancelProcessing();
            }
        }

        /// <summary>
        /// Disposal of an unfinished dialog runs the same cancel path, so the running check or
        /// download gets the cancellation signal.
        /// </summary>
        public async ValueTask DisposeAsync() {
            if( ! didOkOrCancel ) {
                await CancelProcessing();
            }
        }
    }
}
