/*
 * Holds the launcher settings in a singleton built on first use. When no Options.json exists in
 * the user folder, proxy and Java settings are migrated from three machine-level environment
 * variables and written to that file. The file is then read back into the properties. Saving maps
 * the properties into a list of Java options, and GetOptionsArgumentString turns the stored file
 * into a string of -D arguments. The constructor also lists installed Java folders, launcher
 * builds and configured servers, keeping private lists that map a selection index to a path or an
 * id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace WebLauncher
{
    public class Options
    {
        /// <summary>
        /// Names of the machine environment variables, read only during migration.
        /// </summary>
        public const string WEBLAUNCHER_JAVA_TOOL_OPTIONS = "RENNETIA_WEBLAUNCHER_JAVA_TOOL_OPTIONS";
        public const string WEBLAUNCHER_OPTIONS = "RENNETIA_WEBLAUNCHER_OPTIONS";
        public const string WEBLAUNCHER_LANGUAGE = "RENNETIA_WEBLAUNCHER_LANGUAGE";

        /// <summary>
        /// Keys matched exactly and case-sensitively against tokens split from the environment
        /// variables and against option names stored in the file.
        /// </summary>
        private const string USE_SYSTEM_PROXIES = "-Djava.net.useSystemProxies";
        private const string HTTP_PROXY_HOST = "-Dhttp.proxyHost";
        private const string HTTPS_PROXY_HOST = "-Dhttps.proxyHost";
        private const string HTTP_PROXY_PORT = "-Dhttp.proxyPort";
        private const string HTTPS_PROXY_PORT = "-Dhttps.proxyPort";
        private const string PROXY_USER = "-Dhttp.proxyUser";
        private const string PROXY_PASSWORD = "-Dhttp.proxyPassword";
        private const string JAVAX_NET_SSL_TRUST_STORE = "-Djavax.net.ssl.trustStore";
        private const string VALIDATE_URL = "-Dveda.net.validateUrl";
        private const string CONSOLE = "-console";
        private const string LANGUAGE = "-language";

        /// <summary>
        /// Index-aligned with LauncherVersions: the display text at position i there belongs to the
        /// folder path at position i here, and GetLauncherVersionPath depends on this.
        /// </summary>
        private List<string> _LauncherVersions;
        /// <summary>
        /// Index-aligned with LauncherServerList in the same way, holding server ids for
        /// GetLauncherServerId.
        /// </summary>
        private List<string> _LauncherServerList;

        public static readonly string WEBLAUNCHER_OPTIONS_FILENAME = "Options.json";
        public static readonly Options Instance = new Options();
        /// <summary>
        /// An explicit static constructor stops the type from being marked beforefieldinit, so
        /// Instance is built when the class is first used and not earlier.
        /// </summary>
        static Options() { }
        public readonly string JAVA_PATH = Path.Combine(Program.SharedDir, "java");
        public readonly string LAUNCHER_PATH = Program.SharedDir;
        public bool DirectConnection { get; set; }
        public bool UseSystemProxies { get; set; }
        public string? ProxyHostUrl { get; set; }
        public string? ProxyPort { get; set; }
        public bool UseSsl { get; set; }
        public string? ProxyUser { get; set; }
        public string? ProxyPassword { get; set; }
        public string? SslTrustStore { get; set; }
        public string OtherOptions { get; set; }
        public bool Console { get; set; }
        public bool ValidateUrl { get; set; }
        public string? Language { get; set; }
        public List<string> JavaVersions { get; set; }
        public List<string> LauncherVersions { get; set; }
        public List<string> LauncherServerList { get; set; }
        private string JavaToolOptions { get; set; }
        private string WebLauncherOptions { get; set; }
        private string WebLauncherLanguage { get; set; }
        /// <summary>
        /// Migration must run first because it creates the file only when it is absent. Reading the
        /// file afterwards then overwrites the migrated values with what was actually saved, so
        /// both paths end in the same state.
        /// </summary>
        private Options()
        {
            string optionsJsonFile = Path.Combine(Program.UserDir, WEBLAUNCHER_OPTIONS_FILENAME);
            MigrateOptionsFromEnvironmentVariables(optionsJsonFile);
            GetOptionsFromFile(optionsJsonFile);
            GetJavaVersions();
            GetLauncherVersions();
            GetServerList();
        }
        private void MigrateOptionsFromEnvironmentVariables(string optionsJsonFile)
        {
            // Once the file exists, the environment variables are never read again, even if they
            // change.
            if (File.Exists(optionsJsonFile))
            {
                return;
            }
            // Only machine-level variables are read; user or process variables are ignored, and a
            // missing variable counts as empty.
            JavaToolOptions = Environment.GetEnvironmentVariable(WEBLAUNCHER_JAVA_TOOL_OPTIONS, EnvironmentVariableTarget.Machine);
            if (JavaToolOptions == null)
                JavaToolOptions = string.Empty;

            WebLauncherOptions = Environment.GetEnvironmentVariable(WEBLAUNCHER_OPTIONS, EnvironmentVariableTarget.Machine);
            if (WebLauncherOptions == null)
                WebLauncherOptions = string.Empty;

            WebLauncherLanguage = Environment.GetEnvironmentVariable(WEBLAUNCHER_LANGUAGE, EnvironmentVariableTarget.Machine);
            if (WebLauncherLanguage == null)
                WebLauncherLanguage = string.Empty;

            // Reset here because each of the three extraction passes appends to it.
            OtherOptions = string.Empty;

            // The passes run in this order, so a key set in a later variable overrides the same
            // key from an earlier one.
            ExtractOptionsFromEnvironmentVariable(JavaToolOptions);
            ExtractOptionsFromEnvironmentVariable(WebLauncherOptions);
            ExtractOptionsFromEnvironmentVariable(WebLauncherLanguage);

            SaveOptionsToFileFromMigatrion(optionsJsonFile);
        }
        private void ExtractOptionsFromEnvironmentVariable(string environmentVariable)
        {
            var builder = new StringBuilder();
            // Splits on both '=' and space, so "-Dhttp.proxyHost=proxy -Dhttp.proxyPort=8080"
            // becomes the tokens -Dhttp.proxyHost, proxy, -Dhttp.proxyPort and 8080. A known key
            // takes the next token as its value through ++i, and ElementAtOrDefault gives null
            // when the key is the last token.
            var args = environmentVariable.Split(new[] { '=', ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case USE_SYSTEM_PROXIES:
                        // Convert.ToBoolean returns false for null and throws FormatException for
                        // text other than true or false in any case.
                        UseSystemProxies = Convert.ToBoolean(args.ElementAtOrDefault(++i));
                        break;
                    case HTTP_PROXY_HOST:
                        ProxyHostUrl = args.ElementAtOrDefault(++i);
                        break;
                    // Only the fact that SSL is used is kept from the https keys, and their value
                    // token is skipped. Host and port come from the http keys alone.
                    case HTTPS_PROXY_HOST:
                        UseSsl = true;
                        i++;
                        break;
                    case HTTPS_PROXY_PORT:
                        UseSsl = true;
                        i++;
                        break;
                    case HTTP_PROXY_PORT:
                        ProxyPort = args.ElementAtOrDefault(++i);
                        break;
                    case PROXY_USER:
                        ProxyUser = args.ElementAtOrDefault(++i);
                        break;
                    case PROXY_PASSWORD:
                        ProxyPassword = args.ElementAtOrDefault(++i);
                        break;
                    case JAVAX_NET_SSL_TRUST_STORE:
                        SslTrustStore = args.ElementAtOrDefault(++i);
                        break;
                    case VALIDATE_URL:
                        ValidateUrl = Convert.ToBoolean(args.ElementAtOrDefault(++i));
                        break;
                    // This flag takes no value, so no token is consumed.
                    case CONSOLE:
                        Console = true;
                        break;
                    case LANGUAGE:
                        Language = args.ElementAtOrDefault(++i);
                        break;
                    default:
                        // Rebuilds unknown tokens: those starting with "-" open a new option after
                        // a space, and any other token is joined with '='. For example, "-Xmx512m
                        // -Da=b" gives " -Xmx512m -Da=b".
                        if (args[i].StartsWith("-"))
                            builder.Append($" {args[i]}");
                        else
                            builder.Append($"={args[i]}");
                        break;
                }
            }
            this.OtherOptions += builder.ToString();
        }
        private void SaveOptionsToFileFromMigatrion(string file)
        {
            // Passes this because the constructor is still running, so the static Instance field
            // has not been assigned yet.
            SaveOptionsToFile(file, this);
        }
        public static void SaveOptionsToFile(string file)
        {
            SaveOptionsToFile(file, Instance);
        }
        /// <summary>
        /// Builds the stored form from a settings object. The console flag becomes StartParameter,
        /// and ValidateUrl is stored as its own field instead of as a Java option.
        /// </summary>
        private static void SaveOptionsToFile(string file, Options options)
        {
            WebLauncherOptions weblOptions = new WebLauncherOptions();
            if (options.Console)
                weblOptions.StartParameter = CONSOLE;

            weblOptions.Language = options.Language;

            weblOptions.JavaOptions = new List<JavaOption>();

            weblOptions.ValidateUrl = options.ValidateUrl;

            // Written only when true, with the value "true".
            if (options.UseSystemProxies)
                weblOptions.JavaOptions.Add(new JavaOption { Option = USE_SYSTEM_PROXIES, Value = options.UseSystemProxies.ToString().ToLower() });

            // With a direct connection, no host or port entries are written at all.
            if (options.DirectConnection)
            {
                weblOptions.DirectConnection = options.DirectConnection;
            }
            else
            {
                // With SSL, both the https and the http host and port entries are written with the
                // same values. Reading them back sets UseSsl and assigns the same host and port
                // again.
                if (options.UseSsl)
                {
                    if (!String.IsNullOrWhiteSpace(options.ProxyHostUrl))
                        weblOptions.JavaOptions.Add(new JavaOption { Option = HTTPS_PROXY_HOST, Value = options.ProxyHostUrl });

                    if (!String.IsNullOrWhiteSpace(options.ProxyPort))
                        weblOptions.JavaOptions.Add(new JavaOption { Option = HTTPS_PROXY_PORT, Value = options.ProxyPort });
                }
                if (!String.IsNullOrWhiteSpace(options.ProxyHostUrl))
                    weblOptions.JavaOptions.Add(new JavaOption { Option = HTTP_PROXY_HOST, Value = options.ProxyHostUrl });

                if (!String.IsNullOrWhiteSpace(options.ProxyPort))
                    weblOptions.JavaOptions.Add(new JavaOption { Option = HTTP_PROXY_PORT, Value = options.ProxyPort });
            }

            // User, password and trust store are written whatever the connection mode is.
            if (!String.IsNullOrWhiteSpace(options.ProxyUser))
                weblOptions.JavaOptions.Add(new JavaOption { Option = PROXY_USER, Value = options.ProxyUser });

            if (!String.IsNullOrWhiteSpace(options.ProxyPassword))
                weblOptions.JavaOptions.Add(new JavaOption { Option = PROXY_PASSWORD, Value = options.ProxyPassword });

            if (!string.IsNullOrWhiteSpace(options.SslTrustStore))
                weblOptions.JavaOptions.Add(new JavaOption { Option = JAVAX_NET_SSL_TRUST_STORE, Value = options.SslTrustStore });

            // Only tokens starting with "-" are kept. Each is split on '=', the first part becomes
            // the key and the rest is joined again with '=', so "-Da=b=c" becomes option -Da with
            // value b=c. A token with no '=' gets an empty value.
            var split = options.OtherOptions.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < split.Length; i++)
            {
                if (split[i].StartsWith("-"))
                {
                    var otherArgs = split[i].Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries);
                    if (otherArgs.Length > 1)
                    {
                        // GetOptionsFromFile adds "-Dveda.net.validateUrl=false" to OtherOptions,
                        // and skipping it here keeps it out of the stored Java options while 354
                        // records it. A bare key with no '=' is not skipped and goes through 411.
                        if (otherArgs[0] != VALIDATE_URL) // NOT APPLY VALIDATE_URL here, it´s a special option
                        {
                            var otherValues = new StringBuilder();
                            for (int n = 1; n < otherArgs.Length; n++)
                            {
                                if (n > 1 && otherArgs.Length > 2)
                                    otherValues.Append("=");
                                otherValues.Append(otherArgs[n]);
                            }
                            weblOptions.JavaOptions.Add(new JavaOption { Option = otherArgs[0], Value = otherValues.ToString() });
                        }
                    }
                    else
                    {
                        weblOptions.JavaOptions.Add(new JavaOption { Option = otherArgs[0], Value = string.Empty });
                    }
                }
            }

            string jsonString = JsonSerializer.Serialize(weblOptions);
            // Replaces the whole file with JSON from the default serializer settings.
            File.WriteAllText(file, jsonString);
        }

        /// <summary>
        /// Does nothing when the file is missing. Any language other than "de" or "en", including
        /// null, becomes "de".
        /// </summary>
        private void GetOptionsFromFile(string optionsJsonFile)
        {
            if (File.Exists(optionsJsonFile))
            {
                string jsonString = File.ReadAllText(optionsJsonFile);
                WebLauncherOptions weblOptions = JsonSerializer.Deserialize<WebLauncherOptions>(jsonString);

                Language = weblOptions.Language;
                if (Language != "de" && Language != "en")
                    Language = "de"; // AVOID WRONG LANGUAGE CONFIG

                if (weblOptions.StartParameter == CONSOLE)
                    Console = true;

                var otherArgsCache = new StringBuilder();
                foreach (var option in weblOptions.JavaOptions)
                {
                    // When several entries set the same property, the last one in the list wins.
                    // Both port keys set ProxyPort, and only the https host sets UseSsl.
                    switch (option.Option)
                    {
                        case USE_SYSTEM_PROXIES:
                            UseSystemProxies = Convert.ToBoolean(option.Value);
                            break;
                        case HTTP_PROXY_HOST:
                            ProxyHostUrl = option.Value;
                            break;
                        case HTTPS_PROXY_HOST:
                            ProxyHostUrl = option.Value;
                            UseSsl = true;
                            break;
                        case HTTP_PROXY_PORT:
                            ProxyPort = option.Value;
                            break;
                        case HTTPS_PROXY_PORT:
                            ProxyPort = option.Value;
                            break;
                        case PROXY_USER:
                            ProxyUser = option.Value;
                            break;
                        case PROXY_PASSWORD:
                            ProxyPassword = option.Value;
                            break;
                        case JAVAX_NET_SSL_TRUST_STORE:
                            SslTrustStore = option.Value;
                            break;
                        // Unrecognised options are kept as text, as " key" or " key=value", for
                        // display and for saving again.
                        default:
                            if (String.IsNullOrWhiteSpace(option.Value))
                                otherArgsCache.Append($" {option.Option}");
                            else
                                otherArgsCache.Append($" {option.Option}={option.Value}");
                            break;
                    }
                }
                this.ValidateUrl = weblOptions.ValidateUrl;
                // A false ValidateUrl also appears in OtherOptions as text, and saving removes it
                // again through the check at 397.
                if (!this.ValidateUrl)
                    otherArgsCache.Append($" {VALIDATE_URL}={this.ValidateUrl.ToString().ToLower()}");

                DirectConnection = weblOptions.DirectConnection;
                // Proxy fields are cleared to empty strings in memory only. A later save then
                // writes no user or password, and no host or port when the connection is direct.
                if (DirectConnection || UseSystemProxies)
                {
                    ProxyHostUrl = string.Empty;
                    ProxyPort = string.Empty;
                    ProxyUser = string.Empty;
                    ProxyPassword = string.Empty;
                }
                OtherOptions = otherArgsCache.ToString();
            }
        }
        /// <summary>
        /// Reads the file again instead of using the properties, apart from the two connection
        /// flags. A file holding a proxy host and port gives " -Dhttp.proxyHost=proxy
        /// -Dhttp.proxyPort=8080 ", with a leading and a trailing space. When no file exists, the
        /// result is an empty string.
        /// </summary>
        public static string GetOptionsArgumentString()
        {
            var strBuilder = new StringBuilder();
            string optionsJsonFile = Path.Combine(Program.UserDir, WEBLAUNCHER_OPTIONS_FILENAME);

            if (File.Exists(optionsJsonFile))
            {
                string jsonString = File.ReadAllText(optionsJsonFile);
                WebLauncherOptions weblOptions = JsonSerializer.Deserialize<WebLauncherOptions>(jsonString);

                foreach (var option in weblOptions.JavaOptions)
                {
                    // Only host, port, user and password entries are dropped; the system-proxy and
                    // trust store entries are still passed on.
                    if (Instance.UseSystemProxies || Instance.DirectConnection)
                    {
                        if (option.Option == HTTP_PROXY_HOST ||
                            option.Option == HTTP_PROXY_PORT ||
                            option.Option == HTTPS_PROXY_HOST ||
                            option.Option == HTTPS_PROXY_PORT ||
                            option.Option == PROXY_USER ||
                            option.Option == PROXY_PASSWORD)
                        {
                            continue;
                        }
                    }

                    if (String.IsNullOrWhiteSpace(option.Value))
                    {
                        strBuilder.Append($" {option.Option}");
                    }
                    else
                    {
                        strBuilder.Append($" {option.Option}={option.Value}");
                    }
                }

                if (!weblOptions.ValidateUrl)
                {
                    strBuilder.Append($" {VALIDATE_URL}={weblOptions.ValidateUrl.ToString().ToLower()}");
                }

                strBuilder.Append(' ');
            }
            return strBuilder.ToString();
        }
        /// <summary>
        /// Folder names under SharedDir/java, matching the javaVersion folders the downloader
        /// unpacks into. The list is empty when the folder is missing.
        /// </summary>
        public void GetJavaVersions()
        {
            this.JavaVersions = new List<string>();

            if (Directory.Exists(JAVA_PATH))
            {
                DirectoryInfo inf = new DirectoryInfo(JAVA_PATH);
                this.JavaVersions = inf.GetDirectories().Select(s => s.Name).ToList();
            }
        }
        public void GetLauncherVersions()
        {
            this.LauncherVersions = new List<string>();
            _LauncherVersions = new List<string>();
            if (Directory.Exists(LAUNCHER_PATH))
            {
                DirectoryInfo inf = new DirectoryInfo(LAUNCHER_PATH);
                // Each app-* folder with a *.version file adds one entry. The first line is the
                // build date, shown cut to its first ten characters, and the second line is the
                // build number.
                foreach (var folder in inf.GetDirectories("app-*").ToList())
                {
                    var files = folder.GetFiles("*.version", SearchOption.TopDirectoryOnly);
                    if (files.Length == 0)
                        continue;
                    using (StreamReader sr = new StreamReader(files[0].FullName))
                    {
                        var bDate = string.Empty;
                        if (!sr.EndOfStream)
                        {
                            bDate = sr.ReadLine();
                        }
                        var iVers = string.Empty;
                        if (!sr.EndOfStream)
                        {
                            iVers = sr.ReadLine();
                        }
                        // Folders with an empty or missing line are skipped before both lists are
                        // appended, which keeps the display and path lists aligned.
                        if (iVers == String.Empty || bDate == String.Empty)
                            continue;
                        var item = "Launcher-Build " + iVers + " vom " + bDate.Substring(0, Math.Min(10, bDate.Length));
                        this.LauncherVersions.Add(item);
                        _LauncherVersions.Add(folder.FullName);
                    }
                }
            }
        }
        public void GetServerList()
        {
            this.LauncherServerList = new List<string>();
            this._LauncherServerList = new List<string>();

            // Display text is "name (url | Launcher: launcherName)", and the id is stored at the
            // same index in the private list.
            var serverList = ServerList.instance;
            foreach (var entry in serverList.servers)
            {
                var item = $"{entry.name} ({entry.url} | Launcher: {entry.launcherName})";
                this.LauncherServerList.Add(item);
                this._LauncherServerList.Add(entry.id);
            }
        }
        /// <summary>
        /// Returns an empty string for a negative or out-of-range index, such as -1 when nothing is
        /// selected in a list control.
        /// </summary>
        public string GetLauncherVersionPath(int selectedIndex)
        {
            if (selectedIndex >= 0)
            {
                if (_LauncherVersions.Count <= selectedIndex)
                    return string.Empty;

                return _LauncherVersions[selectedIndex];
            }
            return string.Empty;
        }
        /// <summary>
        /// Same bounds rule as GetLauncherVersionPath, applied to server ids.
        /// </summary>
        public string GetLauncherServerId(int selectedIndex)
        {
            if (selectedIndex >= 0)
            {
                if (_LauncherServerList.Count <= selectedIndex)
                    return string.Empty;

                return _LauncherServerList[selectedIndex];
            }
            return string.Empty;
        }
        public enum OptionVariable
        {
            WebLauncherJavaToolOptions,
            WebLauncherOptions
        }
    }
}
