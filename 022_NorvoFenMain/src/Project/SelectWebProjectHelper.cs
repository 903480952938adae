/*
 * Lets the user pick a web project by choosing one of its project files in an open-file dialog.
 * ShowDialog validates the chosen file with WebProjectHelper and stores the folder that holds it.
 * FolderPath then exposes that folder, and it stays null until a valid pick has been made.
 */
using System.IO;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Project;

public class SelectWebProjectHelper
{
    private readonly Form _parentForm;
    private readonly string _initialFolderPath;

    public DirectoryInfo FolderPath
    {
        get
        {
            if (_selectedFolderPath != null)
            {
                return new DirectoryInfo(_selectedFolderPath);
            }

            return null;
        }
    }

    private string _selectedFolderPath;

    public SelectWebProjectHelper(Form parentForm, string initialFolderPath)
    {
        _parentForm = parentForm;
        _initialFolderPath = initialFolderPath;
    }

    public DialogResult ShowDialog()
    {
        // Loops so that an invalid file shows a message and reopens the dialog; only a valid pick
        // or a non-OK result leaves the loop.
        while (true)
        {
            using (var openFileDialog = new OpenFileDialog())
            {
                // The resource text is the filter's description; the pattern after the bar matches
                // both project extensions and any file named web.producer.
                openFileDialog.Filter =
                    Resources.SelectWebProjectHelper_FilterZPProjectFiles + "|*.zpproject;*.zpweb;web.producer";
                openFileDialog.FilterIndex = 0;
                openFileDialog.InitialDirectory = _initialFolderPath;
                openFileDialog.CheckFileExists = true;
                openFileDialog.Multiselect = false;

                var dialogResult = openFileDialog.ShowDialog(_parentForm);
                // Cancel or any other non-OK result returns at once and leaves the previously
                // selected folder unchanged.
                if (dialogResult != DialogResult.OK)
                {
                    return dialogResult;
                }

                if (new WebProjectHelper().IsValidWebPath(new ZspFileOrDirectoryInfo(new FileInfo(openFileDialog.FileName))))
                {
                    // Keeps the containing folder rather than the file, so picking
                    // C:\Site\web.producer stores C:\Site.
                    _selectedFolderPath = ZspPathHelper.GetDirectoryPathNameFromFilePath(openFileDialog.FileName);
                    return dialogResult;
                }
                else
                {
                    MainHost.Instance.MessageBoxShow(_parentForm,
                    Resources.Str_SelectWebProjectHelper_SelectAFolderWithANorvoFenWebProject,
                    RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
    }
}
