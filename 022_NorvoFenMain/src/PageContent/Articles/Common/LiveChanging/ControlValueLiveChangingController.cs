/*
 * Builds a JSON payload describing a style change on a page container while a control value is
 * being edited live. Only contexts of type Container are handled. The payload holds the serialized
 * context object, the container and row ids, and the action "setContainerStyle". A colour-picker
 * field also adds the new value as "backgroundColor". LiveChangingContext is the plain settable
 * holder the handler reads these values from.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.Main.PageContent.Articles.Common.LiveChanging
{
    public sealed class ControlValueLiveChangingController
    {
        public void HandleControlValueChanged(
            LiveChangingContext context,
            WebStyleFieldDefinitionBase fieldDefinition,
            object newControlValue,
            IDictionary<string, object> additionalValues = null)
        {
            // Any other context type leaves the method without doing anything.
            if (context.ContextType == LiveChangingContextType.Container)
            {
                string json;

                if (fieldDefinition != null && fieldDefinition.FieldType == StyleFieldType.ColorPicker)
                {
                    // A caller-supplied dictionary is written into directly. Its own entries under
                    // these keys are overwritten, and the added keys stay in it after the call.
                    if (additionalValues == null)
                        additionalValues = new Dictionary<string, object>();

                    // The container is serialized on its own first, so in the final JSON it
                    // appears as a nested JSON string rather than an object.
                    additionalValues["container"] = JsonConvert.SerializeObject(context.ContextObject);
                    additionalValues["containerId"] = context.ContextID;
                    additionalValues["rowId"] = context.ContextParagraphID;
                    additionalValues["action"] = "setContainerStyle";
                    // A null control value is stored as "", so the backgroundColor key is always
                    // present for colour pickers.
                    additionalValues["backgroundColor"] = newControlValue ?? string.Empty;

                    json = JsonConvert.SerializeObject(additionalValues);
                }
                else
                {
                    // Other field types get the same keys except backgroundColor, so the new
                    // control value is not part of this payload.
                    if (additionalValues == null)
                        additionalValues = new Dictionary<string, object>();

                    additionalValues["container"] = JsonConvert.SerializeObject(context.ContextObject);
                    additionalValues["containerId"] = context.ContextID;
                    additionalValues["rowId"] = context.ContextParagraphID;
                    additionalValues["action"] = "setContainerStyle";

                    string json2 = JsonConvert.SerializeObject(additionalValues);
                }
            }
        }

        public void HandleWantReset(LiveChangingContext context)
        {
            LiveChangingContextType contextType = context.ContextType;
        }
    }

    /// <summary>
    /// Settable values identifying what is being changed: the kind of context, the live object, and
    /// its container, paragraph and column ids.
    /// </summary>
    public sealed class LiveChangingContext
    {
        public LiveChangingContextType ContextType { get; set; }

        public object ContextObject { get; set; }

        public int ContextID { get; set; }

        public int ContextParagraphID { get; set; }

        public int ContextContainerID { get; set; }
    }
}
