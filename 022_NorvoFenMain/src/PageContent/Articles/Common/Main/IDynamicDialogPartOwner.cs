/*
 * Owner context for a dynamic dialog part: its form and control, the drop-down button, focus wish,
 * project, the page and article being edited, configuration, live storage, height settings, and a
 * callback for field value changes. WidestLabelWidth is the only settable property.
 */
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.PageContent.Articles.Common.Main;

public interface IDynamicDialogPartOwner
{
    IDynamicDialogPartOwnerForm OwningForm { get; }
    /// <summary>
    /// This is a separate member from OwningForm.OwnerControl, and the two may return different
    /// controls.
    /// </summary>
    Control OwningControl { get; }
    MyDropDownButton DropDownButton { get; }
    /// <summary>
    /// IPseudoLayoutEngineHost has the same read-write WidestLabelWidth and NoLabels members, so a
    /// single object can implement both.
    /// </summary>
    int WidestLabelWidth { get; set; }
    bool WantSetFocus { get; }

    WebProject WebProject { get; }
    WebPage Page { get; }
    WebArticle ArticleToEdit { get; }

    bool NoLabels { get; }

    DynamicDialogPartConfigurationInformation AdditionalConfigurationInformation { get; }

    /// <summary>
    /// An integer delta, paired with the AllowChangeHeightOfHostControl flag below.
    /// </summary>
    int AdditionalHeightDeltaAdd { get; }

    ISimpleLiveNameValueStorage LiveStorage { get; }
    bool AllowChangeHeightOfHostControl { get; }

    /// <summary>
    /// live marks a value still being edited rather than committed. Callers that have no new value at hand give none (null).
    /// </summary>
    void NotifyControlValueChanged(WebStyleFieldDefinitionBase fieldDefinition, object control, object newControlValue = null, bool live = false);
}
