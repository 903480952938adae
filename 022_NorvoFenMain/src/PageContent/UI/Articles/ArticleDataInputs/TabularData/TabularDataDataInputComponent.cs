/*
 * A Blazor input component that shows a TabularDataComponent for one field and maps its
 * configuration and row data to and from that field's core values dictionary through
 * TabularDataController. The Configuration and Data getters rebuild their models from the
 * dictionary on every read. Their setters write back only when the incoming value differs as JSON
 * from what the getter currently returns, and then raise the matching changed callback.
 * OnParametersSet seeds default columns into the dictionary when the column structure editor is
 * hidden and no columns are stored yet.
 */
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Main;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData
{
    public sealed class TabularDataDataInputComponent : DataInputComponentBase
    {
        /// <summary>
        /// The field definition is null when Info or its FieldDefinition is null. The explicit cast
        /// throws if the definition is of another type.
        /// </summary>
        private WebStyleFieldDefinitionTabularData? RealFieldDefinition => (WebStyleFieldDefinitionTabularData?)Info?.FieldDefinition;
        [Inject] private MainFormContext Context { get; set; } = null!;

        /// <summary>
        /// Configuration is shown unless a definition exists and all three of its editor flags are
        /// false, so a missing definition still shows it.
        /// </summary>
        private bool ShowConfiguration =>
            !(RealFieldDefinition != null &&
              !RealFieldDefinition.ColumnStructureEditorVisible &&
              !RealFieldDefinition.TableStylesEditorVisible &&
              !RealFieldDefinition.TableHtmlAttributesEditorVisible);

        [Parameter]
        public TabularDataModel? Configuration
        {
            get
            {
                // A null dictionary is replaced by an empty one so the controller reads still run.
                StringObjectDictionary coreValues = GetCoreValuesDictionary() ?? [ ];
                string fieldName = GetFieldDefinitionName();

                TabularDataModel result = TabularDataController.GetTabularData(coreValues, fieldName);
                // Columns are stored apart from the rest of the model and attached here, with null
                // turned into an empty array.
                result.Columns = TabularDataController.GetTabularDataColumns(coreValues, fieldName) ?? [ ];

                return result;
            }
            set
            {
                // Comparing as JSON with a freshly rebuilt model means that binding the same
                // content again neither rewrites the dictionary nor raises ConfigurationChanged.
                if (!NorvoFenJsonHelper.EqualsAsJson(value, Configuration))
                {
                    StringObjectDictionary coreValues = GetCoreValuesDictionary() ?? [ ];
                    string fieldName = GetFieldDefinitionName();

                    // A null value stores an empty model and an empty column list.
                    TabularDataController.PutTabularData(coreValues, fieldName, value ?? new TabularDataModel());
                    TabularDataController.PutTabularDataColumns(coreValues, fieldName, value?.Columns ?? [ ]);

                    // The callback is not awaited, so the setter returns before handlers finish.
                    ConfigurationChanged.InvokeAsync(value);
                }
            }
        }
        [Parameter] public EventCallback<TabularDataModel?> ConfigurationChanged { get; set; }

        protected override void OnParametersSet()
        {
            base.OnParametersSet();
            ensureDefaultsForHiddenColumnEditor();
        }

        /// <summary>
        /// Returns at the first guard that fails: no definition or the column editor is visible, no
        /// dictionary, columns already stored, or defaults without columns. Only then are the
        /// default model and its columns both written. For example, with the editor hidden, zero
        /// stored columns and defaults with 3 columns, all 3 are stored; the next call finds 3
        /// columns and returns early.
        /// </summary>
        private void ensureDefaultsForHiddenColumnEditor()
        {
            WebStyleFieldDefinitionTabularData? fieldDefinition = RealFieldDefinition;

            if (fieldDefinition == null || fieldDefinition.ColumnStructureEditorVisible)
            {
                return;
            }

            StringObjectDictionary? coreValues = GetCoreValuesDictionary();

            if (coreValues == null)
            {
                return;
            }

            string fieldName = GetFieldDefinitionName();
            TabularDataColumnModel[] columns = TabularDataController.GetTabularDataColumns(coreValues, fieldName);

            if (columns.Length != 0)
            {
                return;
            }

            TabularDataModel defaults = TabularDataController.GetTabularDataDefaults(fieldDefinition.Defaults);

            if (defaults.Columns == null || defaults.Columns.Length <= 0)
            {
                return;
            }

            TabularDataController.PutTabularData(coreValues, fieldName, defaults);
            TabularDataController.PutTabularDataColumns(coreValues, fieldName, defaults.Columns);
        }

        /// <summary>
        /// Rebuilt on every read. A null definition passes null defaults to the controller.
        /// </summary>
        private TabularDataModel Defaults =>
            TabularDataController.GetTabularDataDefaults(
                RealFieldDefinition?.Defaults
            );

        [Parameter]
        public TabularDataCompositeData Data
        {
            get
            {
                StringObjectDictionary coreValues = GetCoreValuesDictionary() ?? [ ];
                string fieldName = GetFieldDefinitionName();

                // Cells are looked up by each stored row's Index, not by its position in the
                // array.
                TabularDataRowModel[] rows = TabularDataController.GetTabularDataRows(coreValues, fieldName);

                TabularDataCompositeData data =
                    new TabularDataCompositeData
                    {
                        Rows = rows.Select(row => TabularDataController.GetTabularDataCells(coreValues, fieldName, row.Index)).ToList()
                    };

                return data;
            }
            set
            {
                if (!NorvoFenJsonHelper.EqualsAsJson(value, Data))
                {
                    StringObjectDictionary coreValues = GetCoreValuesDictionary() ?? [];
                    string fieldName = GetFieldDefinitionName();

                    List<TabularDataRowModel> rowModels = [ ];

                    // Rows are renumbered 0..n-1 whatever indexes they had before; for 3 rows, row
                    // models 0, 1 and 2 are stored and each row's cells go under the same index.
                    // With a null value, the lifted comparison against null is false, so an empty
                    // row list is stored and no cells are written.
                    for (int i1 = 0; i1 < value?.Rows.Count; i1++)
                    {
                        rowModels.Add(new TabularDataRowModel { Index = i1 });
                    }

                    TabularDataController.PutTabularDataRows(coreValues, fieldName, rowModels);

                    for (int i1 = 0; i1 < value?.Rows.Count; i1++)
                    {
                        TabularDataController.PutTabularDataCells(coreValues, fieldName, value.Rows[i1], i1);
                    }

                    DataChanged.InvokeAsync(value);
                }
            }
        }
        [Parameter] public EventCallback<TabularDataCompositeData> DataChanged { get; set; }

        /// <summary>
        /// The changed callbacks passed to TabularDataComponent assign back through the
        /// Configuration and Data setters, which is how edits reach the dictionary.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<TabularDataComponent>(0);
            __builder.AddComponentParameter(1, "ShowConfiguration", ShowConfiguration);
            // Defaults is recomputed from the field definition on each render.
            __builder.AddComponentParameter(2, "Defaults", (NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData.TabularDataModel)Defaults);
            __builder.AddComponentParameter(3, "Configuration", Configuration);
            __builder.AddComponentParameter(4, "ConfigurationChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData.TabularDataModel>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Configuration = __value, Configuration)));
            __builder.AddComponentParameter(5, "Data", Data);
            __builder.AddComponentParameter(6, "DataChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Main.TabularDataCompositeData>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Data = __value, Data)));
            __builder.CloseComponent();
        }
    }
}
