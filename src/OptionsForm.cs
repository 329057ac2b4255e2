/*
 * A dialog that shows the shared Options.Instance settings and the installed Java versions,
 * launcher versions and servers, lets the user edit or delete them, and writes the changes back.
 * The constructor fills the controls from Options.Instance and Properties.Settings.Default. Saving
 * first checks and stores the folder path, then copies the control values into Options.Instance
 * and writes the options file into that folder. Each delete handler removes an item on disk or
 * from ServerList.instance, then has Options.Instance rescan and refills its list box. The two
 * language pictures swap Launcher.ResourceManager, save and relabel every control.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Resources;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;

namespace WebLauncher
{
    public class OptionsForm : Form
    {
        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button btnSave;
        private Button btnCancel;
        private TabControl optionsTabControl;
        private TabPage tabPageSettings;
        private GroupBox gbWebLauncherSettings;
        private CheckBox cbxConsole;
        private GroupBox gbProxySettings;
        private TextBox tbProxyPassword;
        private TextBox tbProxyUser;
        private TextBox tbProxyPort;
        private TextBox tbProxyUrl;
        private Label lblPassword;
        private Label lblUser;
        private Label lblPort;
        private Label lblAddress;
        private CheckBox cbxUseSystemProxy;
        private TabPage tabPageVersions;
        private GroupBox gbJavaVersions;
        private ListBox lbVersions;
        private Button btnDeleteJavaVersion;
        private Button btnOpenJavaPath;
        private TabPage tabPageLauncherVersions;
        private GroupBox gbLauncherVersions;
        private Button btnOpenLauncherPath;
        private Button btnDeleteLauncherVersion;
        private ListBox lbLauncherVersions;
        private TabPage tabPageServerList;
        private GroupBox gbServerList;
        private ListBox lbServerList;
        private Button btnOpenServerListPath;
        private Button btnDeleteServerListEntry;
        private PictureBox pbPasswordWarning;
        private PictureBox pbGerman;
        private PictureBox pbEnglish;
        private GroupBox gbTrustStore;
        private Label lblTrustStore;
        private TextBox tbTrustStore;
        private GroupBox gbOtherOptions;
        private Label lblOtherOptions;
        private TextBox tbOtherOptions;
        private CheckBox cbxUseSsl;
        private CheckBox cbxDirectConnection;
        private TextBox tbOptionsPath;
        private Label lblOptionsPath;
        private Button btnCheckUpdate;
        private CheckBox cbxValidateUrl;
        /// <summary>
        /// Created on the first hover over the warning icon and reused after that.
        /// </summary>
        private ToolTip? passwordWarningTip;
        private Button btnOpenLog;

        /// <summary>
        /// InitializeComponent must run first: it creates the controls and wires the CheckedChanged
        /// handlers that the assignments below trigger.
        /// </summary>
        public OptionsForm()
        {
            InitializeComponent();
            this.LocalizeControls();
            cbxDirectConnection.Checked = Options.Instance.DirectConnection;
            cbxUseSystemProxy.Checked = Options.Instance.UseSystemProxies;
            tbProxyUrl.Text = Options.Instance.ProxyHostUrl;
            tbProxyPort.Text = Options.Instance.ProxyPort;
            cbxUseSsl.Checked = Options.Instance.UseSsl;
            tbProxyUser.Text = Options.Instance.ProxyUser;
            tbProxyPassword.Text = Options.Instance.ProxyPassword;
            tbTrustStore.Text = Options.Instance.SslTrustStore;
            tbOtherOptions.Text = Options.Instance.OtherOptions;
            cbxConsole.Checked = Options.Instance.Console;
            // The designer leaves this box unchecked. Setting it to true raises CheckedChanged
            // with Checked true, so no confirmation prompt appears while loading.
            cbxValidateUrl.Checked = Options.Instance.ValidateUrl;
            tbOptionsPath.Text = Properties.Settings.Default.OptionsPath;
            // These only copy the collections Options.Instance already holds. No rescan happens
            // here.
            RefreshJavaVersionList();
            RefreshLauncherVersionList();
            RefreshServerList();
            // The validation box is shown only when Launcher.RegistryValidateSignature is true.
            // Its value is still loaded and saved when hidden.
            if (!Launcher.RegistryValidateSignature)
            {
                cbxValidateUrl.Visible = false;
            }
            else
            {
                cbxValidateUrl.Visible = true;
            }
        }

        /// <summary>
        /// Called from the constructor and again after each language switch, so every label here
        /// must be set from the current Launcher.ResourceManager.
        /// </summary>
        private void LocalizeControls()
        {
            this.Text = Launcher.ResourceManager.GetString("Options") + " Version: " + Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
            btnSave.Text = Launcher.ResourceManager.GetString("Save");
            btnCancel.Text = Launcher.ResourceManager.GetString("Cancel");
            btnDeleteJavaVersion.Text = Launcher.ResourceManager.GetString("Delete");
            btnDeleteLauncherVersion.Text = Launcher.ResourceManager.GetString("Delete");
            btnDeleteServerListEntry.Text = Launcher.ResourceManager.GetString("Delete");
            btnOpenJavaPath.Text = Launcher.ResourceManager.GetString("OpenFolderPath");
            btnOpenLauncherPath.Text = Launcher.ResourceManager.GetString("OpenFolderPath");
            btnOpenServerListPath.Text = Launcher.ResourceManager.GetString("OpenFolderPath");
            btnCheckUpdate.Text = Launcher.ResourceManager.GetString("CheckUpdate");
            cbxUseSystemProxy.Text = Launcher.ResourceManager.GetString("UseSystemProxy");
            cbxConsole.Text = Launcher.ResourceManager.GetString("ProtocolActive");
            cbxValidateUrl.Text = Launcher.ResourceManager.GetString("ValidateUrl");
            gbJavaVersions.Text = Launcher.ResourceManager.GetString("WebLauncherJavaVersions");
            gbLauncherVersions.Text = Launcher.ResourceManager.GetString("LauncherVersions");
            gbProxySettings.Text = Launcher.ResourceManager.GetString("ProxySettings");
            gbServerList.Text = Launcher.ResourceManager.GetString("Serverlist");
            gbWebLauncherSettings.Text = Launcher.ResourceManager.GetString("WebLauncherSettings");
            gbTrustStore.Text = Launcher.ResourceManager.GetString("TrustStoreSettings");
            gbOtherOptions.Text = Launcher.ResourceManager.GetString("OtherOptions");
            lblAddress.Text = Launcher.ResourceManager.GetString("Address");
            lbLauncherVersions.Text = Launcher.ResourceManager.GetString("LauncherVersions");
            lblPassword.Text = Launcher.ResourceManager.GetString("Password");
            lblPort.Text = Launcher.ResourceManager.GetString("Port");
            cbxUseSsl.Text = Launcher.ResourceManager.GetString("UseSsl");
            cbxDirectConnection.Text = Launcher.ResourceManager.GetString("DirectConnection");
            lblUser.Text = Launcher.ResourceManager.GetString("User");
            lblTrustStore.Text = Launcher.ResourceManager.GetString("TrustStorePath");
            lblOtherOptions.Text = Launcher.ResourceManager.GetString("JavaOptions");
            lblOptionsPath.Text = Launcher.ResourceManager.GetString("OptionsPath");
            tabPageLauncherVersions.Text = Launcher.ResourceManager.GetString("LauncherVersions");
            tabPageServerList.Text = Launcher.ResourceManager.GetString("Serverlist");
            tabPageSettings.Text = Launcher.ResourceManager.GetString("Settings");
            tabPageVersions.Text = Launcher.ResourceManager.GetString("JavaVersions");
        }

        /// <summary>
        /// Checking this box clears the direct-connection box, so the two stay mutually exclusive.
        /// Clearing it does not re-check the other box.
        /// </summary>
        private void CbxUseSystemProxy_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxUseSystemProxy.Checked)
            {
                // This fires CbxDirectConnection_CheckedChanged, whose else branch enables the
                // fields. The lines after it disable them again, so the order of these lines
                // decides the final state.
                cbxDirectConnection.Checked = false;
                tbProxyUrl.Enabled = false;
                tbProxyPort.Enabled = false;
                tbProxyUser.Enabled = false;
                tbProxyPassword.Enabled = false;
                cbxUseSsl.Enabled = false;
            }
            else
            {
                tbProxyUrl.Enabled = true;
                tbProxyPort.Enabled = true;
                tbProxyUser.Enabled = true;
                tbProxyPassword.Enabled = true;
                cbxUseSsl.Enabled = true;
            }
        }

        /// <summary>
        /// Directory.Exists is false for an empty or whitespace path, so an empty field also gets
        /// the error.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            // prüfen ob Pfad existiert, dann nicht speichern sondern Meldung anzeigen und Dialog nicht schließen
            if(!Directory.Exists(tbOptionsPath.Text))
            {
                MessageBox.Show($"Der Pfad ({tbOptionsPath.Text}) existiert nicht.{Environment.NewLine}Bitte geben Sie einen gültigen Pfad ein.", "Pfad nicht vorhanden.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Setting DialogResult closes the dialog. Abort lets Form_Closing tell that this
                // close must be stopped; only a valid path sets OK below.
                this.DialogResult = System.Windows.Forms.DialogResult.Abort;
                return;
            }
            // zuerst den aktuellen Pfad speichern
            Properties.Settings.Default.OptionsPath = tbOptionsPath.Text;
            // The setting must be stored before SaveOptions, which builds the file path from
            // Properties.Settings.Default.OptionsPath and not from the text box.
            Properties.Settings.Default.Save();
            // aktualisierte Einstellungen speichern
            SaveOptions();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Copies every control value into Options.Instance and writes the file into the stored
        /// options folder. The language handlers also call it, so a language switch persists any
        /// unsaved edits on the form.
        /// </summary>
        private void SaveOptions()
        {
            Options.Instance.DirectConnection = cbxDirectConnection.Checked;
            Options.Instance.UseSystemProxies = cbxUseSystemProxy.Checked;
            Options.Instance.ProxyHostUrl = tbProxyUrl.Text;
            Options.Instance.ProxyPort = tbProxyPort.Text;
            Options.Instance.UseSsl = this.cbxUseSsl.Checked;
            Options.Instance.ProxyUser = tbProxyUser.Text;
            Options.Instance.ProxyPassword = tbProxyPassword.Text;
            Options.Instance.SslTrustStore = tbTrustStore.Text;
            Options.Instance.OtherOptions = tbOtherOptions.Text;
            Options.Instance.Console = cbxConsole.Checked;
            Options.Instance.ValidateUrl = cbxValidateUrl.Checked;
            Options.SaveOptionsToFile(Path.Combine(Properties.Settings.Default.OptionsPath, Options.WEBLAUNCHER_OPTIONS_FILENAME));
        }

        /// <summary>
        /// The folder name is the selected item's text under JAVA_PATH. It is moved to that name
        /// plus "delete" (for example "jdk17" becomes "jdk17delete"), and the moved folder is
        /// deleted recursively. If the Move throws, nothing is deleted and the message box shows
        /// the error.
        /// </summary>
        private void BtnDeleteJavaVersion_Click(object sender, EventArgs e)
        {
            try
            {
                if (lbVersions.SelectedItem != null)
                {
                    string tempPath = Path.Combine(Options.Instance.JAVA_PATH, lbVersions.SelectedItem.ToString());
                    string deletePath = tempPath + "delete";
                    if (Directory.Exists(tempPath))
                    {
                        Directory.Move(tempPath, deletePath);
                        Directory.Delete(deletePath, true);
                    }
                    // ChangeExtension replaces the text after the last dot in the name. "jdk17"
                    // becomes "jdk17.version", but "jdk-17.0.2" becomes "jdk-17.0.version".
                    tempPath = Path.ChangeExtension(tempPath, "version");
                    if (File.Exists(tempPath))
                        File.Delete(tempPath);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Rescanning and refreshing also run after an error or with nothing selected, so the
            // list always shows the current disk state.
            Options.Instance.GetJavaVersions();
            RefreshJavaVersionList();
        }

        private void BtnDeleteLauncherVersion_Click(object sender, EventArgs e)
        {
            try
            {
                if (lbLauncherVersions.SelectedItem != null)
                {
                    // The path is looked up by index. This only matches the selected row because
                    // lbLauncherVersions is not sorted and is filled in the order of
                    // Options.Instance.LauncherVersions.
                    string temp = Options.Instance.GetLauncherVersionPath(lbLauncherVersions.SelectedIndex);
                    // Path.Combine with a single argument returns it unchanged.
                    string tempPath = Path.Combine(temp);
                    string deletePath = tempPath + "delete";
                    if (Directory.Exists(tempPath))
                    {
                        Directory.Move(tempPath, deletePath);
                        Directory.Delete(deletePath, true);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Options.Instance.GetLauncherVersions();
            RefreshLauncherVersionList();
        }

        /// <summary>
        /// Like the launcher list, this relies on lbServerList being unsorted, so the selected
        /// index lines up with Options.Instance's server list.
        /// </summary>
        private void BtnDeleteServerListEntry_Click(object sender, EventArgs e)
        {
            try
            {
                if (lbServerList.SelectedItem != null)
                {
                    string serverId = Options.Instance.GetLauncherServerId(lbServerList.SelectedIndex);
                    string url = string.Empty;
                    string installDir = string.Empty;
                    // The first server whose id matches supplies the url and install name. If none
                    // matches, Delete is still called with two empty strings.
                    foreach (ServerDescriptor item in ServerList.instance.servers)
                    {
                        if (item.id == serverId)
                        {
                            url = item.url;
                            installDir = item.launcherName;
                            break;
                        }
                    }
                    ServerList.instance.Delete(url, installDir);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Runs whether or not a delete happened, so the list always reflects the reloaded
            // server list.
            Options.Instance.GetServerList();
            RefreshServerList();
        }

        /// <summary>
        /// lbVersions has Sorted set, so its display order may differ from JavaVersions. Deletion
        /// uses the item text, not the index, so this does not matter there.
        /// </summary>
        private void RefreshJavaVersionList()
        {
            lbVersions.Items.Clear();
            foreach (var item in Options.Instance.JavaVersions)
            {
                lbVersions.Items.Add(item);
            }
        }

        /// <summary>
        /// Filled in collection order with no sorting; the delete handler's index lookup depends on
        /// this.
        /// </summary>
        private void RefreshLauncherVersionList()
        {
            lbLauncherVersions.Items.Clear();
            foreach (var item in Options.Instance.LauncherVersions)
            {
                lbLauncherVersions.Items.Add(item);
            }
        }

        /// <summary>
        /// Same index-order rule as the launcher list.
        /// </summary>
        private void RefreshServerList()
        {
            lbServerList.Items.Clear();
            foreach (var item in Options.Instance.LauncherServerList)
            {
                lbServerList.Items.Add(item);
            }
        }

        /// <summary>
        /// Explorer opens the folder given as its argument. The using block disposes only the
        /// Process handle, and Explorer keeps running.
        /// </summary>
        private void BtnOpenJavaPath_Click(object sender, EventArgs e)
        {
            using Process OpenPathProcess = new();
            OpenPathProcess.StartInfo.FileName = "explorer.exe";
            OpenPathProcess.StartInfo.Arguments = Options.Instance.JAVA_PATH;
            OpenPathProcess.Start();
        }

        private void BtnOpenLauncherPath_Click(object sender, EventArgs e)
        {
            using Process OpenPathProcess = new();
            OpenPathProcess.StartInfo.FileName = "explorer.exe";
            OpenPathProcess.StartInfo.Arguments = Options.Instance.LAUNCHER_PATH;
            OpenPathProcess.Start();
        }

        /// <summary>
        /// The server list is shown by opening Program.UserDir, not a path taken from Options.
        /// </summary>
        private void BtnOpenServerListPath_Click(object sender, EventArgs e)
        {
            using Process OpenPathProcess = new();
            OpenPathProcess.StartInfo.FileName = "explorer.exe";
            OpenPathProcess.StartInfo.Arguments = Program.UserDir;
            OpenPathProcess.Start();
        }

        /// <summary>
        /// The text is set again on every hover, so after a language switch the tooltip uses the
        /// new resource manager.
        /// </summary>
        private void PbPasswordWarning_MouseHover(object sender, EventArgs e)
        {
            passwordWarningTip ??= new();
            passwordWarningTip.SetToolTip(pbPasswordWarning, Launcher.ResourceManager.GetString("PasswortStoredUnencrypted"));
        }

        private void PbGerman_Click(object sender, EventArgs e)
        {
            // Replaces the shared resource manager that LocalizeControls and other dialogs read.
            // Language is then saved to the options file and the controls are relabelled.
            Launcher.ResourceManager = new ResourceManager("WebLauncher.de_local", Assembly.GetExecutingAssembly());
            Options.Instance.Language = "de";
            SaveOptions();
            LocalizeControls();
        }

        private void PbEnglish_Click(object sender, EventArgs e)
        {
            // The same sequence as PbGerman_Click, for the English resources.
            Launcher.ResourceManager = new ResourceManager("WebLauncher.en_local", Assembly.GetExecutingAssembly());
            Options.Instance.Language = "en";
            SaveOptions();
            LocalizeControls();
        }

        private void CbxDirectConnection_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxDirectConnection.Checked)
            {
                cbxUseSystemProxy.Checked = false;
                tbProxyUrl.Enabled = false;
                tbProxyPort.Enabled = false;
                tbProxyUser.Enabled = false;
                tbProxyPassword.Enabled = false;
                cbxUseSsl.Enabled = false;
            }
            else
            {
                tbProxyUrl.Enabled = true;
                tbProxyPort.Enabled = true;
                tbProxyUser.Enabled = true;
                tbProxyPassword.Enabled = true;
                cbxUseSsl.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on every close, including Cancel and the window's close button. Only the Abort
        /// value that BtnSave_Click sets for a missing path stops the close.
        /// </summary>
        private void Form_Closing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.Abort)
            {
                e.Cancel = true;
                // Replaces the Abort marker, so the next close attempt is not treated as the
                // missing-path case.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// The check runs on a thread-pool task, but Wait blocks the UI thread until it finishes.
        /// The form does not respond during that time, and only the wait cursor shows it is busy.
        /// </summary>
        private void btnCheckUpdate_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Task waiting = Task.Run(() =>
            {
                global::WebLauncher.Update.Check(UpdateCheckOptions.Manuell);
            });
            waiting.Wait();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Only clearing the box prompts. Answering No re-checks it, which raises this handler
        /// again with Checked true, so no second prompt appears.
        /// </summary>
        private void cbxValidateUrl_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxValidateUrl.Checked == false && MessageBox.Show(Launcher.ResourceManager.GetString("MessageDeactivateValidation"), Launcher.ResourceManager.GetString("CaptionDeactivateValidation"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                cbxValidateUrl.Checked = true;
            }
        }

        /// <summary>
        /// The log path comes from the text box as currently typed, not from the saved setting. A
        /// changed but unsaved folder is looked in.
        /// </summary>
        private void btnOpenLog_Click(object sender, EventArgs e)
        {
            string logFile = Path.Combine(tbOptionsPath.Text, "weblauncher.log");
            if(!File.Exists(logFile))
            {
                MessageBox.Show(Launcher.ResourceManager.GetString("MessageNoExistingLog"), Launcher.ResourceManager.GetString("CaptionNoExistingLog"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            ProcessStartInfo startInfo = new ProcessStartInfo("Notepad.exe", logFile);
            // Notepad receives the path as its single argument.
            Process.Start(startInfo);
        }

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only for an explicit dispose, then lets Form release
            // the controls and the window.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(OptionsForm));
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.optionsTabControl = new System.Windows.Forms.TabControl();
            this.tabPageSettings = new System.Windows.Forms.TabPage();
            this.gbOtherOptions = new System.Windows.Forms.GroupBox();
            this.lblOtherOptions = new System.Windows.Forms.Label();
            this.tbOtherOptions = new System.Windows.Forms.TextBox();
            this.gbTrustStore = new System.Windows.Forms.GroupBox();
            this.lblTrustStore = new System.Windows.Forms.Label();
            this.tbTrustStore = new System.Windows.Forms.TextBox();
            this.gbWebLauncherSettings = new System.Windows.Forms.GroupBox();
            this.cbxValidateUrl = new System.Windows.Forms.CheckBox();
            this.tbOptionsPath = new System.Windows.Forms.TextBox();
            this.lblOptionsPath = new System.Windows.Forms.Label();
            this.cbxConsole = new System.Windows.Forms.CheckBox();
            this.gbProxySettings = new System.Windows.Forms.GroupBox();
            this.cbxDirectConnection = new System.Windows.Forms.CheckBox();
            this.cbxUseSsl = new System.Windows.Forms.CheckBox();
            this.pbPasswordWarning = new System.Windows.Forms.PictureBox();
            this.tbProxyPassword = new System.Windows.Forms.TextBox();
            this.tbProxyUser = new System.Windows.Forms.TextBox();
            this.tbProxyPort = new System.Windows.Forms.TextBox();
            this.tbProxyUrl = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.cbxUseSystemProxy = new System.Windows.Forms.CheckBox();
            this.tabPageVersions = new System.Windows.Forms.TabPage();
            this.gbJavaVersions = new System.Windows.Forms.GroupBox();
            this.btnOpenJavaPath = new System.Windows.Forms.Button();
            this.btnDeleteJavaVersion = new System.Windows.Forms.Button();
            this.lbVersions = new System.Windows.Forms.ListBox();
            this.tabPageLauncherVersions = new System.Windows.Forms.TabPage();
            this.gbLauncherVersions = new System.Windows.Forms.GroupBox();
            this.btnOpenLauncherPath = new System.Windows.Forms.Button();
            this.btnDeleteLauncherVersion = new System.Windows.Forms.Button();
            this.lbLauncherVersions = new System.Windows.Forms.ListBox();
            this.tabPageServerList = new System.Windows.Forms.TabPage();
            this.gbServerList = new System.Windows.Forms.GroupBox();
            this.btnOpenServerListPath = new System.Windows.Forms.Button();
            this.btnDeleteServerListEntry = new System.Windows.Forms.Button();
            this.lbServerList = new System.Windows.Forms.ListBox();
            this.pbGerman = new System.Windows.Forms.PictureBox();
            this.pbEnglish = new System.Windows.Forms.PictureBox();
            this.btnCheckUpdate = new System.Windows.Forms.Button();
            this.btnOpenLog = new System.Windows.Forms.Button();
            this.optionsTabControl.SuspendLayout();
            this.tabPageSettings.SuspendLayout();
            this.gbOtherOptions.SuspendLayout();
            this.gbTrustStore.SuspendLayout();
            this.gbWebLauncherSettings.SuspendLayout();
            this.gbProxySettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPasswordWarning)).BeginInit();
            this.tabPageVersions.SuspendLayout();
            this.gbJavaVersions.SuspendLayout();
            this.tabPageLauncherVersions.SuspendLayout();
            this.gbLauncherVersions.SuspendLayout();
            this.tabPageServerList.SuspendLayout();
            this.gbServerList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbGerman)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEnglish)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(268, 522);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(88, 27);
            this.btnSave.TabIndex = 98;
            this.btnSave.Text = "Speichern";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(362, 522);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 27);
            this.btnCancel.TabIndex = 99;
            this.btnCancel.Text = "Abbrechen";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // optionsTabControl
            // 
            this.optionsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsTabControl.Controls.Add(this.tabPageSettings);
            this.optionsTabControl.Controls.Add(this.tabPageVersions);
            this.optionsTabControl.Controls.Add(this.tabPageLauncherVersions);
            this.optionsTabControl.Controls.Add(this.tabPageServerList);
            this.optionsTabControl.Location = new System.Drawing.Point(14, 14);
            this.optionsTabControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.optionsTabControl.Name = "optionsTabControl";
            this.optionsTabControl.SelectedIndex = 0;
            this.optionsTabControl.Size = new System.Drawing.Size(436, 501);
            this.optionsTabControl.TabIndex = 100;
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.Controls.Add(this.gbOtherOptions);
            this.tabPageSettings.Controls.Add(this.gbTrustStore);
            this.tabPageSettings.Controls.Add(this.gbWebLauncherSettings);
            this.tabPageSettings.Controls.Add(this.gbProxySettings);
            this.tabPageSettings.Location = new System.Drawing.Point(4, 24);
            this.tabPageSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageSettings.Size = new System.Drawing.Size(428, 473);
            this.tabPageSettings.TabIndex = 0;
            this.tabPageSettings.Text = "Einstellungen";
            this.tabPageSettings.UseVisualStyleBackColor = true;
            // 
            // gbOtherOptions
            // 
            this.gbOtherOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbOtherOptions.Controls.Add(this.lblOtherOptions);
            this.gbOtherOptions.Controls.Add(this.tbOtherOptions);
            this.gbOtherOptions.Location = new System.Drawing.Point(7, 291);
            this.gbOtherOptions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbOtherOptions.Name = "gbOtherOptions";
            this.gbOtherOptions.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbOtherOptions.Size = new System.Drawing.Size(412, 57);
            this.gbOtherOptions.TabIndex = 16;
            this.gbOtherOptions.TabStop = false;
            this.gbOtherOptions.Text = "Weitere Einstellungen";
            // 
            // lblOtherOptions
            // 
            this.lblOtherOptions.AutoSize = true;
            this.lblOtherOptions.Location = new System.Drawing.Point(7, 25);
            this.lblOtherOptions.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOtherOptions.Name = "lblOtherOptions";
            this.lblOtherOptions.Size = new System.Drawing.Size(84, 15);
            this.lblOtherOptions.TabIndex = 7;
            this.lblOtherOptions.Text = "Java-Optionen";
            // 
            // tbOtherOptions
            // 
            this.tbOtherOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOtherOptions.Location = new System.Drawing.Point(112, 22);
            this.tbOtherOptions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbOtherOptions.Name = "tbOtherOptions";
            this.tbOtherOptions.Size = new System.Drawing.Size(293, 23);
            this.tbOtherOptions.TabIndex = 6;
            // 
            // gbTrustStore
            // 
            this.gbTrustStore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbTrustStore.Controls.Add(this.lblTrustStore);
            this.gbTrustStore.Controls.Add(this.tbTrustStore);
            this.gbTrustStore.Location = new System.Drawing.Point(7, 227);
            this.gbTrustStore.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbTrustStore.Name = "gbTrustStore";
            this.gbTrustStore.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbTrustStore.Size = new System.Drawing.Size(412, 57);
            this.gbTrustStore.TabIndex = 15;
            this.gbTrustStore.TabStop = false;
            this.gbTrustStore.Text = "SSL-TrustStore Einstellung";
            // 
            // lblTrustStore
            // 
            this.lblTrustStore.AutoSize = true;
            this.lblTrustStore.Location = new System.Drawing.Point(7, 25);
            this.lblTrustStore.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTrustStore.Name = "lblTrustStore";
            this.lblTrustStore.Size = new System.Drawing.Size(94, 15);
            this.lblTrustStore.TabIndex = 7;
            this.lblTrustStore.Text = "Trust-Store-Pfad";
            // 
            // tbTrustStore
            // 
            this.tbTrustStore.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTrustStore.Location = new System.Drawing.Point(112, 22);
            this.tbTrustStore.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbTrustStore.Name = "tbTrustStore";
            this.tbTrustStore.Size = new System.Drawing.Size(293, 23);
            this.tbTrustStore.TabIndex = 6;
            // 
            // gbWebLauncherSettings
            // 
            this.gbWebLauncherSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbWebLauncherSettings.Controls.Add(this.btnOpenLog);
            this.gbWebLauncherSettings.Controls.Add(this.cbxValidateUrl);
            this.gbWebLauncherSettings.Controls.Add(this.tbOptionsPath);
            this.gbWebLauncherSettings.Controls.Add(this.lblOptionsPath);
            this.gbWebLauncherSettings.Controls.Add(this.cbxConsole);
            this.gbWebLauncherSettings.Location = new System.Drawing.Point(7, 354);
            this.gbWebLauncherSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbWebLauncherSettings.Name = "gbWebLauncherSettings";
            this.gbWebLauncherSettings.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbWebLauncherSettings.Size = new System.Drawing.Size(412, 110);
            this.gbWebLauncherSettings.TabIndex = 14;
            this.gbWebLauncherSettings.TabStop = false;
            this.gbWebLauncherSettings.Text = "WebLauncher-Einstellungen";
            // 
            // cbxValidateUrl
            // 
            this.cbxValidateUrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxValidateUrl.AutoSize = true;
            this.cbxValidateUrl.Location = new System.Drawing.Point(268, 22);
            this.cbxValidateUrl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbxValidateUrl.Name = "cbxValidateUrl";
            this.cbxValidateUrl.Size = new System.Drawing.Size(138, 19);
            this.cbxValidateUrl.TabIndex = 17;
            this.cbxValidateUrl.Text = "Zieladresse validieren";
            this.cbxValidateUrl.UseVisualStyleBackColor = true;
            this.cbxValidateUrl.CheckedChanged += new System.EventHandler(this.cbxValidateUrl_CheckedChanged);
            // 
            // tbOptionsPath
            // 
            this.tbOptionsPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOptionsPath.Location = new System.Drawing.Point(112, 48);
            this.tbOptionsPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbOptionsPath.Name = "tbOptionsPath";
            this.tbOptionsPath.Size = new System.Drawing.Size(293, 23);
            this.tbOptionsPath.TabIndex = 8;
            // 
            // lblOptionsPath
            // 
            this.lblOptionsPath.AutoSize = true;
            this.lblOptionsPath.Location = new System.Drawing.Point(8, 51);
            this.lblOptionsPath.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblOptionsPath.Name = "lblOptionsPath";
            this.lblOptionsPath.Size = new System.Drawing.Size(76, 15);
            this.lblOptionsPath.TabIndex = 16;
            this.lblOptionsPath.Text = "Speicherpfad";
            // 
            // cbxConsole
            // 
            this.cbxConsole.AutoSize = true;
            this.cbxConsole.Location = new System.Drawing.Point(8, 23);
            this.cbxConsole.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbxConsole.Name = "cbxConsole";
            this.cbxConsole.Size = new System.Drawing.Size(136, 19);
            this.cbxConsole.TabIndex = 15;
            this.cbxConsole.Text = "Protokollierung aktiv";
            this.cbxConsole.UseVisualStyleBackColor = true;
            // 
            // gbProxySettings
            // 
            this.gbProxySettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbProxySettings.Controls.Add(this.cbxDirectConnection);
            this.gbProxySettings.Controls.Add(this.cbxUseSsl);
            this.gbProxySettings.Controls.Add(this.pbPasswordWarning);
            this.gbProxySettings.Controls.Add(this.tbProxyPassword);
            this.gbProxySettings.Controls.Add(this.tbProxyUser);
            this.gbProxySettings.Controls.Add(this.tbProxyPort);
            this.gbProxySettings.Controls.Add(this.tbProxyUrl);
            this.gbProxySettings.Controls.Add(this.lblPassword);
            this.gbProxySettings.Controls.Add(this.lblUser);
            this.gbProxySettings.Controls.Add(this.lblPort);
            this.gbProxySettings.Controls.Add(this.lblAddress);
            this.gbProxySettings.Controls.Add(this.cbxUseSystemProxy);
            this.gbProxySettings.Location = new System.Drawing.Point(7, 7);
            this.gbProxySettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbProxySettings.Name = "gbProxySettings";
            this.gbProxySettings.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbProxySettings.Size = new System.Drawing.Size(412, 214);
            this.gbProxySettings.TabIndex = 13;
            this.gbProxySettings.TabStop = false;
            this.gbProxySettings.Text = "Proxy-Einstellungen";
            // 
            // cbxDirectConnection
            // 
            this.cbxDirectConnection.AutoSize = true;
            this.cbxDirectConnection.Location = new System.Drawing.Point(8, 27);
            this.cbxDirectConnection.Name = "cbxDirectConnection";
            this.cbxDirectConnection.Size = new System.Drawing.Size(118, 19);
            this.cbxDirectConnection.TabIndex = 14;
            this.cbxDirectConnection.Text = "Direktverbindung";
            this.cbxDirectConnection.UseVisualStyleBackColor = true;
            this.cbxDirectConnection.CheckedChanged += new System.EventHandler(this.CbxDirectConnection_CheckedChanged);
            // 
            // cbxUseSsl
            // 
            this.cbxUseSsl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxUseSsl.AutoSize = true;
            this.cbxUseSsl.Location = new System.Drawing.Point(206, 114);
            this.cbxUseSsl.Name = "cbxUseSsl";
            this.cbxUseSsl.Size = new System.Drawing.Size(180, 19);
            this.cbxUseSsl.TabIndex = 13;
            this.cbxUseSsl.Text = "Proxy auch für HTTPS nutzen";
            this.cbxUseSsl.UseVisualStyleBackColor = true;
            // 
            // pbPasswordWarning
            // 
            this.pbPasswordWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbPasswordWarning.Image = ((System.Drawing.Image)(resources.GetObject("pbPasswordWarning.Image")));
            this.pbPasswordWarning.Location = new System.Drawing.Point(320, 167);
            this.pbPasswordWarning.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pbPasswordWarning.Name = "pbPasswordWarning";
            this.pbPasswordWarning.Size = new System.Drawing.Size(28, 28);
            this.pbPasswordWarning.TabIndex = 12;
            this.pbPasswordWarning.TabStop = false;
            this.pbPasswordWarning.MouseHover += new System.EventHandler(this.PbPasswordWarning_MouseHover);
            // 
            // tbProxyPassword
            // 
            this.tbProxyPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProxyPassword.Location = new System.Drawing.Point(113, 170);
            this.tbProxyPassword.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbProxyPassword.Name = "tbProxyPassword";
            this.tbProxyPassword.Size = new System.Drawing.Size(202, 23);
            this.tbProxyPassword.TabIndex = 10;
            this.tbProxyPassword.UseSystemPasswordChar = true;
            // 
            // tbProxyUser
            // 
            this.tbProxyUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProxyUser.Location = new System.Drawing.Point(113, 141);
            this.tbProxyUser.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbProxyUser.Name = "tbProxyUser";
            this.tbProxyUser.Size = new System.Drawing.Size(202, 23);
            this.tbProxyUser.TabIndex = 9;
            // 
            // tbProxyPort
            // 
            this.tbProxyPort.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProxyPort.Location = new System.Drawing.Point(113, 112);
            this.tbProxyPort.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbProxyPort.Name = "tbProxyPort";
            this.tbProxyPort.Size = new System.Drawing.Size(76, 23);
            this.tbProxyPort.TabIndex = 6;
            // 
            // tbProxyUrl
            // 
            this.tbProxyUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProxyUrl.Location = new System.Drawing.Point(113, 82);
            this.tbProxyUrl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tbProxyUrl.Name = "tbProxyUrl";
            this.tbProxyUrl.Size = new System.Drawing.Size(293, 23);
            this.tbProxyUrl.TabIndex = 5;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(8, 172);
            this.lblPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(54, 15);
            this.lblPassword.TabIndex = 0;
            this.lblPassword.Text = "Passwort";
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(8, 144);
            this.lblUser.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(53, 15);
            this.lblUser.TabIndex = 0;
            this.lblUser.Text = "Benutzer";
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(8, 115);
            this.lblPort.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(29, 15);
            this.lblPort.TabIndex = 0;
            this.lblPort.Text = "Port";
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(8, 85);
            this.lblAddress.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(48, 15);
            this.lblAddress.TabIndex = 0;
            this.lblAddress.Text = "Adresse";
            // 
            // cbxUseSystemProxy
            // 
            this.cbxUseSystemProxy.AutoSize = true;
            this.cbxUseSystemProxy.Location = new System.Drawing.Point(8, 52);
            this.cbxUseSystemProxy.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.cbxUseSystemProxy.Name = "cbxUseSystemProxy";
            this.cbxUseSystemProxy.Size = new System.Drawing.Size(150, 19);
            this.cbxUseSystemProxy.TabIndex = 1;
            this.cbxUseSystemProxy.Text = "System-Proxy benutzen";
            this.cbxUseSystemProxy.UseVisualStyleBackColor = true;
            this.cbxUseSystemProxy.CheckedChanged += new System.EventHandler(this.CbxUseSystemProxy_CheckedChanged);
            // 
            // tabPageVersions
            // 
            this.tabPageVersions.Controls.Add(this.gbJavaVersions);
            this.tabPageVersions.Location = new System.Drawing.Point(4, 24);
            this.tabPageVersions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageVersions.Name = "tabPageVersions";
            this.tabPageVersions.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageVersions.Size = new System.Drawing.Size(428, 460);
            this.tabPageVersions.TabIndex = 1;
            this.tabPageVersions.Text = "Java-Versionen";
            this.tabPageVersions.UseVisualStyleBackColor = true;
            // 
            // gbJavaVersions
            // 
            this.gbJavaVersions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbJavaVersions.Controls.Add(this.btnOpenJavaPath);
            this.gbJavaVersions.Controls.Add(this.btnDeleteJavaVersion);
            this.gbJavaVersions.Controls.Add(this.lbVersions);
            this.gbJavaVersions.Location = new System.Drawing.Point(4, 7);
            this.gbJavaVersions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbJavaVersions.Name = "gbJavaVersions";
            this.gbJavaVersions.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbJavaVersions.Size = new System.Drawing.Size(433, 253);
            this.gbJavaVersions.TabIndex = 0;
            this.gbJavaVersions.TabStop = false;
            this.gbJavaVersions.Text = "WebLauncher Java-Versionen";
            // 
            // btnOpenJavaPath
            // 
            this.btnOpenJavaPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenJavaPath.Location = new System.Drawing.Point(298, 216);
            this.btnOpenJavaPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnOpenJavaPath.Name = "btnOpenJavaPath";
            this.btnOpenJavaPath.Size = new System.Drawing.Size(128, 27);
            this.btnOpenJavaPath.TabIndex = 2;
            this.btnOpenJavaPath.Text = "Ordnerpfad öffnen";
            this.btnOpenJavaPath.UseVisualStyleBackColor = true;
            this.btnOpenJavaPath.Click += new System.EventHandler(this.BtnOpenJavaPath_Click);
            // 
            // btnDeleteJavaVersion
            // 
            this.btnDeleteJavaVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteJavaVersion.Location = new System.Drawing.Point(7, 216);
            this.btnDeleteJavaVersion.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDeleteJavaVersion.Name = "btnDeleteJavaVersion";
            this.btnDeleteJavaVersion.Size = new System.Drawing.Size(117, 27);
            this.btnDeleteJavaVersion.TabIndex = 1;
            this.btnDeleteJavaVersion.Text = "Löschen";
            this.btnDeleteJavaVersion.UseVisualStyleBackColor = true;
            this.btnDeleteJavaVersion.Click += new System.EventHandler(this.BtnDeleteJavaVersion_Click);
            // 
            // lbVersions
            // 
            this.lbVersions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbVersions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lbVersions.FormattingEnabled = true;
            this.lbVersions.ItemHeight = 15;
            this.lbVersions.Location = new System.Drawing.Point(7, 22);
            this.lbVersions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lbVersions.Name = "lbVersions";
            this.lbVersions.ScrollAlwaysVisible = true;
            this.lbVersions.Size = new System.Drawing.Size(418, 169);
            this.lbVersions.Sorted = true;
            this.lbVersions.TabIndex = 0;
            // 
            // tabPageLauncherVersions
            // 
            this.tabPageLauncherVersions.Controls.Add(this.gbLauncherVersions);
            this.tabPageLauncherVersions.Location = new System.Drawing.Point(4, 24);
            this.tabPageLauncherVersions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageLauncherVersions.Name = "tabPageLauncherVersions";
            this.tabPageLauncherVersions.Size = new System.Drawing.Size(428, 460);
            this.tabPageLauncherVersions.TabIndex = 2;
            this.tabPageLauncherVersions.Text = "Launcher-Versionen";
            this.tabPageLauncherVersions.UseVisualStyleBackColor = true;
            // 
            // gbLauncherVersions
            // 
            this.gbLauncherVersions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbLauncherVersions.Controls.Add(this.btnOpenLauncherPath);
            this.gbLauncherVersions.Controls.Add(this.btnDeleteLauncherVersion);
            this.gbLauncherVersions.Controls.Add(this.lbLauncherVersions);
            this.gbLauncherVersions.Location = new System.Drawing.Point(4, 7);
            this.gbLauncherVersions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbLauncherVersions.Name = "gbLauncherVersions";
            this.gbLauncherVersions.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbLauncherVersions.Size = new System.Drawing.Size(433, 253);
            this.gbLauncherVersions.TabIndex = 0;
            this.gbLauncherVersions.TabStop = false;
            this.gbLauncherVersions.Text = "Launcher-Versionen";
            // 
            // btnOpenLauncherPath
            // 
            this.btnOpenLauncherPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenLauncherPath.Location = new System.Drawing.Point(298, 216);
            this.btnOpenLauncherPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnOpenLauncherPath.Name = "btnOpenLauncherPath";
            this.btnOpenLauncherPath.Size = new System.Drawing.Size(128, 27);
            this.btnOpenLauncherPath.TabIndex = 2;
            this.btnOpenLauncherPath.Text = "Ordnerpfad öffnen";
            this.btnOpenLauncherPath.UseVisualStyleBackColor = true;
            this.btnOpenLauncherPath.Click += new System.EventHandler(this.BtnOpenLauncherPath_Click);
            // 
            // btnDeleteLauncherVersion
            // 
            this.btnDeleteLauncherVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteLauncherVersion.Location = new System.Drawing.Point(7, 216);
            this.btnDeleteLauncherVersion.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDeleteLauncherVersion.Name = "btnDeleteLauncherVersion";
            this.btnDeleteLauncherVersion.Size = new System.Drawing.Size(117, 27);
            this.btnDeleteLauncherVersion.TabIndex = 1;
            this.btnDeleteLauncherVersion.Text = "Löschen";
            this.btnDeleteLauncherVersion.UseVisualStyleBackColor = true;
            this.btnDeleteLauncherVersion.Click += new System.EventHandler(this.BtnDeleteLauncherVersion_Click);
            // 
            // lbLauncherVersions
            // 
            this.lbLauncherVersions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbLauncherVersions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lbLauncherVersions.FormattingEnabled = true;
            this.lbLauncherVersions.ItemHeight = 15;
            this.lbLauncherVersions.Location = new System.Drawing.Point(7, 22);
            this.lbLauncherVersions.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lbLauncherVersions.Name = "lbLauncherVersions";
            this.lbLauncherVersions.ScrollAlwaysVisible = true;
            this.lbLauncherVersions.Size = new System.Drawing.Size(418, 169);
            this.lbLauncherVersions.TabIndex = 0;
            // 
            // tabPageServerList
            // 
            this.tabPageServerList.Controls.Add(this.gbServerList);
            this.tabPageServerList.Location = new System.Drawing.Point(4, 24);
            this.tabPageServerList.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.tabPageServerList.Name = "tabPageServerList";
            this.tabPageServerList.Size = new System.Drawing.Size(428, 460);
            this.tabPageServerList.TabIndex = 3;
            this.tabPageServerList.Text = "Serverliste";
            this.tabPageServerList.UseVisualStyleBackColor = true;
            // 
            // gbServerList
            // 
            this.gbServerList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gbServerList.Controls.Add(this.btnOpenServerListPath);
            this.gbServerList.Controls.Add(this.btnDeleteServerListEntry);
            this.gbServerList.Controls.Add(this.lbServerList);
            this.gbServerList.Location = new System.Drawing.Point(4, 7);
            this.gbServerList.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbServerList.Name = "gbServerList";
            this.gbServerList.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.gbServerList.Size = new System.Drawing.Size(433, 253);
            this.gbServerList.TabIndex = 0;
            this.gbServerList.TabStop = false;
            this.gbServerList.Text = "Serverliste";
            // 
            // btnOpenServerListPath
            // 
            this.btnOpenServerListPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenServerListPath.Location = new System.Drawing.Point(298, 216);
            this.btnOpenServerListPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnOpenServerListPath.Name = "btnOpenServerListPath";
            this.btnOpenServerListPath.Size = new System.Drawing.Size(128, 27);
            this.btnOpenServerListPath.TabIndex = 2;
            this.btnOpenServerListPath.Text = "Ordnerpfad öffnen";
            this.btnOpenServerListPath.UseVisualStyleBackColor = true;
            this.btnOpenServerListPath.Click += new System.EventHandler(this.BtnOpenServerListPath_Click);
            // 
            // btnDeleteServerListEntry
            // 
            this.btnDeleteServerListEntry.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDeleteServerListEntry.Location = new System.Drawing.Point(7, 216);
            this.btnDeleteServerListEntry.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnDeleteServerListEntry.Name = "btnDeleteServerListEntry";
            this.btnDeleteServerListEntry.Size = new System.Drawing.Size(117, 27);
            this.btnDeleteServerListEntry.TabIndex = 1;
            this.btnDeleteServerListEntry.Text = "Löschen";
            this.btnDeleteServerListEntry.UseVisualStyleBackColor = true;
            this.btnDeleteServerListEntry.Click += new System.EventHandler(this.BtnDeleteServerListEntry_Click);
            // 
            // lbServerList
            // 
            this.lbServerList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbServerList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.lbServerList.FormattingEnabled = true;
            this.lbServerList.ItemHeight = 15;
            this.lbServerList.Location = new System.Drawing.Point(7, 22);
            this.lbServerList.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lbServerList.Name = "lbServerList";
            this.lbServerList.ScrollAlwaysVisible = true;
            this.lbServerList.Size = new System.Drawing.Size(418, 169);
            this.lbServerList.TabIndex = 0;
            // 
            // pbGerman
            // 
            this.pbGerman.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbGerman.Image = ((System.Drawing.Image)(resources.GetObject("pbGerman.Image")));
            this.pbGerman.Location = new System.Drawing.Point(14, 524);
            this.pbGerman.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pbGerman.Name = "pbGerman";
            this.pbGerman.Size = new System.Drawing.Size(19, 18);
            this.pbGerman.TabIndex = 101;
            this.pbGerman.TabStop = false;
            this.pbGerman.Click += new System.EventHandler(this.PbGerman_Click);
            // 
            // pbEnglish
            // 
            this.pbEnglish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pbEnglish.Image = ((System.Drawing.Image)(resources.GetObject("pbEnglish.Image")));
            this.pbEnglish.Location = new System.Drawing.Point(40, 524);
            this.pbEnglish.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pbEnglish.Name = "pbEnglish";
            this.pbEnglish.Size = new System.Drawing.Size(19, 18);
            this.pbEnglish.TabIndex = 102;
            this.pbEnglish.TabStop = false;
            this.pbEnglish.Click += new System.EventHandler(this.PbEnglish_Click);
            // 
            // btnCheckUpdate
            // 
            this.btnCheckUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCheckUpdate.Location = new System.Drawing.Point(67, 521);
            this.btnCheckUpdate.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnCheckUpdate.Name = "btnCheckUpdate";
            this.btnCheckUpdate.Size = new System.Drawing.Size(133, 27);
            this.btnCheckUpdate.TabIndex = 103;
            this.btnCheckUpdate.Text = "Nach Updates suchen";
            this.btnCheckUpdate.UseVisualStyleBackColor = true;
            this.btnCheckUpdate.Click += new System.EventHandler(this.btnCheckUpdate_Click);
            // 
            // btnOpenLog
            // 
            this.btnOpenLog.Location = new System.Drawing.Point(7, 79);
            this.btnOpenLog.Name = "btnOpenLog";
            this.btnOpenLog.Size = new System.Drawing.Size(137, 23);
            this.btnOpenLog.TabIndex = 18;
            this.btnOpenLog.Text = "Protokoll anzeigen";
            this.btnOpenLog.UseVisualStyleBackColor = true;
            this.btnOpenLog.Click += new System.EventHandler(this.btnOpenLog_Click);
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(464, 562);
            this.Controls.Add(this.btnCheckUpdate);
            this.Controls.Add(this.pbEnglish);
            this.Controls.Add(this.pbGerman);
            this.Controls.Add(this.optionsTabControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Optionen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            this.optionsTabControl.ResumeLayout(false);
            this.tabPageSettings.ResumeLayout(false);
            this.gbOtherOptions.ResumeLayout(false);
            this.gbOtherOptions.PerformLayout();
            this.gbTrustStore.ResumeLayout(false);
            this.gbTrustStore.PerformLayout();
            this.gbWebLauncherSettings.ResumeLayout(false);
            this.gbWebLauncherSettings.PerformLayout();
            this.gbProxySettings.ResumeLayout(false);
            this.gbProxySettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbPasswordWarning)).EndInit();
            this.tabPageVersions.ResumeLayout(false);
            this.gbJavaVersions.ResumeLayout(false);
            this.tabPageLauncherVersions.ResumeLayout(false);
            this.gbLauncherVersions.ResumeLayout(false);
            this.tabPageServerList.ResumeLayout(false);
            this.gbServerList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbGerman)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEnglish)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
