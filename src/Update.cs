using System;
using System.Net;
using System.Reflection;
using System.Windows.Forms;

namespace WebLauncher
{
    public enum UpdateCheckOptions
    {
        Auto,
        Manuell
    }

    /// <summary>
    /// Asks the last used server for the newest version of this program.
    /// </summary>
    public static class Update
    {
        /// <summary>
        /// Reads "&lt;url&gt;/weblauncher.version": line one the newest version, line two where to
        /// get it. Returns whether a newer version than the running one is offered. Auto only logs
        /// an error, so a server without the file shows no box at every exit.
        /// </summary>
        public static bool Check(UpdateCheckOptions option)
        {
            ServerDescriptor? server = ServerList.instance.LastUsed;
            if (server == null)
            {
                return false;
            }

            try
            {
                string[] lines;
                using (WebClient client = new() { Proxy = LauncherFileDownloader.GetConfiguredProxy() })
                {
                    lines = client.DownloadString($"{server.url}/weblauncher.version").Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                }

                Version newest = new(lines[0].Trim());
                if (newest > Assembly.GetExecutingAssembly().GetName().Version)
                {
                    MessageBox.Show(string.Format(Launcher.ResourceManager.GetString("MessageUpdateAvailable")!, newest, lines[1].Trim()),
                        Launcher.ResourceManager.GetString("CheckUpdate"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                if (option == UpdateCheckOptions.Manuell)
                {
                    MessageBox.Show(Launcher.ResourceManager.GetString("MessageNoUpdate"),
                        Launcher.ResourceManager.GetString("CheckUpdate"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                if (option == UpdateCheckOptions.Manuell)
                {
                    ErrorHandler.LogError(ex);
                }
                else
                {
                    Program.WriteConsole($"Update check failed: {ex.Message}");
                }
            }
            return false;
        }
    }
}
