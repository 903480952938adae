/*
 * Maps a field definition to the data-exchange implementation for its kind of field, chosen only
 * by the definition's FieldType. Each branch builds a new instance and passes the same definition
 * to its constructor, so no instance is shared between fields. Fourteen field types share one
 * generic get/set implementation, each other listed type has its own class, and any unlisted type
 * throws at once.
 */
using NorvoFen.Main.PageContent.Articles.Common.DataExchange.Impls;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange
{
    public static class DataExchangeImplFactory
    {
        /// <summary>
        /// Precondition: fieldDefinition must not be null, because FieldType is read before any
        /// branch runs; a null argument throws NullReferenceException rather than an argument
        /// exception. Every call returns a new object, so calling twice for the same definition
        /// gives two independent instances.
        /// </summary>
        public static DataExchangeImplBase FactorizeImplementation(WebStyleFieldDefinitionBase fieldDefinition)
        {
            // The switch looks only at the enum value, not at the definition's runtime class, so
            // definitions of different classes with the same FieldType get the same
            // implementation.
            switch (fieldDefinition.FieldType)
            {
                // These fourteen cases fall through to one shared branch. Adding a new simple
                // field type to this list routes it to the generic implementation without a
                // dedicated class; leaving a new type out sends it to the default branch.
                case StyleFieldType.MainHeadline:
                case StyleFieldType.Headline:
                case StyleFieldType.Font:
                case StyleFieldType.Checkbox:
                case StyleFieldType.Combobox:
                case StyleFieldType.Textbox:
                case StyleFieldType.ContactField:
                case StyleFieldType.Slider:
                case StyleFieldType.Summary:
                case StyleFieldType.VerticalSpace:
                case StyleFieldType.IBAN:
                case StyleFieldType.BIC:
                case StyleFieldType.MetaInfo:
                case StyleFieldType.UrlValidator:
                    return new DataExchangeImplGenericGetSetValue(fieldDefinition);
                case StyleFieldType.ColorSelect:
                    return new DataExchangeImplColorSelect(fieldDefinition);
                case StyleFieldType.HtmlSourceCodeEditor:
                    return new DataExchangeImplHtmlSourceCodeEditor(fieldDefinition);
                case StyleFieldType.HtmlWysiwygEditor:
                    return new DataExchangeImplHtmlWysiwygEditor(fieldDefinition);
                case StyleFieldType.Datetime:
                    return new DataExchangeImplDateTime(fieldDefinition);
                case StyleFieldType.CheckList:
                    return new DataExchangeImplCheckedList(fieldDefinition);
                case StyleFieldType.ImageSelect:
                    return new DataExchangeImplImageSelect(fieldDefinition);
                case StyleFieldType.ImageSelectExtendedWithAutoAlt:
                    return new DataExchangeImplImageSelectExtended(fieldDefinition);
                case StyleFieldType.UrlSelect:
                    return new DataExchangeImplUrlSelect(fieldDefinition);
                case StyleFieldType.WebArticleOverview:
                    return new DataExchangeImplWebArticleOverview(fieldDefinition);
                case StyleFieldType.WebBrowser:
                    return new DataExchangeImplWebBrowser(fieldDefinition);
                case StyleFieldType.TokenSelectEx:
                    return new DataExchangeImplTokenEdit(fieldDefinition);
                case StyleFieldType.FileSelect:
                    return new DataExchangeImplFileSelect(fieldDefinition);
                case StyleFieldType.HtmlAnnotationWebField:
                    return new DataExchangeImplHtmlAnnotation(fieldDefinition);
                case StyleFieldType.ItemTemplateSelect:
                    return new DataExchangeImplItemTemplateSelect(fieldDefinition);
                case StyleFieldType.GroupControl:
                    return new DataExchangeImplStyleGroup(fieldDefinition);
                case StyleFieldType.TablePanel:
                    return new DataExchangeImplTablePanel(fieldDefinition);
                case StyleFieldType.SingleHeadline:
                    return new DataExchangeImplSingleHeadline(fieldDefinition);
                case StyleFieldType.ColumnWidths:
                    return new DataExchangeImplColumnWidths(fieldDefinition);
                case StyleFieldType.TabularData:
                    return new DataExchangeImplTabularData(fieldDefinition);
                case StyleFieldType.FontFamily:
                    return new DataExchangeImplFontFamily(fieldDefinition);
                case StyleFieldType.FontSize:
                    return new DataExchangeImplFontSize(fieldDefinition);
                // The full and the simple CSS background image selectors are separate enum values
                // with separate implementations; they do not share a branch.
                case StyleFieldType.CssBackgroundImageSelect:
                    return new DataExchangeImplCssBackgroundImageSelect(fieldDefinition);
                case StyleFieldType.CssBackgroundImageSelectSimple:
                    return new DataExchangeImplCssBackgroundImageSelectSimple(fieldDefinition);
                case StyleFieldType.CssGradientSelect:
                    return new DataExchangeImplCssGradientSelect(fieldDefinition);
                case StyleFieldType.Padding4:
                    return new DataExchangeImplPadding4(fieldDefinition);
                case StyleFieldType.Padding2LR:
                    return new DataExchangeImplPadding2Lr(fieldDefinition);
                case StyleFieldType.Padding2TB:
                    return new DataExchangeImplPadding2Tb(fieldDefinition);
                case StyleFieldType.FlexboxAlign:
                    return new DataExchangeImplFlexboxAlign(fieldDefinition);
                case StyleFieldType.MultiplePageSelection:
                    return new DataExchangeImplMultiplePageSelection(fieldDefinition);
                // Any FieldType not listed above ends here, including a newly added enum member.
                // nameof on the property expression yields just "FieldType" as the parameter name,
                // and the offending value is passed as the actual value so that it appears in the
                // exception message.
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(fieldDefinition.FieldType), fieldDefinition.FieldType, null);
            }
        }
    }
}
