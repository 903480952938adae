/*
 * Maps a field definition's FieldType to the creation implementation that builds its control. A
 * new instance is created on every call and takes the definition through its constructor. Callers
 * get either a fresh FieldCreationImplBase subclass or an exception. No null is returned.
 * Supporting a new StyleFieldType needs a case here, or the default branch rejects it.
 */
using System;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

namespace NorvoFen.Main.PageContent.Articles.Common.Creation;

public static class FieldCreationImplFactory
{
    public static FieldCreationImplBase FactorizeImplementation(WebStyleFieldDefinitionBase fieldDefinition)
    {
        // A null definition is rejected up front, before the switch dereferences FieldType.
        if (fieldDefinition == null)
        {
            throw new ArgumentNullException(nameof(fieldDefinition));
        }

        // Every case either assigns result or throws, so the value is definitely assigned at the
        // return.
        FieldCreationImplBase result;
        // The mapping is one to one: each listed StyleFieldType value constructs exactly one
        // implementation class. Values that share a prefix still get separate classes, for example
        // the three padding types and the two CSS background image selects.
        switch(fieldDefinition.FieldType)
        {
            case StyleFieldType.TextBoxSingleLine:
                result = new FieldCreationImplTextBoxSingleLine(fieldDefinition);
                break;

            case StyleFieldType.TextBoxMultiline:
                result = new FieldCreationImplTextBoxMultiLine(fieldDefinition);
                break;

            case StyleFieldType.HtmlEditor:
                result = new FieldCreationImplHtmlWysiwygEditor(fieldDefinition);
                break;
                    
            case StyleFieldType.DateTime:
                result = new FieldCreationImplDateTime(fieldDefinition);
                break;
                    
            case StyleFieldType.DropDownList:
                result = new FieldCreationImplDropDownList(fieldDefinition);
                break;

            // SelectionList is served by the checked-list implementation, so the enum value and
            // the class name differ here.
            case StyleFieldType.SelectionList:
                result = new FieldCreationImplCheckedList(fieldDefinition);
                break;

            case StyleFieldType.ImageSelect:
                result = new FieldCreationImplImageSelect(fieldDefinition);
                break;
                    
            case StyleFieldType.UrlSelect:
                result = new FieldCreationImplUrlSelect(fieldDefinition);
                break;

            case StyleFieldType.Line:
                result = new FieldCreationImplLine(fieldDefinition);
                break;

            case StyleFieldType.WebArticleOverview:
                result = new FieldCreationImplWebArticleOverview(fieldDefinition);
                break;

            case StyleFieldType.SingleLineUpDown:
                result = new FieldCreationImplSingleLineUpDown(fieldDefinition);
                break;

            case StyleFieldType.ImageCategorySelect:
                result = new FieldCreationImplImageCategorySelect(fieldDefinition);
                break;

            case StyleFieldType.CheckBox:
                result = new FieldCreationImplCheckBox(fieldDefinition);
                break;

            case StyleFieldType.LinkLabel:
                result = new FieldCreationImplLinkLabel(fieldDefinition);
                break;

            case StyleFieldType.TokenEdit:
                result = new FieldCreationImplTokenEdit(fieldDefinition);
                break;

            case StyleFieldType.Label:
                result = new FieldCreationImplLabel(fieldDefinition);
                break;

            case StyleFieldType.InfoIcon:
                result = new FieldCreationImplInfoIcon(fieldDefinition);
                break;

            case StyleFieldType.WebBrowser:
                result = new FieldCreationImplWebBrowser(fieldDefinition);
                break;

            case StyleFieldType.HtmlSourceCodeEditor:
                result = new FieldCreationImplHtmlSourceCodeEditor(fieldDefinition);
                break;

            case StyleFieldType.ColorSelect:
                result = new FieldCreationImplColorSelect(fieldDefinition);
                break;

            case StyleFieldType.FileSelect:
                result = new FieldCreationImplFileSelect(fieldDefinition);
                break;

            case StyleFieldType.HtmlAnnotation:
                result = new FieldCreationImplHtmlAnnotation(fieldDefinition);
                break;


            case StyleFieldType.ItemTemplateSelect:
                result = new FieldCreationImplItemTemplateSelect(fieldDefinition);
                break;

            case StyleFieldType.ArticleSelect:
                result = new FieldCreationImplArticleSelect(fieldDefinition);
                break;

            case StyleFieldType.SoapCall:
                result = new FieldCreationImplSoapCall(fieldDefinition);
                break;

            case StyleFieldType.StyleGroup:
                result = new FieldCreationImplStyleGroup(fieldDefinition);
                break;

            case StyleFieldType.ImageSelectExtended:
                result = new FieldCreationImplImageSelectExtended(fieldDefinition);
                break;

            // The names also differ for SingleHeadlineEdit, ColumnWidthEdit, FontFamilyEdit and
            // FontSizeEdit, which drop the Edit suffix in their class names.
            case StyleFieldType.SingleHeadlineEdit:
                result = new FieldCreationImplSingleHeadline(fieldDefinition);
                break;

            case StyleFieldType.ColumnWidthEdit:
                result = new FieldCreationImplColumnWidths(fieldDefinition);
                break;

            case StyleFieldType.TabularData:
                result = new FieldCreationImplTabularData(fieldDefinition);
                break;

            case StyleFieldType.FontFamilyEdit:
                result = new FieldCreationImplFontFamily(fieldDefinition);
                break;

            case StyleFieldType.FontSizeEdit:
                result = new FieldCreationImplFontSize(fieldDefinition);
                break;

            case StyleFieldType.CssBackgroundImageSelect:
                result = new FieldCreationImplCssBackgroundImageSelect(fieldDefinition);
                break;

            case StyleFieldType.PictureBox:
                result = new FieldCreationImplPictureBox(fieldDefinition);
                break;

            case StyleFieldType.CssBackgroundImageSelectSimple:
                result = new FieldCreationImplCssBackgroundImageSelectSimple(fieldDefinition);
                break;


            case StyleFieldType.CssGradientSelect:
                result = new FieldCreationImplCssGradientSelect(fieldDefinition);
                break;

            case StyleFieldType.Padding4:
                result = new FieldCreationImplPadding4(fieldDefinition);
                break;

            case StyleFieldType.Padding2tb:
                result = new FieldCreationImplPadding2Tb(fieldDefinition);
                break;

            case StyleFieldType.Padding2lr:
                result = new FieldCreationImplPadding2Lr(fieldDefinition);
                break;

            case StyleFieldType.FlexboxAlign:
                result = new FieldCreationImplFlexboxAlign(fieldDefinition);
                break;
            
            // FieldCreationController casts the control created for this type to
            // MyNormalTablePanel and creates the definition's children inside it. The
            // implementation constructed here therefore has to produce that panel type.
            case StyleFieldType.TablePanel:
                result = new FieldCreationImplTablePanel(fieldDefinition);
                break;

            case StyleFieldType.MultiplePageSelection:
                result = new FieldCreationImplMultiplePageSelection(fieldDefinition);
                break;

            // Any FieldType without a case, including newly added enum members, ends here. The
            // ArgumentOutOfRangeException carries the parameter name "FieldType", the offending
            // value and an empty message.
            default:
                throw new ArgumentOutOfRangeException(nameof(fieldDefinition.FieldType), fieldDefinition.FieldType, string.Empty);
        }

        return result;
    }
}
