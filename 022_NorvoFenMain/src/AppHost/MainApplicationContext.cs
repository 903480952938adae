/*
 * Creates and shows the main shell form, runs the WinForms message loop on it, and notifies the
 * host of exit once the loop returns.
 */
using System.Windows.Forms;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Tools.Splash;
using NorvoFen.RuntimeBase.App;

namespace NorvoFen.Main.AppHost;

public sealed class MainApplicationContext : ApplicationContext
{
    private MainShellForm? _mainForm;
        
    internal void DoRun()
    {
        initializeMainForm();
        // Blocks until the main form closes, since it is set as the context's main form. Only then
        // does exit handling run.
        Application.Run(this);

        doExit();
    }

    public MainShellForm? MainForm
    {
        get { return _mainForm; }
    }

    private static void doExit()
    {
        MainHost.Instance.BindExceptions(true);
        MainHost.Instance.NotifyIsExiting();
    }

    private void initializeMainForm()
    {
        if (_mainForm is null)
        {
            _mainForm = new MainShellForm();
        }

        Form form = _mainForm.Self;
        base.MainForm = form;
        SplashScreenController.SetSplashOwner(_mainForm.Self);
        _mainForm.Initialize(null, wantUiTestNotifyImport());
        _mainForm.Show();
    }

    private static bool wantUiTestNotifyImport()
    {
        if (!ProducerCommandLineInfo.Current.WantUiTestMode)
        {
            return false;
        }

        string? rawValue =
            ProducerCommandLineInfo.Current.GetValue("uitest-notify-import")
            ?? ProducerCommandLineInfo.Current.GetValue("uitestnotifyimport")
            ?? ProducerCommandLineInfo.Current.GetValue("ui-test-notify-import");

        // True only in UI test mode, and only when one of three spellings of the option parses as
        // true. A value such as "yes" yields false.
        return !string.IsNullOrWhiteSpace(rawValue) && bool.TryParse(rawValue, out bool value) && value;
    }
}
