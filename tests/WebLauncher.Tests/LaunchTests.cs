/*
 * Runs the launcher end to end against the test server in a fresh home folder and checks what
 * reaches the Java runtime, what is stored and what is downloaded. It also tests the configuration
 * loader, the progress download and the proxy settings. Each launch test reads the printed output
 * line by line, and the program's arguments come last.
 */
using System.Net;
using System.Net.Http;
using WebLauncher;

namespace WebLauncher.Tests;

/// <summary>
/// Shares its collection name with OptionsTests, so xUnit runs them one after the other; both
/// change the static Options.Instance.
/// </summary>
[Collection("WebLauncher")]
public class LaunchTests
{
    private static string[] Lines(string output)
    {
        // Empty entries are dropped, so a trailing newline adds no line.
        return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void LaunchByUrlInstallsOnceAndStartsTheApplication()
    {
        string home = TestEnvironment.NewFolder();
        // The output starts with the working directory and then prints one argument a line, so the
        // jar path, the server URL and the extra argument are the last three lines.
        string[] lines = Lines(TestEnvironment.RunProgram(home, TestEnvironment.ServerUrl, "launcher", "-Dx=y"));

        Assert.StartsWith("javaw started in", lines[0]);
        // Exactly one line reads -jar, so the options string adds no second one.
        Assert.Equal(new[] { "-jar" }, lines.Where(l => l == "-jar"));
        Assert.EndsWith("/1.0/launcher.jar", lines[lines.Length - 3]);
        Assert.Equal(new[] { TestEnvironment.ServerUrl, "-Dx=y" }, lines.Skip(lines.Length - 2));
        string userDir = Path.Combine(home, ".config", "WebLauncher", "WebLauncher");
        Assert.Contains($"<url>{TestEnvironment.ServerUrl}</url>", File.ReadAllText(Path.Combine(userDir, "serverlist.xml")));
        // Line two of each version file is the installed folder's name, and the names are sorted
        // so the comparison does not depend on search order.
        string[] versions = Directory.GetFiles(userDir, "*.version", SearchOption.AllDirectories).Select(f => File.ReadAllLines(f)[1]).OrderBy(v => v).ToArray();
        Assert.Equal(new[] { "1.0", "17" }, versions);

        // A second start finds both folders and downloads nothing.
        Assert.Contains("launcher.jar", TestEnvironment.RunProgram(home, TestEnvironment.ServerUrl, "launcher"));
        // Only two Unpacking lines across both starts shows that the second start unpacked
        // nothing.
        Assert.Equal(2, File.ReadAllLines(Path.Combine(userDir, "weblauncher.log")).Count(l => l.Contains("Unpacking")));
    }

    [Fact]
    public void LaunchByWebLauncherFileHandsOnItsArguments()
    {
        string home = TestEnvironment.NewFolder();
        string file = Path.Combine(home, "server.weblauncher");
        File.WriteAllText(file, $"<launcherReference><serverUrl>{TestEnvironment.ServerUrl}</serverUrl><launcherArgs>-Dfrom=file</launcherArgs></launcherReference>");

        string[] lines = Lines(TestEnvironment.RunProgram(home, file));

        // The launcherArgs from the file reach the application right after the server URL.
        Assert.Equal(new[] { TestEnvironment.ServerUrl, "-Dfrom=file" }, lines.Skip(lines.Length - 2));
    }

    [Fact]
    public void ServerListFromASubfolderIsMovedUpAndLaunchedInTheSameStart()
    {
        string home = TestEnvironment.NewFolder();
        string oldDir = Directory.CreateDirectory(Path.Combine(home, ".config", "WebLauncher", "WebLauncher", "0.9")).FullName;
        File.WriteAllText(Path.Combine(oldDir, "serverlist.xml"), $"<servers><server id=\"1\"><name>old</name><url>{TestEnvironment.ServerUrl}</url><launcherName>launcher</launcherName></server></servers>");

        // Started with no arguments at all, the run still ends with the old list's server URL as
        // the application's last argument.
        string[] lines = Lines(TestEnvironment.RunProgram(home));

        Assert.Equal(TestEnvironment.ServerUrl, lines.Last());
        Assert.False(File.Exists(Path.Combine(oldDir, "serverlist.xml")));
    }

    [Fact]
    public void LauncherConfigNeedsItsRootAndEveryElement()
    {
        string folder = TestEnvironment.NewFolder();
        string wrongRoot = Path.Combine(folder, "wrong.xml");
        File.WriteAllText(wrongRoot, "<launcherReference><serverUrl>x</serverUrl></launcherReference>");
        string missing = Path.Combine(folder, "missing.xml");
        // Every element except javaVersion is present, so the exception message must name that
        // one.
        File.WriteAllText(missing, "<launcherConfig><urlBase>u</urlBase><launcherName>l</launcherName><launcherVersion>1</launcherVersion></launcherConfig>");

        Assert.Throws<ArgumentException>(() => LauncherConfig.Load(wrongRoot));
        Assert.Contains("javaVersion", Assert.Throws<ArgumentException>(() => LauncherConfig.Load(missing)).Message);
    }

    [Fact]
    public async Task DownloadReportsProgressAndFailedRequestLeavesNoFile()
    {
        string folder = TestEnvironment.NewFolder();
        string zip = Path.Combine(folder, "17.zip");
        // Each entry holds the values of one ProgressChanged call.
        var reports = new List<(long? Total, long Bytes, double? Percent)>();
        using (var download = new HttpClientDownloadWithProgress(TestEnvironment.ServerUrl + "/java/17.zip", zip, new WebProxy()))
        {
            download.ProgressChanged += (total, bytes, percent) => reports.Add((total, bytes, percent));
            await download.StartDownload();
        }
        long length = new FileInfo(zip).Length;
        // The last report covers the whole file: the total and the byte count equal the saved
        // length, and the percentage rounds to exactly 100.
        Assert.Equal((length, length, 100d), reports.Last());

        string missing = Path.Combine(folder, "missing.zip");
        using (var download = new HttpClientDownloadWithProgress(TestEnvironment.ServerUrl + "/missing.zip", missing, new WebProxy()))
        {
            // An error status makes EnsureSuccessStatusCode throw before the FileStream is opened,
            // so no file is created.
            await Assert.ThrowsAsync<HttpRequestException>(download.StartDownload);
        }
        Assert.False(File.Exists(missing));
    }

    [Fact]
    public void ConfiguredProxyFollowsTheOptions()
    {
        Options options = Options.Instance;
        options.DirectConnection = false;
        options.UseSystemProxies = false;
        options.ProxyHostUrl = "proxy.local;direct";
        options.ProxyPort = "3128";
        options.ProxyUser = "user";
        options.ProxyPassword = "secret";
        WebProxy proxy = LauncherFileDownloader.GetConfiguredProxy();
        Assert.Equal(new Uri("http://proxy.local:3128"), proxy.Address);
        Assert.Equal("user", ((NetworkCredential)proxy.Credentials).UserName);

        // An empty port leaves the port out of the address, and an empty user gives no
        // credentials.
        options.ProxyPort = "";
        options.ProxyUser = "";
        proxy = LauncherFileDownloader.GetConfiguredProxy();
        Assert.Equal(new Uri("http://proxy.local"), proxy.Address);
        Assert.Null(proxy.Credentials);

        options.DirectConnection = true;
        Assert.Null(LauncherFileDownloader.GetConfiguredProxy().Address);
        // Sets the shared Options back so that the other tests in the collection see no proxy host
        // and no direct connection.
        options.DirectConnection = false;
        options.ProxyHostUrl = "";
    }
}
