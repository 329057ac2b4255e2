/*
 * Shows the saved servers in a list and leaves the user's pick in selection once the window
 * closes. Execute, Enter or a double-click take the selected entry, while Cancel or Escape set it
 * to null. Instance refers to this window from Load until FormClosed, and the Options button opens
 * the options dialog modally on top of it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WebLauncher;

public class ServerSelectForm : Form
{
    /// <summary>
    /// The open window, so that a server deleted in the Options dialog leaves its list; null when
    /// none is open.
    /// </summary>
    public static ServerSelectForm? Instance { get; private set; }

    public ServerDescriptor? selection = null;
    private IContainer components;
    private ListBox lbServers;
    private Button btnExecute;
    private Button btnCancel;
    private Button btnOptions;

    public ServerSelectForm()
    {
        InitializeComponent();
        // Runs after InitializeComponent, so its strings in the current language replace the
        // German captions set there.
        LocalizeControls();
        RefreshComponents();
    }

    private void LocalizeControls()
    {
        Text = Launcher.ResourceManager.GetString("ServerSelection")!;
        btnOptions.Text = Launcher.ResourceManager.GetString("Options")!;
        btnExecute.Text = Launcher.ResourceManager.GetString("Execute")!;
        btnCancel.Text = Launcher.ResourceManager.GetString("Cancel")!;
    }

    /// <summary>
    /// Reloads the saved servers and selects the last used one.
    /// </summary>
    public void RefreshComponents()
    {
        lbServers.Items.Clear();
        foreach (ServerDescriptor server in ServerList.instance.servers)
        {
            lbServers.Items.Add(server);
        }
        // An entry is selected only if LastUsed matches an item in the freshly filled list;
        // otherwise nothing is selected.
        lbServers.SelectedItem = ServerList.instance.LastUsed;
    }

    private void BtnExecute_Click(object sender, EventArgs e)
    {
        // With no entry selected, the as-cast yields null, so Execute then leaves the same result
        // as Cancel.
        selection = lbServers.SelectedItem as ServerDescriptor;
        Close();
    }

    private void BtnCancel_Click(object sender, EventArgs e)
    {
        selection = null;
        Close();
    }

    private void BtnOptions_Click(object sender, EventArgs e)
    {
        using var optionsForm = new OptionsForm();
        optionsForm.ShowDialog();
    }

    private void ServerSelectForm_Load(object sender, EventArgs e)
    {
        Instance = this;
    }

    private void ServerSelectForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        Instance = null;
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
            lbServers = new ListBox();
            btnExecute = new Button();
            btnCancel = new Button();
            btnOptions = new Button();
            SuspendLayout();
            // 
            // lbServers
            // 
            lbServers.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lbServers.FormattingEnabled = true;
            lbServers.Location = new Point(12, 12);
            lbServers.Name = "lbServers";
            lbServers.Size = new Size(366, 134);
            lbServers.TabIndex = 1;
            lbServers.DoubleClick += BtnExecute_Click;
            // 
            // btnExecute
            // 
            btnExecute.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnExecute.Location = new Point(224, 155);
            btnExecute.Name = "btnExecute";
            btnExecute.Size = new Size(74, 25);
            btnExecute.TabIndex = 2;
            btnExecute.Text = "Ausführen";
            btnExecute.UseVisualStyleBackColor = true;
            btnExecute.Click += BtnExecute_Click;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Location = new Point(304, 155);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(74, 25);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Abbrechen";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += BtnCancel_Click;
            // 
            // btnOptions
            // 
            btnOptions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnOptions.Location = new Point(12, 157);
            btnOptions.Name = "btnOptions";
            btnOptions.Size = new Size(75, 23);
            btnOptions.TabIndex = 4;
            btnOptions.Text = "Optionen";
            btnOptions.UseVisualStyleBackColor = true;
            btnOptions.Click += BtnOptions_Click;
            // 
            // ServerSelectForm
            // 
            AcceptButton = btnExecute;
            CancelButton = btnCancel;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(390, 192);
            Controls.Add(btnOptions);
            Controls.Add(btnCancel);
            Controls.Add(btnExecute);
            Controls.Add(lbServers);
            MaximizeBox = false;
            MinimumSize = new Size(193, 141);
            Name = "ServerSelectForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Serverauswahl";
            Load += ServerSelectForm_Load;
            FormClosed += ServerSelectForm_FormClosed;
            ResumeLayout(false);
    }
}
