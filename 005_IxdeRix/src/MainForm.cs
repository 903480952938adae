/*
 * Hosts a small fixed dialog that is kept hidden; once it is shown it starts the background
 * worker, whose DoWork runs Processor.Process and ends the whole process with exit code 0 on
 * success or -1 on any exception. FormClosing cancels close requests while the worker is busy.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxdeRix
{
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Together with zero opacity this keeps the wait dialog from being seen while the work
            // runs.
            Visible = false;
            Opacity = 0;
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            QuickLogger.Log("Mainform is shown, starting to call processing.");
            // The work runs on a thread-pool thread, so the form's message loop stays free while
            // Processor.Process blocks.
            backgroundWorker.RunWorkerAsync();
        }

        private void backgroundWorker_DoWork(object? sender, DoWorkEventArgs e)
        {
            QuickLogger.Log("Starting to call processing.");
            try
            {
                Processor.Process();
            }
            catch (Exception ex)
            {
                QuickLogger.Log("Common error during processing: {0}", ex);
                // Environment.Exit ends the process at once with this code, so Program.Main's
                // return value never reaches the caller on this path.
                Environment.Exit(-1);
            }
            QuickLogger.Log("Successfully processed.");
            Environment.Exit(0);
        }

        private void backgroundWorker_RunWorkerCompleted(object? sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                QuickLogger.Log("Successfully processed.");
                Environment.Exit(0);
                return;
            }
            QuickLogger.Log("Common error during processing: {0}", e.Error);
            Environment.Exit(-1);
        }

        private void MainForm_FormClosing(object? sender, FormClosingEventArgs e)
        {
            if (backgroundWorker.IsBusy)
            {
                // Cancelling keeps the form, and with it Application.Run, alive until the worker
                // has finished.
                e.Cancel = true;
            }
        }
    }
}
