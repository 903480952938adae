using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Manina.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomImageList;

public partial class MyImageListViewControl
{
    private IContainer components;
    private ZetaImageListView imageListView;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public ImageListView ListView => imageListView;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        imageListView = new ZetaImageListView();
        SuspendLayout();
        // 
        // imageListView
        // 
        imageListView.BorderStyle = BorderStyle.None;
        imageListView.ColumnHeaderFont = new Font("Microsoft Sans Serif", 8.25F);
        imageListView.Dock = DockStyle.Fill;
        imageListView.GroupHeaderFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
        imageListView.Location = new Point(1, 1);
        imageListView.Name = "imageListView";
        imageListView.PersistentCacheSize = 100L;
        imageListView.Size = new Size(205, 233);
        imageListView.TabIndex = 0;
        // 
        // MyImageListControl
        // 
        Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        Appearance.Options.UseFont = true;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(imageListView);
        Name = "MyImageListControl";
        Padding = new Padding(1);
        Size = new Size(207, 235);
        ResumeLayout(false);
    }
}
