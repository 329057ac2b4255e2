/*
 * Shows a fixed-size, centred progress window with an info label, a progress bar and a second
 * label. It offers a setter for each that any thread may call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WebLauncher;

/// <summary>
/// The progress window shown while the runtime and the application are downloaded and unpacked.
/// Downloads report from another thread, so every update is handed to the window's thread.
/// </summary>
public class LauncherForm : Form
{
    private IContainer components;
    private Label lblInfo;
    private ProgressBar progressBar;
    private Label lblDownloaded;

    public LauncherForm()
    {
        InitializeComponent();
    }

    public void UpdateProgressBar(ProgressBarStyle style)
    {
        OnWindowThread(() => progressBar.Style = style);
    }

    public void UpdateProgressBar(int value)
    {
        OnWindowThread(() => progressBar.Value = value);
    }

    public void UpdateInfoText(string text)
    {
        OnWindowThread(() => lblInfo.Text = text);
    }

    public void UpdateDownloadedInfo(string text)
    {
        OnWindowThread(() => lblDownloaded.Text = text);
    }

    /// <summary>
    /// Invoke blocks the caller until the window's thread has run the action, so a worker's updates
    /// arrive in order. Before the window handle exists, InvokeRequired is false and the action
    /// runs directly.
    /// </summary>
    private void OnWindowThread(Action action)
    {
        if (InvokeRequired)
        {
            Invoke(action);
        }
        else
        {
            action();
        }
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
            lblInfo = new Label();
            progressBar = new ProgressBar();
            lblDownloaded = new Label();
            SuspendLayout();
            // 
            // lblInfo
            // 
            lblInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblInfo.Location = new Point(12, 12);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(366, 20);
            lblInfo.TabIndex = 0;
            // 
            // progressBar
            // 
            progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            progressBar.Location = new Point(12, 35);
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(366, 23);
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.TabIndex = 1;
            // 
            // lblDownloaded
            // 
            lblDownloaded.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblDownloaded.Location = new Point(12, 64);
            lblDownloaded.Name = "lblDownloaded";
            lblDownloaded.Size = new Size(366, 20);
            lblDownloaded.TabIndex = 2;
            // 
            // LauncherForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(390, 96);
            Controls.Add(lblDownloaded);
            Controls.Add(progressBar);
            Controls.Add(lblInfo);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LauncherForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "WebLauncher";
            ResumeLayout(false);
    }
}
