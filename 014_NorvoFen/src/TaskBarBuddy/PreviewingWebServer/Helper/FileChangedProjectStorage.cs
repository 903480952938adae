/*
 * Keeps two build flags, asset changes and pending CSS builds, as dynamic settings on the current
 * project, so the on-demand bundle generator can decide whether to rebuild. Both are read through
 * the webProject property, which yields null unless the project is loaded and not empty.
 */
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.TaskBarBuddy.PreviewingWebServer.Helper;

internal static class FileChangedProjectStorage
{
    private static WebProject? webProject
    {
        get
        {
            var wp = TaskBarBuddyHost.Current.Project;
            if (wp is { IsLoaded: true, IsEmpty: false })
            {
                return (wp);
            }
            return (null);
        }
    }

    public static bool WereAssetsChanged
    {
        get
        {
            var wp = webProject;
            return (wp is not null && ConvertHelper.ToBoolean(wp.SettingsDynamic["WereAssetsChanged"]));
        }
        set
        {
            var wp = webProject;
            // With no usable project the setter drops the value and the getter reports false.
            if (wp is not null)
            {
                wp.SettingsDynamic["WereAssetsChanged"] = value;
            }
        }
    }

    public static bool MustBuildCssFiles
    {
        get
        {
            var wp = webProject;
            return (wp is not null && ConvertHelper.ToBoolean(wp.SettingsDynamic["MustBuildCssFiles"]));
        }
        set
        {
            var wp = webProject;
            if (wp is not null)
            {
                wp.SettingsDynamic["MustBuildCssFiles"] = value;
            }
        }
    }
}
