/*
 * Renders the editor for one tabular-data cell, picking the field component from the column's
 * resolved type and wiring two-way binding between that editor and the parent. The Column and Cell
 * setters raise their change callbacks only when the new value differs as JSON. The child editor
 * writes back through those setters, so an edit flows from the child to this component to the
 * parent. NeedUpdateUi requests from the child are relayed unchanged to the parent.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.DataEditing.Fields;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.DataEditing.Content {
    public sealed class TabularDataEditingFieldSwitcherComponent : RalvenorComponentBase {
        [Parameter]
        public TabularDataColumnModel? Column {
            get;
            set{
                // Comparing as JSON means a value that serializes the same as the current one is
                // neither stored nor raised again, such as the parent echoing back what was just
                // raised, so the binding does not loop.
                if (!NorvoFenJsonHelper.EqualsAsJson(field, value)) {
                    field = value;
                    // The returned task is not awaited, so the setter returns before the parent's
                    // handler finishes.
                    ColumnChanged.InvokeAsync(field);
                }
            }
        }

        [Parameter]
        public EventCallback<TabularDataColumnModel?> ColumnChanged {
            get;
            set;
        }

        [Parameter]
        public TabularDataCellModel? Cell {
            get;
            set{
                // Same JSON-equality guard as Column, so an unchanged cell raises no CellChanged.
                if (!NorvoFenJsonHelper.EqualsAsJson(field, value)) {
                    field = value;
                    CellChanged.InvokeAsync(field);
                }
            }
        }

        [Parameter]
        public EventCallback<TabularDataCellModel?> CellChanged {
            get;
            set;
        }

        [Parameter]
        public EventCallback<TabularDataEditingComponentNeedUpdateUiEventArgs> NeedUpdateUi {
            get;
            set;
        }

        [Parameter]
        public bool WantFocus {
            get;
            set;
        }

        [Parameter]
        public TabularDataEditingComponentModel? Model {
            get;
            set;
        }

        [Parameter]
        public TabularDataEditingComponentResult? Results {
            get;
            set;
        }

        [Inject]
        private MainFormContext Context {
            get;
            set;
        } = null!;

        /// <summary>
        /// Forwards the child's request to the parent's callback and awaits it; with no parent
        /// handler bound, the default EventCallback does nothing.
        /// </summary>
        private async Task OnNeedUpdateUi(TabularDataEditingComponentNeedUpdateUiEventArgs args) {
            await NeedUpdateUi.InvokeAsync(args);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            // The choice rests on what GetRealType returns for the column; any type outside the
            // five cases stops rendering with NotSupportedException.
            var columnType = Column.GetRealType();
            switch (columnType) {
                case TabularDataColumnType.Text:
                    RenderField<EditTabularDataTextComponent>(builder);
                    break;
                case TabularDataColumnType.Numeric:
                    RenderField<EditTabularDataNumericComponent>(builder);
                    break;
                case TabularDataColumnType.List:
                    RenderField<EditTabularDataListComponent>(builder);
                    break;
                case TabularDataColumnType.Date:
                    RenderField<EditTabularDataDateComponent>(builder);
                    break;
                case TabularDataColumnType.Wysiwyg:
                    RenderField<EditTabularDataWysiwygComponent>(builder);
                    break;
                default:
                    throw new NotSupportedException($"Unsupported column type: {columnType}");
            }
        }

        /// <summary>
        /// Every branch emits the same sequence numbers 0 to 6, so when the column type changes the
        /// diff sees a different component type at sequence 0 and creates a new editor instead of
        /// reusing the old one.
        /// </summary>
        private void RenderField<TComponent>(RenderTreeBuilder builder) where TComponent : IComponent {
            builder.OpenComponent<TComponent>(0);
            builder.AddComponentParameter(1, "WantFocus", WantFocus);
            builder.AddComponentParameter(2, "NeedUpdateUi",
                EventCallback.Factory.Create<TabularDataEditingComponentNeedUpdateUiEventArgs>(this, OnNeedUpdateUi));
            builder.AddComponentParameter(3, "Column", Column);
            builder.AddComponentParameter(4, "ColumnChanged",
                EventCallback.Factory.Create<TabularDataColumnModel?>(this, value => Column = value));
            builder.AddComponentParameter(5, "Cell", Cell);
            builder.AddComponentParameter(6, "CellChanged",
                EventCallback.Factory.Create<TabularDataCellModel?>(this, value => Cell = value));
            builder.CloseComponent();
        }
    }
}
