// Stand-in for Z.Expressions.EvalContext of the paid expression evaluator (written from its callers):
// an evaluation context with global variables, in which a C# expression is executed. The work is
// handed on to DynamicExpresso's interpreter.
using DynamicExpresso;

namespace Z.Expressions;

public class EvalContext
{
    private readonly Interpreter _interpreter = new();

    /// <summary>
    /// Makes the value known to the expressions of this context under the name.
    /// </summary>
    public void RegisterGlobalVariable(string name, object value, bool autoAddMember)
    {
        _interpreter.SetVariable(name, value);
    }

    /// <summary>
    /// Executes the expression and returns its result.
    /// </summary>
    public object Execute(string code)
    {
        return _interpreter.Eval(code);
    }
}
