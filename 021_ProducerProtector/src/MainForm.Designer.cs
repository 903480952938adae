namespace ProducerProtector;

using System.ComponentModel;

partial class MainForm
{
    /// <summary>
    /// Required member.
    /// </summary>
    IContainer components;

    /// <summary>
    /// Label displaying progress message.
    /// </summary>
    Label label1;

    /// <summary>
    /// Panel.
    /// </summary>
    Panel panel1;

    /// <summary>
    /// Initializes the components of the form.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(MainForm));
        this.label1 = new();
        this.panel1 = new();
        this.panel1.SuspendLayout();
        this.SuspendLayout();
        //
        // label1
        //
        this.label1.Dock = DockStyle.Fill;
        this.label1.Location = new(16, 16);
        this.label1.Margin = new(0);
        this.label1.Name = "label1";
        this.label1.Size = new(278, 40);
        this.label1.TabIndex = 2;
        this.label1.Text = "Bitte warten Sie, während Ralvenor Producer gestartet wird…";
        //
        // panel1
        //
        this.panel1.BackColor = Color.Transparent;
        this.panel1.Controls.Add(this.label1);
        this.panel1.Dock = DockStyle.Fill;
        this.panel1.Location = new(0, 0);
        this.panel1.Name = "panel1";
        this.panel1.Padding = new(16);
        this.panel1.Size = new(310, 72);
        this.panel1.TabIndex = 4;
        //
        // MainForm
        //
        this.AutoScaleMode = AutoScaleMode.None;
        this.ClientSize = new(310, 72);
        this.Controls.Add(this.panel1);
        this.Font = new("Segoe UI", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.Icon = (Icon)resources.GetObject("$this.Icon")!;
        this.Margin = new(3, 4, 3, 4);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "MainForm";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Ralvenor Producer (abgesicherter Modus)";
        this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
        this.Load += new EventHandler(this.MainForm_Load);
        this.Shown += new EventHandler(this.MainForm_Shown);
        this.panel1.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
