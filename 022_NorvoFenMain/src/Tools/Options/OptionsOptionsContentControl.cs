/*
 * Options page that switches taskbar-buddy project monitoring on or off and lets the user trim the
 * list of monitored projects. InitiallyFillLists loads the on/off state, remembers it, and fills
 * the checked list from TbbWebProjectHelper.AllProjectsToMonitor. FillControlsToItem later writes
 * back only the checked paths, starts or stops the helper process when the check box changed, and
 * saves UseTbb. This page can only remove paths from the monitored set, because it lists nothing
 * beyond the stored array.
 */
#nullable disable

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using MoreLinq;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.AppHost;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeTaskBarBuddy;
using ZetaShortPaths;
using ZetaShortPaths.Extensions;

namespace NorvoFen.Main.Tools.Options
{
    public partial class OptionsOptionsContentControl : DevExpressXtraUserControlBase
    {
        OptionsForm _owner;

        public OptionsOptionsContentControl()
        {
            InitializeComponent();

            bool isDesignMode = DesignModeHelper.IsDesignMode;
        }

        public void Initialize(OptionsForm owner)
        {
            _owner = owner;
        }
        
        /// <summary>
        /// Keeps the project list enabled only while monitoring is checked, and only when
        /// UuiController permits an update.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                // Combine UIs
                projectsToIncludeCheckedListBox.Enabled = useTaskBarBuddyCheckEdit.Checked;
            }
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            useTaskBarBuddyCheckEdit.Checked = TbbGlobalHelper.UseTbb;
            // Snapshot compared in FillControlsToItem to decide whether the helper process must be
            // started or stopped.
            _initialTaskBarBuddyCheckBoxChecked = useTaskBarBuddyCheckEdit.Checked;

            // Every item is added already checked, so a page opened and saved untouched changes
            // nothing.
            checkFillProjectPaths();
        }

        sealed class ProjectItemInfo
        {
            public string Path { get; init; }
            public string Description { get; init; }
            public string DescriptionWithFormatting { get; init; }
        }

        /// <summary>
        /// Runs only while the list is empty, so a repeated call keeps the user's current checks
        /// instead of rebuilding the list.
        /// </summary>
        void checkFillProjectPaths()
        {
            // Fill "Projects to include"
            if (projectsToIncludeCheckedListBox.Items.Count <= 0)
            {
                List<CheckedListBoxItem> items = new();
                var wph = new WebProjectHelper();
                string[] allWebProjectsToMonitorTags = TbbWebProjectHelper.AllProjectsToMonitor;
                if (allWebProjectsToMonitorTags != null)
                {
                    allWebProjectsToMonitorTags.ForEach(tag =>
                    {
                        var zfoi = new ZspFileOrDirectoryInfo(tag);
                        bool exists = zfoi.SafeExists();
                        string path = WebProjectHelper.NormalizeWebProjectPath(zfoi);
                        string projectName = wph.IntelliGetWebProjectName(zfoi);
                        // A project whose name cannot be found is listed under its raw stored
                        // path.
                        if (string.IsNullOrWhiteSpace(projectName))
                        {
                            projectName = tag;
                        }
                        // Paths that no longer exist stay in the list, but are drawn red with a
                        // warning sign through the HTML drawing enabled on the list.
                        var item = new ProjectItemInfo
                        {
                            Path = tag,
                            Description = projectName,
                            DescriptionWithFormatting = exists
                                ? projectName
                                : "<color=red>" + projectName + " ⚠\uFE0F</color>",
                        };
                        // The item's value is the normalized path, and that value, not the
                        // original tag, is what FillControlsToItem saves.
                        items.Add(new CheckedListBoxItem(path, item.DescriptionWithFormatting, CheckState.Checked, item));
                    });
                }
                // Sorts case-insensitively by the plain project name, so the red markup on missing
                // projects does not affect their position.
                items.Sort((x, y) => ZspExtensions.CompareNoCase(((ProjectItemInfo)x.Tag).Description, ((ProjectItemInfo)y.Tag).Description));
                projectsToIncludeCheckedListBox.Items.AddRange(items.ToArray());
            }
        }

        
        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            // "Projects to include"
            if (useTaskBarBuddyCheckEdit.Checked && projectsToIncludeCheckedListBox.Items.Any(clb => clb.CheckState != CheckState.Checked))
            {
                // Writes only when at least one item is unchecked. For example, with three
                // projects and one unchecked, two normalized paths are saved. With all three
                // checked, the stored array is left exactly as it was.
                TbbWebProjectHelper.AllProjectsToMonitor =
                    projectsToIncludeCheckedListBox.Items.Where(clb => clb.CheckState == CheckState.Checked)
                        .Select(clb => clb.Value as string)
                        .ToArray();
            }

            // Comparing against the snapshot means a save without a change of the check box
            // neither restarts nor stops the process.
            if (_initialTaskBarBuddyCheckBoxChecked != useTaskBarBuddyCheckEdit.Checked)
            {
                if (useTaskBarBuddyCheckEdit.Checked)
                {
                    TbbProcessHelper.EnsureStarted();
                }
                else
                {
                    TbbProcessHelper.EnsureStopped();
                }
            }
            TbbGlobalHelper.UseTbb = useTaskBarBuddyCheckEdit.Checked;
        }

        #region Event Handling

        private void useTaskBarBuddyCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Refreshes the list's enabled state right away rather than waiting for the next UI
            // update.
            PerformUpdateUI();

            // Turning monitoring off unchecks every project, and turning it back on does not restore
            // the checks. The project list is saved only while monitoring is on.
            if (!useTaskBarBuddyCheckEdit.Checked)
            {
                projectsToIncludeCheckedListBox.Items.ForEach(item => { item.CheckState = CheckState.Unchecked; });
            }
        }

        /// <summary>
        /// Stays false until InitiallyFillLists has run.
        /// </summary>
        private bool _initialTaskBarBuddyCheckBoxChecked = false;

        private void myInfoSmallPictureBox3_Click(object sender, EventArgs e)
        {
            // Clicking the info icon passes this fixed command name to the host.
            MainHost.Instance.ExecuteOnlineCommand("ProjectsMonitorWithTaskBarBuddy");
        }

        #endregion
    }
}
