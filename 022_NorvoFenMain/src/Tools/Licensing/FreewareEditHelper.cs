/*
 * Builds the freeware exit page link with tracking parameters and a tick-based rnd value that
 * changes per call, then appends project-derived licensing values.
 */
using System;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Tools.Licensing;

static class FreewareEditHelper
{
    public static string GetUrl()
    {
        string result = $"https://exit.apps.example/index.php?utm_source=zp16.8&utm_medium=program&utm_campaign=freewareexit&rnd={DateTime.Now.Ticks}";

        result = LicensingValuesUrlHelper.AddToUrl(result, MainHost.Instance.Project);
        return result;
    }
}
