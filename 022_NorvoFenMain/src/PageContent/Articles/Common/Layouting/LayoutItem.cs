/*
 * Adapts one field to the layout information the layout engine asks for. It combines the field's
 * style definition, the UI-side definition that computes sizes, and the creation information that
 * holds the created control. The interface members are implemented explicitly, so they are
 * reachable only through IItemLayoutInformation, and each property falls back to 0, false or null
 * when the object it reads is null.
 */
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.Main.PageContent.Articles.Common.Creation;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.Articles.Common.Layouting
{
    [DebuggerDisplay("{UIFieldDefinition.DebuggerInfo}")]
    public class LayoutItem : IItemLayoutInformation
    {
        private readonly WebStyleFieldDefinitionBase                   _fieldDefinition;
        private readonly FieldCreationInformation                      _creationInformation;
        public           UIOptimizedFieldDefinition                    UIFieldDefinition { get; }

        public LayoutItem(WebStyleFieldDefinitionBase fieldDefinition, UIOptimizedFieldDefinition uiFieldDefinition, FieldCreationInformation creationInformation)
        {
            _fieldDefinition = fieldDefinition;
            _creationInformation = creationInformation;
            UIFieldDefinition = uiFieldDefinition;
        }

        /// <summary>
        /// The size comes from UIOptimizedFieldDefinitionController, which turns the definition's
        /// width and height into pixels against the parent's client size.
        /// </summary>
        Size IItemLayoutInformation.GetControlSizeInPixel(Control owningControl, Size parentClientSize)
        {
            return UIOptimizedFieldDefinitionController.GetControlSizeInPixel(owningControl, UIFieldDefinition, _creationInformation, parentClientSize);
        }

        int IItemLayoutInformation.YPaddingAddTop => UIFieldDefinition?.YPaddingAddTop ?? 0;
        bool IItemLayoutInformation.UseLabelSpaceForControl =>_fieldDefinition?.OccupyLabelSpace??false;
        /// <summary>
        /// The label aligns to the top when the field spans more than one line (Height 2 does,
        /// Height 1 does not) or when creation forces it. A null definition makes the lifted
        /// comparison false.
        /// </summary>
        bool IItemLayoutInformation.AlignLabelTop=>_fieldDefinition?.Height>1 || _creationInformation?.ForceAlignLabelTop == true;
        int IItemLayoutInformation.LabelAdditionalAlignTopYOffset=>_creationInformation?.LabelAdditionalAlignTopYOffset??0;
        int IItemLayoutInformation.InfoTextAdditionalAlignTopYOffset => _creationInformation?.InfoTextAdditionalAlignTopYOffset ?? 0;
        Control IItemLayoutInformation.Control => _creationInformation?.Control;

    }
}
