using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.RuntimeGui.Progress;

namespace NorvoFen.RuntimeGui.Tests;

/// <summary>A job run behind the progress window, as the main program runs its long operations.</summary>
public class BackgroundWorkerLongProgressGuiTests
{
    private static Form OpenProgressForm() =>
        Application.OpenForms.Cast<Form>().Single(f => f.Name == "BackgroundWorkerLongProgressForm");

    private static T Find<T>(Form form, string name) where T : Control =>
        (T)form.Controls.Find(name, true).Single();

    [Fact]
    public void ProgressWindowShowsTheRunningJobsProgress()
    {
        var shown = new List<(bool Visible, int Position, string Text)>();
        RunWorkerCompletedEventArgs completed = null;

        using (new BackgroundWorkerLongProgressGui(new BackgroundWorkerLongProgressGuiParameters
        {
            Text = "Copying pages…",
            ShowIfWorksLongerThan = TimeSpan.Zero,
            Worker = (sender, _) =>
            {
                var worker = (BackgroundWorkerLongProgress)sender;
                foreach (var percentage in new[] { 25, 50, 100 })
                {
                    Thread.Sleep(150);
                    worker.ReportProgress(percentage);
                }

                Thread.Sleep(150);
                return Task.CompletedTask;
            },
            ProgressChanged = (_, e) =>
            {
                var form = OpenProgressForm();
                shown.Add((form.Visible, Find<ProgressBarControl>(form, "progressBar").Position, form.Text));
            },
            RunWorkerCompleted = (_, e) => completed = e
        }))
        {
        }

        Assert.Equal(new[] { (true, 25, "Copying pages…"), (true, 50, "Copying pages…"), (true, 100, "Copying pages…") }, shown);
        Assert.NotNull(completed);
        Assert.False(completed.Cancelled);
        Assert.Null(completed.Error);
        Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Name == "BackgroundWorkerLongProgressForm");
    }

    [Fact]
    public void CancelButtonStopsTheJob()
    {
        var cancelButtonClicked = false;
        var workerSawCancel = false;
        RunWorkerCompletedEventArgs completed = null;

        using var gui = new BackgroundWorkerLongProgressGui(new BackgroundWorkerLongProgressGuiParameters
        {
            ShowIfWorksLongerThan = TimeSpan.Zero,
            CancellationMode = BackgroundWorkerLongProgressCancellationMode.Cancellable,
            Worker = (sender, e) =>
            {
                var worker = (BackgroundWorkerLongProgress)sender;
                worker.ReportProgress(10);
                var until = DateTime.UtcNow.AddSeconds(20);
                while (!worker.GetCancelable().WantCancel() && DateTime.UtcNow < until)
                {
                    Thread.Sleep(20);
                }

                workerSawCancel = worker.CancellationPending;
                e.Cancel = worker.CancellationPending;
                return Task.CompletedTask;
            },
            // The user presses the window's cancel button once the job runs.
            ProgressChanged = (_, _) => ((IButtonControl)Find<SimpleButton>(OpenProgressForm(), "cancelButton")).PerformClick(),
            CancelButtonClicked = () => cancelButtonClicked = true,
            RunWorkerCompleted = (_, e) => completed = e
        });

        Assert.True(workerSawCancel);
        Assert.True(cancelButtonClicked);
        Assert.True(completed.Cancelled);
        Assert.True(gui.IsCancelled);
    }

    [Fact]
    public void JobLocksTheCancelButtonDuringAStepThatMustNotBeInterrupted()
    {
        var cancelEnabled = new List<bool>();
        var hadOwningForm = false;

        using (new BackgroundWorkerLongProgressGui(new BackgroundWorkerLongProgressGuiParameters
        {
            ShowIfWorksLongerThan = TimeSpan.Zero,
            CancellationMode = BackgroundWorkerLongProgressCancellationMode.Cancellable,
            Worker = (sender, _) =>
            {
                var worker = (BackgroundWorkerLongProgress)sender;
                hadOwningForm = worker.OwningForm != null;
                worker.DisableCancelButton();
                worker.ReportProgress(50);
                Thread.Sleep(150);
                worker.EnableCancelButton();
                worker.ReportProgress(100);
                Thread.Sleep(150);
                return Task.CompletedTask;
            },
            ProgressChanged = (_, _) => cancelEnabled.Add(Find<SimpleButton>(OpenProgressForm(), "cancelButton").Enabled)
        }))
        {
        }

        Assert.True(hadOwningForm);
        Assert.Equal(new[] { false, true }, cancelEnabled);
    }

    [Fact]
    public void JobWithoutCancellationHasNoCancelButtonAndItsErrorReachesTheCaller()
    {
        var cancelButtonVisible = true;

        var error = Assert.Throws<InvalidOperationException>(() =>
        {
            using (new BackgroundWorkerLongProgressGui(new BackgroundWorkerLongProgressGuiParameters
            {
                ShowIfWorksLongerThan = TimeSpan.Zero,
                CancellationMode = BackgroundWorkerLongProgressCancellationMode.None,
                Worker = (sender, _) =>
                {
                    ((BackgroundWorkerLongProgress)sender).ReportProgress(50);
                    Thread.Sleep(200);
                    throw new InvalidOperationException("disk full");
                },
                ProgressChanged = (_, _) => cancelButtonVisible = Find<SimpleButton>(OpenProgressForm(), "cancelButton").Visible,
                // As the program's callers do: a real error is thrown again on the calling thread.
                RunWorkerCompleted = (_, e) =>
                {
                    if (e.Error != null) throw e.Error;
                }
            }))
            {
            }
        });

        Assert.Equal("disk full", error.Message);
        Assert.False(cancelButtonVisible);
    }
}
