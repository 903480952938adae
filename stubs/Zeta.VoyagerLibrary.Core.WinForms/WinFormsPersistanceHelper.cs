// Stand-in for Zeta.VoyagerLibrary.Core.WinForms.Persistance (WinFormsPersistanceHelper,
// RestoreInformation, RestoreResult, SaveInformation) of the maker's library (written from its
// callers): saves a form's position, size and window state in a pair storage and restores them,
// and sizes a form to a share of its screen.
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace Zeta.VoyagerLibrary.Core.WinForms.Persistance;

public enum ZoomOrientation
{
    Both,
    Horizontal,
    Vertical,
}

public sealed class SaveInformation
{
    /// <summary>Prefix of the storage keys; the form's name when not set.</summary>
    public string? Prefix { get; set; }
}

public sealed class RestoreInformation
{
    /// <summary>Prefix of the storage keys; the form's name when not set.</summary>
    public string? Prefix { get; set; }

    /// <summary>Share (percent) of the screen's working area a form without stored state gets.</summary>
    public int SuggestZoomPercent { get; set; }

    public int SuggestZoomPercentHorizontal { get; set; }

    public int SuggestZoomPercentVertical { get; set; }

    public int MaxZoomPixelHorizontal { get; set; }

    public int MaxZoomPixelVertical { get; set; }

    /// <summary>Keeps the form's width to height ratio when zooming.</summary>
    public bool RespectWindowRatio { get; set; }

    public ZoomOrientation ZoomOrientation { get; set; } = ZoomOrientation.Both;

    /// <summary>When the restored state was saved (set by RestoreState).</summary>
    public DateTime? SaveDate { get; set; }
}

public sealed class RestoreResult
{
    public static RestoreResult Empty => new();

    /// <summary>True when a stored position or size was applied.</summary>
    public bool DidMoveForm { get; init; }
}

public static class WinFormsPersistanceHelper
{
    public static void SaveState(Form form) => SaveState(PersistanceHelper.Storage, form, null);

    public static void SaveState(this IPersistentPairStorage? storage, Form form) => SaveState(storage, form, null);

    public static void SaveState(this IPersistentPairStorage? storage, Form form, SaveInformation? information)
    {
        if (storage == null) return;

        var prefix = keyPrefix(form, information?.Prefix);
        // The normal bounds are kept, also while the form is maximized or minimized.
        var bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
        storage.PersistValue(prefix + @"Bounds", string.Join(@",", bounds.X, bounds.Y, bounds.Width, bounds.Height));
        storage.PersistValue(prefix + @"WindowState", (form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : form.WindowState).ToString());
        storage.PersistValue(prefix + @"SaveDate", DateTime.Now.ToString(@"o", CultureInfo.InvariantCulture));
    }

    public static RestoreResult RestoreState(Form form) => RestoreState(PersistanceHelper.Storage, form, null);

    public static RestoreResult RestoreState(this IPersistentPairStorage? storage, Form form) => RestoreState(storage, form, null);

    public static RestoreResult RestoreState(Form form, RestoreInformation? information) => RestoreState(PersistanceHelper.Storage, form, information);

    /// <summary>
    /// Applies the stored bounds when they lie on a screen; without stored bounds, zooms the form
    /// as the information suggests.
    /// </summary>
    public static RestoreResult RestoreState(this IPersistentPairStorage? storage, Form form, RestoreInformation? information)
    {
        var prefix = keyPrefix(form, information?.Prefix);
        var parts = (storage?.RetrieveValue(prefix + @"Bounds") as string)?.Split(',');
        if (parts is not { Length: 4 } || !parts.All(p => int.TryParse(p, NumberStyles.Integer, CultureInfo.InvariantCulture, out _)))
        {
            if (information != null) ZoomForm(form, information);
            return RestoreResult.Empty;
        }

        var values = parts.Select(p => int.Parse(p, CultureInfo.InvariantCulture)).ToArray();
        var bounds = new Rectangle(values[0], values[1], values[2], values[3]);
        if (!Screen.AllScreens.Any(s => s.WorkingArea.IntersectsWith(bounds)))
        {
            if (information != null) ZoomForm(form, information);
            return RestoreResult.Empty;
        }

        if (information != null && DateTime.TryParse(storage!.RetrieveValue(prefix + @"SaveDate") as string, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var saveDate))
        {
            information.SaveDate = saveDate;
        }

        form.StartPosition = FormStartPosition.Manual;
        form.Bounds = bounds;
        if (Enum.TryParse<FormWindowState>(storage!.RetrieveValue(prefix + @"WindowState") as string, out var state) && state == FormWindowState.Maximized)
        {
            form.WindowState = FormWindowState.Maximized;
        }

        return new RestoreResult { DidMoveForm = true };
    }

    /// <summary>
    /// Sizes the form to the suggested percent of its screen's working area (per orientation,
    /// capped by the maximum pixels, never below its minimum size) and centres it there.
    /// </summary>
    public static void ZoomForm(Form form, RestoreInformation information)
    {
        var area = Screen.FromControl(form).WorkingArea;
        var percentX = information.SuggestZoomPercentHorizontal > 0 ? information.SuggestZoomPercentHorizontal : information.SuggestZoomPercent;
        var percentY = information.SuggestZoomPercentVertical > 0 ? information.SuggestZoomPercentVertical : information.SuggestZoomPercent;

        var width = form.Width;
        var height = form.Height;
        if (percentX > 0 && information.ZoomOrientation != ZoomOrientation.Vertical) width = area.Width * percentX / 100;
        if (percentY > 0 && information.ZoomOrientation != ZoomOrientation.Horizontal) height = area.Height * percentY / 100;
        if (information.MaxZoomPixelHorizontal > 0) width = Math.Min(width, information.MaxZoomPixelHorizontal);
        if (information.MaxZoomPixelVertical > 0) height = Math.Min(height, information.MaxZoomPixelVertical);

        if (information.RespectWindowRatio && form.Width > 0 && form.Height > 0)
        {
            var factor = Math.Min(width / (double)form.Width, height / (double)form.Height);
            width = (int)(form.Width * factor);
            height = (int)(form.Height * factor);
        }

        width = Math.Max(width, form.MinimumSize.Width);
        height = Math.Max(height, form.MinimumSize.Height);

        form.StartPosition = FormStartPosition.Manual;
        form.Bounds = new Rectangle(area.X + (area.Width - width) / 2, area.Y + (area.Height - height) / 2, width, height);
    }

    private static string keyPrefix(Form form, string? prefix)
        => (string.IsNullOrEmpty(prefix) ? string.IsNullOrEmpty(form.Name) ? form.GetType().FullName : form.Name : prefix) + @".";
}
