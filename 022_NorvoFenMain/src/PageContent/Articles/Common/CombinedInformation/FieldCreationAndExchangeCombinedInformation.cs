/*
 * Groups, for one field definition, the objects built from it for control creation, data exchange,
 * UI handling and layout, plus the creation result, so that later steps can reach them all through
 * one instance.
 */
using System.Diagnostics;
using NorvoFen.Main.PageContent.Articles.Common.Creation;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.Articles.Common.Layouting;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.Main.PageContent.Articles.Common.CombinedInformation;

[DebuggerDisplay("{DebuggerInfo}")]
public sealed class FieldCreationAndExchangeCombinedInformation {
  public WebStyleFieldDefinitionBase FieldDefinition { get; set; }

  public FieldCreationInformation         FieldCreationInformation  { get; init; }
  public ItemExchangeInformation          ItemExchangeInformation   { get; init; }
  public UIOptimizedFieldDefinition       UIOptimizedFieldDefinition { get; init; }
  public LayoutItem                       LayoutItem                { get; init; }
  /// <summary>
  /// This is settable after construction, unlike the init-only parts, so a result can be stored
  /// later.
  /// </summary>
  public SingleControlCreationResult      CreationResult            { get; set; }

  /// <summary>
  /// The null-conditional access keeps the debugger display from throwing while FieldDefinition is
  /// unset.
  /// </summary>
  private string DebuggerInfo => $"{FieldDefinition?.Name} ({FieldDefinition?.FieldType})";
}
