/*
 * Builds or retrieves an HTML label for an article field and handles clicks on its links. A new
 * label is transparent, has zero padding and margin and is not auto-sized. Each time its size
 * changes, its text is cut down to the body content by extractBody and assigned again. Hyperlink
 * clicks go to CheckHandleSpecialLink, a public static dispatcher that also takes an optional
 * control and mouse position. It sends a link, by prefix, to an in-app action, an online command
 * or the system's URL handler, and ignores any other link.
 */
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.Articles.Common.Creation;
using NorvoFen.Main.ServerBackend;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeGui.ExtendedControls;
using ZetaShortPaths;
using NotNullAttribute = System.Diagnostics.CodeAnalysis.NotNullAttribute;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;

public class FieldCreationImplHtmlAnnotation : FieldCreationImplBase
{
    //
    #region Constructor

    public FieldCreationImplHtmlAnnotation(
        [NotNull] WebStyleFieldDefinitionBase fieldDefinition)
        : base(fieldDefinition)
    {
        //
    }

    #endregion
    //
    #region Methods

    public override SingleControlCreationResult CreateControl(
        bool create,
        AllControlsCreationContext allControlsCreationContext,
        FieldCreationAndExchangeCombinedInformation combinedInformation)
    {
        ExtendedHtmlLabelAlternative control;

        if (create)
        {
            //---/++++++++++++++++++++++++/
            // Create
            //---\------------------------\

            control = new()
            {
                BackColor = Color.Transparent,
                Padding = new(0, 0, 0, 0),
                Margin = new(0, 0, 0, 0),
                AutoSizeMode = LabelAutoSizeMode.None,
            };

            // Shared by every call of the handler below: when assigning Text raises SizeChanged
            // again, the nested call returns at once instead of recursing.
            bool insideSizeChanged = false;
            control.SizeChanged += (sender, _) =>
            {
                if (insideSizeChanged)
                {
                    return;
                }

                insideSizeChanged = true;
                try
                {
                    ExtendedHtmlLabelAlternative? senderControl = (ExtendedHtmlLabelAlternative?)sender;
                    // A null sender gives extractBody null and so an empty string, which skips the
                    // block; senderControl is therefore non-null inside it. Example:
                    // "<html><body><b>Hi</b></body></html>" becomes "<b>Hi</b>".
                    string content = extractBody(senderControl?.Text);
                    if (!string.IsNullOrEmpty(content))
                    {
                        // Clearing first turns the second assignment into a real change, even when
                        // content equals the text already shown.
                        senderControl.Text = string.Empty;
                        senderControl.Text = content;
                    }
                }
                finally
                {
                    // Runs even when an assignment throws, so a failure never leaves the guard
                    // stuck and later resizes still refresh the text.
                    insideSizeChanged = false;
                }
            };

            control.HyperlinkClick += (_, args) =>
            {
                CheckHandleSpecialLink(args.Link, control);
            };
        }
        else
        {
            //---/++++++++++++++++++++++++/
            // Find
            //---\------------------------\

            control = (ExtendedHtmlLabelAlternative)allControlsCreationContext.FindControl(FieldDefinition.ID);
        }

        return new()
        {
            Control = control,
        };
    }

    /// <summary>
    /// Returns the inner HTML of the first body element. Null or empty input gives an empty string,
    /// and text without a matching body pair is returned unchanged.
    /// </summary>
    private static string extractBody(string? fileContent)
    {
        if (string.IsNullOrEmpty(fileContent))
        {
            return string.Empty;
        }

        // IgnoreCase also matches <BODY>, and Singleline lets . span line breaks; [^>]* skips body
        // attributes, and the lazy capture stops at the first closing </body>.
        Regex re = new(@".*?<body[^>]*>(.*?)</body>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        Match m = re.Match(fileContent);
        if (!m.Success)
        {
            return fileContent;
        }

        return m.Groups[1].Value;
    }

    public static void CheckHandleSpecialLink(string? rawUrl, Control? optionalControl = null, Point? optionalMouseLocation = null)
    {
        if (string.IsNullOrEmpty(rawUrl))
        {
            return;
        }

        if (rawUrl.StartsWithNoCase("app:"))
        {
            string action = rawUrl["app:".Length..].Trim('/');

            if (action.EqualsNoCase("ShowZpServerDashboard"))
            {
                // The returned task is discarded, so the click handler returns without waiting for
                // the dashboard.
                _ = ServerBackendDashboardShower.ShowDashboardAsync(ServerBackendDashboardShower.Mode.Dashboard);
                return;
            }

            // This test is case-sensitive, unlike the other prefix checks. Example:
            // "app:ShowExceptionContextMenu(42)" leaves "42)" after the prefix, and trimming the
            // parentheses gives 42; without a mouse location the menu opens at the current cursor
            // position.
            if (action.StartsWith("ShowExceptionContextMenu("))
            {
                int exceptionContextId = ConvertHelper.ToInt32(action["ShowExceptionContextMenu(".Length..].Trim('(', ')'));
                ErrorHandling.ExceptionContextMenuHelper.ShowMenu(exceptionContextId, optionalControl, optionalMouseLocation ?? Control.MousePosition);
                return;
            }
        }

        if (rawUrl.StartsWithNoCase("{online-command-"))
        {
            // "{online-command-sync}" leaves "sync}", and trimming braces gives "sync".
            string onlineCommand = rawUrl["{online-command-".Length..].Trim('}');
            MainHost.Instance.ExecuteOnlineCommand(onlineCommand);
            return;
        }

        if (rawUrl.StartsWithNoCase("http://") || rawUrl.StartsWithNoCase("https://"))
        {
            MainHost.Instance.ShellExecute(rawUrl);
            return;
        }

        if (rawUrl.StartsWithNoCase("www."))
        {
            MainHost.Instance.ShellExecute("http://" + rawUrl);
        }
    }

    #endregion
}
