/*
 * Shows the outcome of a web project upgrade in a small dialog. Initialize must be called before
 * the form is shown: it stores the result and exception, sets the status text, shows the send
 * button and relabels the link. Clicking the link builds a details text from the stored exception
 * and result and shows it in a TextBoxForm. The send button passes both to SendProjectForm.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.Main.ProjectSending;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.ProjectUpgrading;

public partial class UpgradeResultForm : ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
{
    public UpgradeResultForm()
    {
        InitializeComponent();
    }

    private Exception _exception;
    private WebProjectUpgradePerformResult _upgradePerformResult;

    /// <summary>
    /// Alles, was der Upgrade-Code nach außen liefert.
    /// </summary>
    public void Initialize(WebProjectUpgradePerformResult upgradePerformResult, Exception exception)
    {
        _upgradePerformResult = upgradePerformResult;
        _exception = exception;

        if (exception != null)
        {
            // Records the exception in the result's own list as well; a null result or list skips
            // this without error.
            _upgradePerformResult?.Exceptions?.Add(exception);
        }

        nettoLabel.Text = (upgradePerformResult != null && upgradePerformResult.DidSucceed(exception))
			? Resources.UpgradeResultForm_ProjectUpgraded
			: Resources.UpgradeResultForm_ProjectNotUpgraded;

        // The send button shows when the upgrade did not succeed, or when it succeeded but has
        // validation errors.
        buttonSendProject.Visible = !upgradePerformResult.DidSucceed(exception)
                                    || upgradePerformResult.HasValidationErrors();

		// The `== true` comparison treats a null result as false, so the link keeps its default
		// caption.
		if (upgradePerformResult?.HasEndUserInfosOnly() == true)
		{
            linkLabel1.Text = "Infos anzeigen"; // weil am Ende die Infos angezeigt werden.
            linkLabel1.ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.LinkColor;
		}
	}

    private void UpgradeResultForm_Load(object sender, EventArgs e)
    {
        CenterToParent();
    }

    private void linkLabel1_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
    {
        // Marks the event handled so the editor does not try to open the caption as a link itself.
        e.Handled = true;

        // Sections are appended in a fixed order: the exception chain, then each error or warning
        // as "[type] text", then ignored validation exceptions, then end-user infos. A blank line
        // follows each list section. If there is nothing to show, the text stays empty.
        var exceptionText = string.Empty;

		if (_exception != null)
		{
			exceptionText += makeBeautifulExceptionText(_exception);
            exceptionText += Environment.NewLine;
		}

		if (_upgradePerformResult?.ErrorsAndWarnings?.Count > 0)
		{
			foreach (var text in _upgradePerformResult.ErrorsAndWarnings.Select(i => $"[{i.Type.GetEnumDescription(true)}] {i.Text}"))
			{
				exceptionText += text;
				exceptionText += Environment.NewLine;
			}

			exceptionText += Environment.NewLine;
		}

		if (_upgradePerformResult?.IgnoredValidationExceptions?.Count > 0)
		{
			foreach (var exception in _upgradePerformResult.IgnoredValidationExceptions)
			{
				exceptionText += "[Validierung] " + makeBeautifulExceptionText(exception);
				exceptionText += Environment.NewLine;
			}

			exceptionText += Environment.NewLine;
		}

	    if (_upgradePerformResult != null && !string.IsNullOrWhiteSpace(_upgradePerformResult.EndUserInfos))
	    {
		    exceptionText += _upgradePerformResult.EndUserInfos;
		    exceptionText += Environment.NewLine;
	    }

		// Trim drops the trailing line breaks. The callback supplies the full result text only
		// when details are requested.
		using var errorDialog = new TextBoxForm(exceptionText.Trim(), Text, onNeedDetails: onOptionsClick);
        errorDialog.ShowDialog(this);
    }

    private string onOptionsClick()
    {
        return _upgradePerformResult?.MakeFullText() ?? string.Empty;
    }

    /// <summary>
    /// Walks the InnerException chain and puts a blank line after each message, e.g. outer "A" with
    /// inner "B" gives "A", blank line, "B". Trim removes the final blank line.
    /// </summary>
    private static string makeBeautifulExceptionText(Exception exception)
    {
        var sb = new System.Text.StringBuilder();

        while (exception != null)
        {
            sb.AppendLine(exception.Message);
            sb.AppendLine();

            exception = exception.InnerException;
        }

        return sb.ToString().Trim();
    }

    private void buttonSendProject_Click(object sender, EventArgs e)
    {
        ProjectSendingActionController.CheckInternetConnected();

        using (var form = new SendProjectForm()
               {
                   AllowReceiverChange = false, // Aktualisierung ist imRegelfall an den Entwickler.
               })
        {
            form.Initialize(_exception, _upgradePerformResult);
            form.ShowDialog(this);

            // The result form closes only after a successful send; otherwise it stays open.
            if (form.Success)
            {
                Close();
            }
        }
    }
}
