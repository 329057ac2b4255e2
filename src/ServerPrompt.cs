/*
 * A modal dialog that asks for a URL and a launcher name; callers may preset launcherName before
 * showing it and read both public fields afterwards. Execute copies the text boxes into the fields
 * with OK, Cancel nulls them, and Options opens a separate dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WebLauncher;

public class ServerPrompt : Form
{
    public string? url = null;
    public string? launcherName = null;
    private IContainer components;
    private TextBox txtUrl;
    private TextBox txtLauncher;
    private Label label2;
    private Label label3;
    private Button btnExecute;
    private Button btnCancel;
    private Button btnOptions;

    public ServerPrompt()
    {
        InitializeComponent();
        // Must follow InitializeComponent, replacing the designer's button and title texts with
        // resource strings.
        LocalizeControls();
    }

    private void LocalizeControls()
    {
        // Localize form title and control texts
        Text = Launcher.ResourceManager.GetString("ServerSelection")!;
        btnOptions.Text = Launcher.ResourceManager.GetString("Options")!;
        btnExecute.Text = Launcher.ResourceManager.GetString("Execute")!;
        btnCancel.Text = Launcher.ResourceManager.GetString("Cancel")!;
    }

    private void BtnCancel_Click(object sender, EventArgs e)
    {
        // Clearing launcherName too means a caller-preset value never survives a cancel.
        url = null;
        launcherName = null;
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void BtnExecute_Click(object sender, EventArgs e)
    {
        url = txtUrl.Text;
        launcherName = txtLauncher.Text;
        DialogResult = DialogResult.OK;
        Close();
    }

    private void ServerSelectForm_Load(object sender, EventArgs e)
    {
        // Load fires when the form is shown, so a launcherName set after construction still fills
        // the box.
        if (string.IsNullOrWhiteSpace(launcherName))
        {
            txtLauncher.Text = "launcher";
        }
        else
        {
            txtLauncher.Text = launcherName;
        }
    }

    private void BtnOptions_Click(object sender, EventArgs e)
    {
        // Disposed as soon as the options dialog closes.
        using var optionsForm = new OptionsForm();
        optionsForm.ShowDialog();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerPrompt));
            txtUrl = new TextBox();
            txtLauncher = new TextBox();
            label2 = new Label();
            label3 = new Label();
            btnExecute = new Button();
            btnCancel = new Button();
            btnOptions = new Button();
            SuspendLayout();
            // 
            // txtUrl
            // 
            txtUrl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtUrl.Location = new Point(70, 12);
            txtUrl.Name = "txtUrl";
            txtUrl.Size = new Size(308, 20);
            txtUrl.TabIndex = 2;
            // 
            // txtLauncher
            // 
            txtLauncher.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            txtLauncher.Location = new Point(70, 38);
            txtLauncher.Name = "txtLauncher";
            txtLauncher.Size = new Size(308, 20);
            txtLauncher.TabIndex = 3;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(12, 15);
            label2.Name = "label2";
            label2.Size = new Size(32, 13);
            label2.TabIndex = 5;
            label2.Text = "URL:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(12, 41);
            label3.Name = "label3";
            label3.Size = new Size(55, 13);
            label3.TabIndex = 6;
            label3.Text = "Launcher:";
            // 
            // btnExecute
            // 
            btnExecute.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnExecute.DialogResult = DialogResult.OK;
            btnExecute.Location = new Point(224, 65);
            btnExecute.Name = "btnExecute";
            btnExecute.Size = new Size(74, 25);
            btnExecute.TabIndex = 8;
            btnExecute.Text = "Ausführen";
            btnExecute.UseVisualStyleBackColor = true;
            btnExecute.Click += BtnExecute_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(304, 65);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(74, 25);
            btnCancel.TabIndex = 9;
            btnCancel.Text = "Abbrechen";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += BtnCancel_Click;
            // 
            // btnOptions
            // 
            btnOptions.Location = new Point(12, 67);
            btnOptions.Name = "btnOptions";
            btnOptions.Size = new Size(75, 23);
            btnOptions.TabIndex = 11;
            btnOptions.Text = "Optionen";
            btnOptions.UseVisualStyleBackColor = true;
            btnOptions.Click += BtnOptions_Click;
            // 
            // ServerPrompt
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(390, 102);
            Controls.Add(btnOptions);
            Controls.Add(btnCancel);
            Controls.Add(btnExecute);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(txtLauncher);
            Controls.Add(txtUrl);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MaximumSize = new Size(1000, 307);
            MinimumSize = new Size(193, 141);
            Name = "ServerPrompt";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Serverauswahl";
            Load += ServerSelectForm_Load;
            ResumeLayout(false);
            PerformLayout();
    }
}
