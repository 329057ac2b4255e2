/*
 * Downloads launcher archives to local paths, shows progress on a form, and sends traffic through
 * a proxy built from the shared Options settings. One instance serves the whole process, and
 * LauncherForm must be set before DownloadFile runs, because that method writes status and
 * progress to it. LoadAndAddFilesToDownload queues a Java runtime entry and a launcher app entry
 * into downloadFiles. DownloadFile fetches one URL and blocks until it finishes, skips the fetch
 * when the target file already exists, and reports failure through the error flag rather than by
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace WebLauncher
{
    public sealed class LauncherFileDownloader
    {
        /// <summary>
        /// Cleared at the start of each DownloadFile and set only when the download throws. The
        /// exception is shown in a message box and then swallowed, so callers must read this flag
        /// after the call to learn whether the download failed.
        /// </summary>
        public bool error = false;

        public LauncherForm LauncherForm { get; set; }
        /// <summary>
        /// Filled by LoadAndAddFilesToDownload. Entries are only appended and never removed or
        /// checked, so calling that method twice queues each file twice.
        /// </summary>
        public readonly List<LauncherFile> downloadFiles = new List<LauncherFile>();
        public static LauncherFileDownloader Instance { get; } = new LauncherFileDownloader();
        /// <summary>
        /// The constructor is private, so Instance is the only object, and error, downloadFiles and
        /// LauncherForm are shared by every caller.
        /// </summary>
        private LauncherFileDownloader()
        {
        }
        public void DownloadFile(string urlAddress, string location)
        {
            error = false;
            // Any file already at the target path counts as downloaded. Its content is not
            // checked, the error flag stays false, and the form is not updated.
            if (File.Exists(location))
            {
                Program.WriteConsole("Skip Downloading - use existing ZIP: " + location);
                return;
            }

            if (Options.Instance.Console)
            {
                Program.WriteConsole($"Downloading {urlAddress}");
            }
            LauncherForm.UpdateProgressBar(ProgressBarStyle.Continuous);
            LauncherForm.UpdateInfoText($"{Launcher.ResourceManager.GetString("Loading")} Java...");
            Uri uri = new Uri(urlAddress);
            var configuredProxy = GetConfiguredProxy();
            // Wait blocks the calling thread until the download task ends. A fault inside the task
            // arrives wrapped in an AggregateException, and its Message is the text the box shows.
            using (var client = new HttpClientDownloadWithProgress(uri.AbsoluteUri, location, configuredProxy))
            {
                try
                {
                    // Creates the target's parent folder before the download starts, so the file
                    // can be written on the first run.
                    CreateParentDir(location);
                    // The handler is attached before StartDownload so that no early progress
                    // report is missed.
                    client.ProgressChanged += (totalFileSize, totalBytesDownloaded, progressPercentage) => ProgressChanged(totalFileSize, totalBytesDownloaded, progressPercentage);
                    client.StartDownload().Wait();
                }
                catch (Exception ex)
                {
                    Instance.error = true;
                    MessageBox.Show(ex.Message);
                }
            }
        }

        public static WebProxy GetConfiguredProxy()
        {
            if (!Options.Instance.DirectConnection && !Options.Instance.UseSystemProxies &&
                                    !String.IsNullOrWhiteSpace(Options.Instance.ProxyHostUrl))
            {
                var proxyHostName = Options.Instance.ProxyHostUrl.ToUpper().Replace(";DIRECT", string.Empty);
                if (!String.IsNullOrWhiteSpace(proxyHostName) &&
                    !String.IsNullOrWhiteSpace(Options.Instance.ProxyPort))
                {
                    var proxyUrl = $"http://{proxyHostName}:{Options.Instance.ProxyPort}";
                    if (Options.Instance.Console)
                    {
                        Program.WriteConsole($"Using Proxy: {proxyUrl}");
                    }
                    if (!String.IsNullOrWhiteSpace(Options.Instance.ProxyUser))
                    {
                        if (Options.Instance.Console)
                        {
                            Program.WriteConsole($"ProxyUser: {Options.Instance.ProxyUser}");
                            Program.WriteConsole($"ProxyPasswort set: {!String.IsNullOrWhiteSpace(Options.Instance.ProxyPassword)}");
                        }
                        return new WebProxy
                        {
                            Address = new Uri(proxyUrl),
                            BypassProxyOnLocal = false,
                            UseDefaultCredentials = false,
                            Credentials = new NetworkCredential(Options.Instance.ProxyUser, Options.Instance.ProxyPassword)
                        };
                    }
                    return new WebProxy
                    {
                        Address = new Uri(proxyUrl),
                        BypassProxyOnLocal = false,
                        UseDefaultCredentials = false
                    };
                }
                else if (!String.IsNullOrWhiteSpace(proxyHostName) &&
                         String.IsNullOrWhiteSpace(Options.Instance.ProxyPort))
                {
                    if (Options.Instance.Console)
                    {
                        Program.WriteConsole($"Using Proxy: http://{proxyHostName}");
                    }

                    if (!String.IsNullOrWhiteSpace(Options.Instance.ProxyUser))
                    {
                        return new WebProxy
                        {
                            Address = new Uri($"http://{proxyHostName}"),
                            BypassProxyOnLocal = false,
                            UseDefaultCredentials = false,
                            Credentials = new NetworkCredential(Options.Instance.ProxyUser, Options.Instance.ProxyPassword)
                        };
                    }

                    return new WebProxy
                    {
                        Address = new Uri($"http://{proxyHostName}"),
                        BypassProxyOnLocal = false,
                        UseDefaultCredentials = false
                    };
                }
            }
            // This point is also reached when the host is blank after ";DIRECT" is removed. In
            // every such case the result is a WebProxy with no address.
            if (Options.Instance.Console)
            {
                Program.WriteConsole("No Proxy used.");
            }

            return new WebProxy();
        }
        /// <summary>
        /// Converts bytes to megabytes with two decimals, so 5242880 bytes shows as 5.00. An
        /// unknown total size leaves the second figure empty, and a null percentage leaves the bar
        /// at its last value.
        /// </summary>
        private void ProgressChanged(long? totalFileSize, long totalBytesDownloaded, double? progressPercentage)
        {
            LauncherForm.UpdateDownloadedInfo(string.Format("{0} MB's / {1} MB's",
                (totalBytesDownloaded / 1024d / 1024d).ToString("0.00"),
                (totalFileSize / 1024d / 1024d)?.ToString("0.00")));
            if (progressPercentage != null)
                LauncherForm.UpdateProgressBar(Convert.ToInt32(progressPercentage));
        }
        public void LoadAndAddFilesToDownload(LauncherConfig launcherConfig, ServerDescriptor serverDescriptor)
        {
            // The "app-" prefix puts each server's launcher builds in their own folder under
            // SharedDir, and Options.GetLauncherVersions scans exactly these "app-*" folders.
            var launcherPath = "app-" + serverDescriptor.GetUrlHash();

            this.downloadFiles.Add(new LauncherFile("java/" + launcherConfig.javaVersion, ".zip",
                Path.Combine(Program.SharedDir, "java", launcherConfig.javaVersion), "JRE", true));
            this.downloadFiles.Add(new LauncherFile("app/" + launcherConfig.launcherVersion, ".zip",
                Path.Combine(Program.SharedDir, launcherPath, launcherConfig.launcherVersion), "Launcher", false));
        }
        /// <summary>
        /// FileInfo.Directory is null for a root path, so nothing is created then.
        /// DirectoryInfo.Create does nothing when the folder already exists.
        /// </summary>
        public static void CreateParentDir(string path)
        {
            var file = new FileInfo(path);
            file.Directory?.Create();
        }
    }
}
