/*
 * Extension methods that fill a combo box with every TabularDataColumnType value and read or set
 * the chosen one. Each item pairs the enum's description text with its value, and selection is
 * matched on that value.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using MoreLinq;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing.Elements;

public static class TabularDataElementHelper
{
    public static ComboBoxEdit FillElementTypes(this ComboBoxEdit comboBox)
    {
        // Clearing first keeps repeated calls from adding duplicates.
        comboBox.Properties.Items.Clear();
        Enum.GetValues(typeof(TabularDataColumnType))
            .Cast<TabularDataColumnType>()
            .ForEach(v =>
                     {
                         comboBox.Properties.Items.Add(new MyTuple<string, TabularDataColumnType>(v.GetEnumDescription(true), v));
                     });

        return comboBox;
    }

    public static ComboBoxEdit SelectType(this ComboBoxEdit comboBox, TabularDataColumnType type)
    {
        foreach (object? entry in comboBox.Properties.Items)
        {
            // Items are expected to be the pairs added by FillElementTypes; the first whose value
            // equals type is selected, and if none matches, the selection is left as it was.
            System.Tuple<string, TabularDataColumnType> item = (System.Tuple<string, TabularDataColumnType>)entry!;

            if (item.Item2 != type)
                continue;

            comboBox.SelectedItem = entry;
            break;
        }

        return comboBox;
    }

    public static TabularDataColumnType? GetSelectedType(this ComboBoxEdit comboBox)
    {
        // Yields null when nothing is selected.
        System.Tuple<string, TabularDataColumnType>? v = (System.Tuple<string, TabularDataColumnType>?)comboBox!.SelectedItem;
        var type = v?.Item2;

        return type;
    }
}
