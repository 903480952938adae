// Stand-in for the tree list's conditional formatting namespace of DevExpress WinForms (DevExpress.XtraTreeList.StyleFormatConditions): a condition that gives the cells of a column an appearance when their value matches.
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
    public enum FormatConditionEnum { None, Equal, NotEqual, Greater, Less, Expression }

    /// <summary>Applies Appearance to the cells of Column whose value equals Value1 (Condition Equal) or differs from it (NotEqual).</summary>
    public class StyleFormatCondition
    {
        public AppearanceObject Appearance { get; } = new();
        public TreeListColumn Column { get; set; }
        public FormatConditionEnum Condition { get; set; }
        public object Value1 { get; set; }
        public bool ApplyToRow { get; set; }

        public bool IsFit(object value) => Condition switch
        {
            FormatConditionEnum.Equal => Equals(value, Value1),
            FormatConditionEnum.NotEqual => !Equals(value, Value1),
            _ => false
        };
    }
}
