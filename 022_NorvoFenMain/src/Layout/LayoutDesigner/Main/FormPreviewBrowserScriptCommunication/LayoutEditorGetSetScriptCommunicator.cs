/*
 * Answers the two calls that preview page scripts send to the host. One returns the layout's
 * preview elements grouped by area name as JSON. The other forwards a JSON payload to the full
 * editor on the UI thread. Any other function name throws UnhandledHostApiCallException, whose
 * text is a resource format string filled with that name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Form;
using NorvoFen.Main.Properties;
using ZetaShortPaths;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.FormPreviewBrowserScriptCommunication;

internal sealed class LayoutEditorGetSetScriptCommunicator(LayoutDesignerMainForm owner)
{
    private readonly LayoutDesignerMainForm _owner = owner;

    public string DispatchScriptCall(string function, string key)
    {
        switch (function)
        {
            case "getUniqueZpLeEl":
                return handleGetUniqueZpLeEl();
            case "changeLayoutUI":
                handleChangeLayoutUI(key);
                return null;
            default:
                throw new UnhandledHostApiCallException(function);
        }
    }

    private void handleChangeLayoutUI(string key)
    {
        // Parsing runs on the calling thread, so malformed JSON throws back to the caller; only
        // the editor notification is posted to the UI thread.
        var json = JObject.Parse(key);

        FormHelper.InvokeOnUiThread(_owner, InvokeMode.Asynchronously, () => { _owner.Information.GuiInfo?.FullEditorTyped?.NotifyChangeLayoutUI(json); });
    }

    /// <summary>
    /// The lowercase property names become the JSON keys that the scripts read.
    /// </summary>
    private class Group
    {
        public string areaName { get; set; }
        public HashSet<string> zpLeEls { get; } = [];
    }

    private string handleGetUniqueZpLeEl()
    {
        // Gathers the preview elements of every configuration item. The list is null when there is
        // no working copy, and the result then serializes as an empty array.
        var list = _owner.Information.EditingContext?.WorkingCopyOfLayout?.Value?.Configuration.GetAllItems().SelectMany(i => i.PreviewElements ?? [])
            .ToList();

        // Sort them into different buckets represented by „areaName“, put the „zpLeEl“ elements each into the correct bucket to represent the hierarchy.
        // An element may belong to more than one bucket.
        var groups = new List<Group>();
        list?.ForEach(element =>
        {
            if (element.AreaNames != null && element.AreaNames.Any())
                element.AreaNames.ForEach(an =>
                {
                    // Area names match ignoring case, so "Header" and "header" share one group,
                    // named by the spelling seen first.
                    var group = groups.FirstOrDefault(g => g.areaName.EqualsNoCase(an));
                    if (group == null)
                    {
                        group = new Group {areaName = an};
                        groups.Add(group);
                    }

                    // The HashSet drops duplicates. For example, element A (area x, elements 1, 2)
                    // and element B (areas X and y, elements 2, 3) yield x {1, 2, 3} and y {2, 3}.
                    group.zpLeEls.UnionWith(element.ZpLeEls ?? []);
                });
            else
            {
                // Elements without area names share a single group whose areaName is null.
                var group = groups.FirstOrDefault(g => string.IsNullOrEmpty(g.areaName));
                if (group == null)
                {
                    group = new Group();
                    groups.Add(group);
                }

                group.zpLeEls.UnionWith(element.ZpLeEls ?? []);
            }
        });

        var result = JsonConvert.SerializeObject(groups);
        return result;
    }
}

[System.Serializable]
internal class UnhandledHostApiCallException : Exception
{
    private readonly string _key;

    public UnhandledHostApiCallException(string key)
    {
        _key = key;
    }

    public override string ToString()
    {
        return string.Format(Resources.SR_UnhandledHostApiCall, _key);
    }
}
