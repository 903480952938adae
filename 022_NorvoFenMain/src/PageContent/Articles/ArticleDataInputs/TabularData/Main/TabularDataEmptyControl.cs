using System;
using System.Windows.Forms;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Main;

/// <summary>
/// Covers the table grid while the table has no columns yet; its link opens the table's configuration.
/// </summary>
public class TabularDataEmptyControl : UserControl
{
    private readonly LinkLabel _link;

    public TabularDataEmptyControl()
    {
        _link = new LinkLabel
        {
            Dock = DockStyle.Fill,
            TextAlign = System.Drawing.ContentAlignment.MiddleCenter,
            Text = "Die Tabelle hat noch keine Spalten. Spalten konfigurieren …",
        };
        _link.LinkClicked += (_, _) => LinkClicked?.Invoke(this, EventArgs.Empty);
        Controls.Add(_link);
    }

    /// <summary>The link to the configuration was clicked.</summary>
    public event EventHandler? LinkClicked;
}
