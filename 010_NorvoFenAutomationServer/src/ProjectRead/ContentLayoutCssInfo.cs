using System;
using System.Data.Common;
using System.Text.Json.Serialization;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Show the contents of a content layout CSS.
/// </summary>
/// <param name="ElementType">(Required) Type of content element: 'Paragraph' or 'Container'. Example: 'Paragraph', 'Container'.</param>
/// <param name="Id">(Required) Primary key of the CSS element record. Example: '1'.</param>
/// <param name="PageId">(Required) Page the CSS belongs to. Example: '1'.</param>
/// <param name="ContainerId">(Required, nullable) Container the CSS belongs to. Example: '12'.</param>
/// <param name="ParagraphId">(Required, nullable) Paragraph the CSS belongs to. Example: '42'.</param>
/// <param name="ParagraphColumnId">(Required, nullable) Paragraph column the CSS belongs to. Example: '7'.</param>
/// <param name="AreaName">(Required) Area name within the page/container/column. Example: 'Hero'.</param>
/// <param name="OrderPosition">(Required) Order position within the area. Example: '0', '1', '2'.</param>
/// <param name="CssClass">(Required) CSS class applied to the element. Example: 'hero-section', 'container-row'.</param>
/// <param name="InlineCss">(Required) Inline CSS applied to the element. Example: 'background-color: red;'.</param>
public sealed record ContentLayoutCssInfo(
    [property: JsonPropertyName("element_type")] string ElementType,
    [property: JsonPropertyName("id")] int Id,
    [property: JsonPropertyName("page_id")] int PageId,
    [property: JsonPropertyName("container_id")] int? ContainerId,
    [property: JsonPropertyName("paragraph_id")] int? ParagraphId,
    [property: JsonPropertyName("paragraph_column_id")] int? ParagraphColumnId,
    [property: JsonPropertyName("area_name")] string AreaName,
    [property: JsonPropertyName("order_position")] int OrderPosition,
    [property: JsonPropertyName("css_class")] string CssClass,
    [property: JsonPropertyName("inline_css")] string InlineCss);
