namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;

/// <summary>Evaluates a field's layout expression (the input form hands itself in).</summary>
public interface IFieldLayoutSimpleExpressionEvaluator
{
    object Evaluate(string expression);
}
