/*
 * Starts a launcher for a server address given on the command line, taken from a launcher file,
 * picked from a saved server list, or typed into a prompt. Before that, Main sets up the user and
 * shared directories and sends console output to a log file in the user directory. It also moves
 * an older serverlist.xml found one level below the user directory into the user directory itself.
 * ServerList keeps the saved servers in serverlist.xml in the user directory, and it can only be
 * used after Program has set UserDir. Whichever way Main ends, it runs an update check before the
 * application exits.
 */
using System.Diagnostics;
using System.Resources;
using System.Text;
using System.Xml;

namespace WebLauncher;

internal static class Program
{
    /// <summary>
    /// Message shown, with a title read from resources, when the operating system is not 64-bit;
    /// Main then returns without touching any directory.
    /// </summary>
    public const string NO_X86_SYSTEM_SUPPORT =
        "Der WebLauncher unterstützt nur 64 Bit Betriebssysteme. Der WebLauncher kann somit auf diesem System nicht genutzt werden.";

    /// <summary>
    /// Set only by PrepareDirectories; UserDir, the log file, the server list and the migration all
    /// depend on it, so it must run first.
    /// </summary>
    private static string? _userDir = null;
    /// <summary>
    /// Ends up as the first of up to three candidate folders that PrepareDirectories chooses.
    /// </summary>
    private static string? _sharedDir = null;
    /// <summary>
    /// Holds the directory setup messages, which are collected before the log file exists and
    /// written out later only when the Console option is on.
    /// </summary>
    private static string? _log = null;

    /// <summary>
    /// Path of weblauncher.log once RedirectConsoleToLog has run; null before that.
    /// </summary>
    public static string? LogFile { get; private set; } = null;
    public static string? UserDir
    {
        get { return _userDir!; }
    }

    public static string? SharedDir
    {
        get { return _sharedDir!; }
    }

    /// <summary>
    /// WinForms dialogs and forms need a single-threaded apartment.
    /// </summary>
    [STAThread]
    private static void Main(string[] args)
    {
        string? paramUrl = null;
        string? paramLauncherName = null;
        string? paramLauncherArgs = null;

        // Every early return below still passes through the finally block, so the update check
        // runs even after the options dialog, a cancelled selection or the 64-bit refusal.
        try
        {
            if (!Environment.Is64BitOperatingSystem)
            {
                // The title falls back to an empty string if the resource key is missing.
                _ = MessageBox.Show(
                    NO_X86_SYSTEM_SUPPORT,
                    Launcher.ResourceManager.GetString("NoSystemSupport") ?? "",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );
                Application.Exit();
                return;
            }

            // Directories come before the log redirect, because the log file path is built from
            // UserDir.
            PrepareDirectories();
            RedirectConsoleToLog();

            // Migration runs only when no serverlist.xml exists in the user directory yet; it must
            // run before ServerList.instance is first used, since that loads the file.
            CopyServerlistToUserDirIfNewer(SearchNewestServerlistXmlInUserDirSubDirectories(UserDir!));

            if (Options.Instance.Console is true)
            {
                // The directory messages were buffered in _log because the console had no log
                // target while they were created.
                WriteConsole(_log);
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args != null)
            {
                if (Options.Instance.Console is true)
                {
                    WriteConsole("WebLauncher Start-Arguments:");
                    if (args.Length is 0)
                    {
                        WriteConsole("No Start Arguments.");
                    }

                    for (int i = 0; i < args.Length; i++)
                    {
                        string argString = args[i]!;
                        WriteConsole($"Argument {i}: {argString}");
                    }
                }

                // "-options" as the first argument only opens the options dialog and ends; no
                // launcher is started.
                if (args.Length > 0 && args[0] == "-options")
                {
                    WriteConsole("Open WebLauncher Options.");
                    (new OptionsForm()).ShowDialog();
                    WriteConsole("Close WebLauncher Options.");
                    Application.Exit();
                    return;
                }

                // Arguments are positional: URL, launcher name, launcher arguments; missing ones
                // stay null.
                if (args.Length >= 1)
                {
                    paramUrl = args[0];
                }

                if (args.Length >= 2)
                {
                    paramLauncherName = args[1];
                }

                if (args.Length >= 3)
                {
                    paramLauncherArgs = args[2];
                }
            }

            // Ist die URL ein File
            if (paramUrl is not null)
            {
                try
                {
                    // A relative path or a string that is not a URI makes the constructor throw,
                    // and the empty catch below then keeps the argument as a plain URL.
                    Uri jUri = new Uri(paramUrl);

                    if (jUri.IsFile || paramUrl.EndsWith(".weblauncher"))
                    {
                        // Throws when neither file format parses; that is also caught below, and
                        // paramUrl stays as given.
                        AbstractFile result = ParseFile(jUri.AbsoluteUri);

                        if (result is LauncherReference launcherReference)
                        {
                            paramUrl = launcherReference.serverUrl;
                            paramLauncherName = launcherReference.launcherName;
                            paramLauncherArgs = launcherReference.launcherArgs;
                        }
                        else if (result is LauncherConfig launcherConfig)
                        {
                            // A LauncherConfig carries no arguments, so any third command-line
                            // argument is kept.
                            paramUrl = launcherConfig.urlBase;
                            paramLauncherName = launcherConfig.launcherName;
                        }
                    }

                }
                // URL ist keine File
                catch { }
            }

            // With no URL given, two or more saved servers open a selection form, exactly one is
            // used directly, and none leaves the URL unset.
            if (string.IsNullOrEmpty(paramUrl))
            {
                List<ServerDescriptor>? list = ServerList.instance.servers;
                if (list.Count > 1)
                {
                    ServerSelectForm serverSelectForm = new();
                    Application.Run(serverSelectForm);

                    ServerDescriptor? sel = serverSelectForm.selection;
                    // Closing the selection form without a choice ends the program.
                    if (sel != null)
                    {
                        paramUrl = sel.url;
                        paramLauncherName = sel.launcherName;
                        paramLauncherArgs = null;
                    }
                    else
                    {
                        Application.Exit();
                        return;
                    }

                }
                else if (list.Count == 1)
                {
                    paramUrl = list.First().url;
                    paramLauncherName = list.First().launcherName;
                    paramLauncherArgs = null;
                }
            }
            // The prompt appears only when the URL is still null, such as when no URL was given
            // and the server list is empty.
            if (paramUrl is null)
            {
                ServerPrompt prompt = new();
                if (prompt.ShowDialog() == DialogResult.OK)
                {
                    paramUrl = prompt.url;
                    paramLauncherName = prompt.launcherName;
                    paramLauncherArgs = null;
                }
                else
                {
                    Application.Exit();
                    return;
                }
            }

            Launcher launcher = new(paramUrl, paramLauncherName, paramLauncherArgs);
            launcher.Run();
        }
        catch (Exception ex)
        {
            // Catch all evil exceptions.
            ErrorHandler.LogError(ex);
        }
        finally
        {
            try
            {
                // Blocks until the update check finishes; its exceptions surface from Wait and are
                // logged, and the application exits either way.
                Task.Run(() => Update.Check(UpdateCheckOptions.Auto)).Wait();
            }
            catch (Exception updateEx)
            {
                ErrorHandler.LogError(updateEx);
            }
            finally
            {
                Application.Exit();
            }
        }
    }

    /// <summary>
    /// Moves the found file into the user directory only when no serverlist.xml is there yet. An
    /// empty path or a file that has vanished is logged and skipped. A failed move is logged and
    /// does not stop startup.
    /// </summary>
    private static void CopyServerlistToUserDirIfNewer(string? serverlistFile)
    {
        string serverlist = Path.Combine(UserDir!, "serverlist.xml");

        if (File.Exists(serverlist))
        {
            return;
        }

        if (String.IsNullOrWhiteSpace(serverlistFile))
        {
            WriteConsole("No serverlist to migrate found.");
            return;
        }

        if (!File.Exists(serverlistFile))
        {
            WriteConsole($"File \"{serverlistFile}\" doesn't exsists. Migration not possible.");
            return;
        }

        try
        {
            File.Move(serverlistFile, serverlist);
        }
        catch (Exception ex)
        {
            WriteConsole($"Error caused by moving File from {serverlistFile} to {serverlist}!");
            WriteConsole(ex.Message + Environment.NewLine + ex.StackTrace);
        }

        WriteConsole($"Found existing serverlist in {serverlistFile} and moved it to {serverlist}");

        return;
    }

    /// <summary>
    /// Looks for serverlist.xml only in the direct subdirectories of userDir, not in userDir itself
    /// and not deeper. If several are found, it picks the one with the latest write time. It
    /// returns an empty string when none is found or the directory is missing.
    /// </summary>
    private static string SearchNewestServerlistXmlInUserDirSubDirectories(string userDir)
    {
        string newestFilename = string.Empty;
        List<FileInfo> files = new List<FileInfo>();

        if (Directory.Exists(userDir))
        {
            foreach (string dir in Directory.EnumerateDirectories(userDir))
            {
                string[] list = Directory.GetFiles(dir, "serverlist.xml");

                foreach (string file in list)
                {
                    files.Add(new FileInfo(file));
                }
            }
        }

        if (files.Count > 0)
        {
            newestFilename = files.OrderByDescending((FileInfo s) => s.LastWriteTime).Select((FileInfo s) => s.FullName).First()!;
        }

        return newestFilename;
    }

    /// <summary>
    /// Tries LauncherReference first and then LauncherConfig, ignoring each one's exception. A file
    /// that both accept is therefore treated as a reference.
    /// </summary>
    private static AbstractFile ParseFile(string paramUrl)
    {
        try
        {
            return LauncherReference.Load(paramUrl);
        }
        catch { }

        try
        {
            return LauncherConfig.Load(paramUrl);
        }
        catch { }

        throw new ArgumentException("File not parseable!");
    }

    /// Prepares the working directories
    private static void PrepareDirectories()
    {
        StringBuilder sb = new();

        // On first run, a stored OptionsPath is derived and saved so that later runs reuse the
        // same user directory.
        if (string.IsNullOrWhiteSpace(global::WebLauncher.Properties.Settings.Default.OptionsPath))
        {
            string path = Application.UserAppDataPath;
            int versionLength = Application.ProductVersion.Length;
            // Strips the version segment from the end of the path; for example "...\Product\1.2.3"
            // with version "1.2.3" (5 characters) becomes "...\Product\", keeping the trailing
            // separator.
            _userDir = path.Substring(0, path.Length - versionLength);

            global::WebLauncher.Properties.Settings.Default.OptionsPath = _userDir;
            global::WebLauncher.Properties.Settings.Default.Save();
        }
        else
        {
            _userDir = global::WebLauncher.Properties.Settings.Default.OptionsPath;
        }
        sb.AppendLine($"{DateTime.Now} User Directory: {_userDir}");

        if (!Directory.Exists(_userDir))
        {
            sb.AppendLine($"{DateTime.Now} User Directory does not exsits.");
            _ = Directory.CreateDirectory(_userDir);
            sb.AppendLine($"{DateTime.Now} User Directory created.");
        }

        // First choice for the shared folder is under the machine-wide application data folder.
        _sharedDir = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "RENNETIA",
            "Launcher"
        );

        Uri uri = new(_sharedDir);
        // A UNC location is replaced by the local per-user application data path before its access
        // is checked.
        if (uri.IsUnc)
        {
            sb.AppendLine($"Folder is UNC-Path and cannot be used: {_sharedDir}");
            _sharedDir = Application.LocalUserAppDataPath;
            sb.AppendLine($"Changing to LocalAppdata: {_sharedDir}");
        }
        sb.AppendLine($"Checking folder permission {_sharedDir}");

        // If the folder cannot be written, the code falls back to the roaming per-user application
        // data folder and then checks that one.
        if (!CheckAccess(SharedDir!))
        {
            sb.AppendLine($"{DateTime.Now} Folder permission denied.");
            _sharedDir = Path.Combine
            (
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "RENNETIA",
                "Launcher"
            );

            Uri commonAppUri = new(_sharedDir);
            if (commonAppUri.IsUnc)
            {
                sb.AppendLine($"Folder is UNC-Path and cannot be used: {_sharedDir}");
                _sharedDir = Application.LocalUserAppDataPath;
                sb.AppendLine($"Changing to LocalAppdata: {_sharedDir}");
            }

            sb.AppendLine($"{DateTime.Now} Checking folder Permission {_sharedDir}");
            if (!CheckAccess(SharedDir!))
            {
                sb.AppendLine($"{DateTime.Now} Folder permission denied.");
                // Last fallback; this folder is used without a further access check.
                _sharedDir = Application.UserAppDataPath;
            }
        }

        sb.Append($"{DateTime.Now} Using: {_sharedDir}");
        // Later relative paths resolve against the user directory.
        Environment.CurrentDirectory = _userDir;
        _log = sb.ToString();
    }

    /// <summary>
    /// Checks whether a directory can be written to and creates it if it doesn't exist yet
    /// </summary>
    private static bool CheckAccess(string directory)
    {
        // Write access is proven by creating the folder, widening its permissions, and then
        // creating and deleting an empty file named after the current tick count. Any exception in
        // these steps returns false.
        try
        {
            _ = Directory.CreateDirectory(directory);
            LauncherFile.GrantPublicAccessForDirectory(directory);
            string path = Path.Combine(directory, DateTime.Now.Ticks.ToString() + ".txt");
            File.OpenWrite(path).Close();
            File.Delete(path);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// Redirects the console output to a log file inside the user directory
    private static void RedirectConsoleToLog()
    {
        try
        {
            LogFile = Path.Combine(UserDir!, "weblauncher.log");
            // Opens weblauncher.log in append mode; AutoFlush writes each line at once, so the log
            // is complete even if the process ends abruptly. Standard output and standard error
            // share this writer. If opening fails, the console is left as it was, with no message.
            StreamWriter sw = new(LogFile, true)
            {
                AutoFlush = true
            };
            Console.SetOut(sw);
            Console.SetError(sw);
        }
        catch { }
    }

    public static void WriteConsole(string? line)
    {
        // Every line gets a local timestamp prefix.
        Console.WriteLine(DateTime.Now.ToString() + " " + line);
    }
}

/// <summary>
/// One saved server entry; fields read from XML stay null when their element or attribute is
/// missing.
/// </summary>
public class ServerDescriptor
{
    public string id;
    public string name;
    public string url;
    public string launcherName;

    public override string ToString()
    {
        return $"{name} ({url})";
    }

    /// <summary>
    /// A missing URL becomes an empty string. The URL bytes in the platform default encoding are
    /// hashed with MD5, and the 16-byte digest fits the Guid constructor exactly. This gives a
    /// stable GUID-shaped string per URL.
    /// </summary>
    public string GetUrlHash()
    {
        url ??= String.Empty;
        byte[] urlData = System.Text.Encoding.Default.GetBytes(url);
        System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();

        return new Guid(md5.ComputeHash(urlData)).ToString();
    }
}

/// <summary>
/// The instance is created on first access of the type, because the explicit static constructor
/// makes initialization lazy. Its constructor loads serverlist.xml at once, so Program.UserDir must
/// already be set by then.
/// </summary>
internal class ServerList
{
    private ServerList()
    {
        Load();
    }
    public static readonly ServerList instance = new();
    static ServerList() { }
    private FileInfo? dataFile;

    public string? lastUsedId;
    public readonly List<ServerDescriptor> servers = new();

    private FileInfo GetDataFile()
    {
        // The path is fixed on first use and reused afterwards, even if UserDir changes later.
        dataFile ??= new FileInfo(Path.Combine(Program.UserDir!, "serverlist.xml"));
        return dataFile;
    }

    /// <summary>
    /// Clears the id and the list before reading, so a missing file leaves an empty list and no
    /// last-used id.
    /// </summary>
    public void Load()
    {
        FileInfo fileInfo;

        lastUsedId = null;
        servers.Clear();
        fileInfo = GetDataFile();
        if (!fileInfo.Exists)
        {
            return;
        }
        else
        {
            try
            {
                XmlDocument xmlDocument = new();
                xmlDocument.Load(fileInfo.FullName);

                lastUsedId = xmlDocument.SelectSingleNode("/servers/@lastUsed")?.Value;

                foreach (XmlNode server in xmlDocument.SelectNodes("/servers/server")!)
                {
                    ServerDescriptor serverDescriptor = new()
                    {
                        id = server.SelectSingleNode("@id")?.Value!,
                        name = server.SelectSingleNode("name")?.InnerText!,
                        url = server.SelectSingleNode("url")?.InnerText!,
                        launcherName = server.SelectSingleNode("launcherName")?.InnerText!
                    };

                    servers.Add(serverDescriptor);
                }
            }
            catch (XmlException ex)
            {
                Program.WriteConsole("Error: XML-File " + fileInfo.FullName + " is not valid!");
                Program.WriteConsole(ex.Message + Environment.NewLine + ex.StackTrace);
                // A file that is not valid XML is renamed aside so the next load starts empty; for
                // example "...\serverlist.xml" becomes "...\serverlist_invalid_<guid>.xml".
                // Replace removes every ".xml" in the full path, not only the extension.
                string newFileName = fileInfo.FullName.Replace(".xml", "") + "_invalid_" + Guid.NewGuid().ToString() + ".xml";
                File.Move(fileInfo.FullName, newFileName);
                Program.WriteConsole($"XML-File {fileInfo.FullName} renamed to {newFileName}.");
            }
            catch (Exception ex2)
            {
                // Other errors are only logged; any servers added before the failure stay in the
                // list.
                Program.WriteConsole("Error: Exception while loading XML-File " + fileInfo.FullName + "!");
                Program.WriteConsole(ex2.Message + Environment.NewLine + ex2.StackTrace);
            }
        }
    }

    /// <summary>
    /// Rewrites the whole file from memory, storing the last-used id as an attribute of the root
    /// element and each server as a child element with its name, URL and launcher name.
    /// </summary>
    public void Save()
    {
        XmlDocument xmlDocument = new();
        XmlNode declaration = xmlDocument.CreateXmlDeclaration("1.0", "UTF-8", null);
        xmlDocument.AppendChild(declaration);

        XmlElement serversElement = xmlDocument.CreateElement("servers");
        serversElement.SetAttribute("lastUsed", lastUsedId);
        xmlDocument.AppendChild(serversElement);

        foreach (ServerDescriptor server in servers)
        {
            XmlElement serverElement = xmlDocument.CreateElement("server");
            serverElement.SetAttribute("id", server.id);

            XmlElement nameElement = xmlDocument.CreateElement("name");
            nameElement.AppendChild(xmlDocument.CreateTextNode(server.name));
            serverElement.AppendChild(nameElement);

            XmlElement urlElement = xmlDocument.CreateElement("url");
            urlElement.AppendChild(xmlDocument.CreateTextNode(server.url));
            serverElement.AppendChild(urlElement);

            XmlElement launcherNameElement = xmlDocument.CreateElement("launcherName");
            launcherNameElement.AppendChild(xmlDocument.CreateTextNode(server.launcherName));
            serverElement.AppendChild(launcherNameElement);

            serversElement.AppendChild(serverElement);
        }

        xmlDocument.Save(GetDataFile().FullName);
    }

    /// <summary>
    /// Searches the list by id and returns null when no id is set or no entry matches it.
    /// </summary>
    public ServerDescriptor? LastUsed
    {
        get
        {
            if (lastUsedId == null)
            {
                return null;
            }
            foreach (ServerDescriptor server in servers)
            {
                if (lastUsedId.Equals(server.id))
                {
                    return server;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Needs an exact, case-sensitive match on both the URL and the launcher name; a null launcher
    /// name matches only entries whose launcher name is also null.
    /// </summary>
    public ServerDescriptor? Find(string url, string launcherName)
    {
        foreach (ServerDescriptor server in servers)
        {
            if (url == server.url && launcherName == server.launcherName)
            {
                return server;
            }
        }
        return null;
    }

    /// <summary>
    /// An empty or null URL returns null and saves nothing. An existing URL and launcher pair is
    /// reused and only renamed. Either way, the entry becomes the last used one and the file is
    /// saved right away.
    /// </summary>
    public ServerDescriptor? Add(string? url, string? launcherName, string? name)
    {
        if (url == null || url.Length == 0)
        {
            return null;
        }

        ServerDescriptor? serverDescriptor = Find(url, launcherName!);
        if (serverDescriptor == null)
        {
            serverDescriptor = new()
            {
                id = Guid.NewGuid().ToString(),
                url = url,
                launcherName = launcherName!,
            };
            servers.Add(serverDescriptor);
        }

        serverDescriptor.name = name!;

        lastUsedId = serverDescriptor.id;
        Save();
        return serverDescriptor;
    }

    public void Delete(string? url, string? launcherName)
    {
        if (url == null || url.Length == 0)
        {
            return;
        }

        ServerDescriptor? serverDescriptor = Find(url, launcherName!);
        if (serverDescriptor == null)
        {
            return;
        }

        // When the deleted entry is the last used one, the mark moves to the first other entry in
        // list order. If it was the only entry, the mark is cleared.
        if (LastUsed != null && LastUsed.id == serverDescriptor.id)
        {
            if (servers.Count > 1)
            {
                foreach (ServerDescriptor server in servers)
                {
                    if (LastUsed.id != server.id)
                    {
                        lastUsedId = server.id;
                        break;
                    }
                }
            }
            else
            {
                lastUsedId = null;
            }
        }

        _ = servers.Remove(serverDescriptor);
        Save();

        // Updates an open selection form so that it stops showing the removed entry.
        ServerSelectForm.Instance?.RefreshComponents();
    }
}
