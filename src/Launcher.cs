using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;

namespace WebLauncher
{
    /// <summary>
    /// Loads a server's configuration, installs its Java runtime and application below the shared
    /// folder, and starts the application.
    /// </summary>
    public class Launcher
    {
        private static ResourceManager? _resourceManager;

        private readonly string url;
        private readonly string launcherName;
        private readonly string? launcherArgs;

        /// <summary>
        /// German or English as Options.Instance.Language says, chosen on first use, because Main
        /// names this class before the directories that Options reads from are prepared.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get
            {
                return _resourceManager ??= new ResourceManager(
                    Options.Instance.Language == "en" ? "WebLauncher.en_local" : "WebLauncher.de_local",
                    Assembly.GetExecutingAssembly());
            }
            set { _resourceManager = value; }
        }

        /// <summary>
        /// Whether the registry lets the Options dialog show the validate-URL box.
        /// </summary>
        public static bool RegistryValidateSignature
        {
            get
            {
                using (RegistryKey? key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\RENNETIA\WebLauncher"))
                {
                    return Convert.ToInt32(key?.GetValue("ValidateSignature") ?? 0) != 0;
                }
            }
        }

        public Launcher(string url, string? launcherName, string? launcherArgs)
        {
            this.url = url;
            this.launcherName = launcherName ?? LauncherReference.DEFAULT_LAUNCHER_VERSION;
            this.launcherArgs = launcherArgs;
        }

        public void Run()
        {
            // The configuration request takes the same proxy as the downloads.
            WebRequest.DefaultWebProxy = LauncherFileDownloader.GetConfiguredProxy();
            LauncherConfig config = LauncherConfig.Load($"{url}/{launcherName}.xml");
            ServerDescriptor serverDescriptor = ServerList.instance.Add(url, launcherName, new Uri(url).Host)!;

            LauncherForm form = new();
            LauncherFileDownloader.Instance.LauncherForm = form;
            Exception? failure = null;
            // DownloadFile blocks until its download ends, so the work runs off the window's thread.
            form.Shown += async (sender, e) =>
            {
                try
                {
                    await Task.Run(() => Install(config, serverDescriptor));
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                form.Close();
            };
            Application.Run(form);

            if (failure != null)
            {
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        private void Install(LauncherConfig config, ServerDescriptor serverDescriptor)
        {
            LauncherFileDownloader downloader = LauncherFileDownloader.Instance;
            downloader.LoadAndAddFilesToDownload(config, serverDescriptor);

            foreach (LauncherFile file in downloader.downloadFiles)
            {
                if (Directory.Exists(file.directory))
                {
                    continue;
                }

                string zip = file.directory + file.extension;
                downloader.DownloadFile($"{config.urlBase}/{file.path}{file.extension}", zip);
                if (downloader.error)
                {
                    return;
                }

                Program.WriteConsole($"Unpacking {file.name} to {file.directory}");
                ZipFile.ExtractToDirectory(zip, file.directory);
                File.Delete(zip);
                // The Options dialog lists and deletes the installed versions by these files.
                File.WriteAllLines(Path.ChangeExtension(file.directory, "version"),
                    new[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Path.GetFileName(file.directory) });
            }

            string javaDirectory = downloader.downloadFiles.Find(f => f.isJava).directory;
            string appDirectory = downloader.downloadFiles.Find(f => !f.isJava).directory;
            string arguments = $"{Options.GetOptionsArgumentString()} -jar \"{Path.Combine(appDirectory, launcherName + ".jar")}\" {url} {launcherArgs}";
            Program.WriteConsole($"Starting javaw.exe {arguments}");
            Process.Start(new ProcessStartInfo(Path.Combine(javaDirectory, "bin", "javaw.exe"), arguments)
            {
                WorkingDirectory = appDirectory,
                UseShellExecute = false
            });
        }
    }
}
