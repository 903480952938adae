/*
 * Temporarily replaces the shared color scheme environment: a switcher stores the current one and
 * installs another, and disposing or finalizing it restores the stored one, at most once.
 * Switchers must end in reverse order, so switching to X and then Y, and disposing Y and then X,
 * restores the original. The default environment reads the project, its layout and its variant
 * from the main host when it is constructed.
 */
using System;
using Newtonsoft.Json;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.ColorSelection.Environment;

public sealed class ColorSchemeEnvironmentSwitcher : IDisposable
{
    private readonly IColorSchemeEnvironment _prev;

    public ColorSchemeEnvironmentSwitcher(IColorSchemeEnvironment switchTo)
    {
        _prev = ColorSchemeCentral.CurrentEnvironment;
        ColorSchemeCentral.CurrentEnvironment = switchTo;
    }

    private bool _disposedValue;

    private void doDispose()
    {
        if (!_disposedValue)
        {
            ColorSchemeCentral.CurrentEnvironment = _prev;

            _disposedValue = true;
        }
    }

    ~ColorSchemeEnvironmentSwitcher()
    {
        doDispose();
    }

    void IDisposable.Dispose()
    {
        doDispose();
        GC.SuppressFinalize(this);
    }
}

public class DefaultColorSchemeEnvironment : IColorSchemeEnvironment
{
    public DefaultColorSchemeEnvironment()
    {
        WebProject = MainHost.Instance.Project;
        Layout = WebProject.GetLayout(false);
        Variant = WebProject.GetVariant(true);
    }

    /// <summary>
    /// Kept out of Newtonsoft JSON serialization.
    /// </summary>
    [JsonIgnore]
    public WebProject WebProject { get; set; }
    [JsonIgnore]
    public RuntimeBusinessLogic.Layouts.Core.Layout Layout { get; set; }
    [JsonIgnore]
    public LayoutVariant Variant { get; set; }
}
