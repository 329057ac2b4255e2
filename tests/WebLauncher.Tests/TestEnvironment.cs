using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using WebLauncher;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebLauncher.Tests;

/// <summary>
/// Sets up the test environment before the first test and stops the server and removes the
/// folders after the last one.
/// </summary>
public sealed class TestEnvironmentFixture : IDisposable
{
    public TestEnvironmentFixture()
    {
        TestEnvironment.Init();
    }

    public void Dispose()
    {
        TestEnvironment.Stop();
    }
}

[CollectionDefinition("WebLauncher")]
public class WebLauncherCollection : ICollectionFixture<TestEnvironmentFixture>
{
}

/// <summary>
/// Keeps the user's real folders out (HOME and the XDG folders point at a temporary folder), gives
/// Program its folders there, and starts the stand-in server from stubs/ once for all tests.
/// </summary>
internal static class TestEnvironment
{
    public static readonly string Root = FindRoot();
    public static readonly string Home = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "home");
    public static readonly string UserDir = Path.Combine(Home, "user");
    private static readonly Lazy<string> server = new(StartServer);

    private static Process? serverProcess;

    static TestEnvironment()
    {
        if (Directory.Exists(Home))
        {
            Directory.Delete(Home, true);
        }
        Directory.CreateDirectory(UserDir);
        Environment.SetEnvironmentVariable("HOME", Home);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, ".config"));
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, ".local", "share"));
        SetProgramField("_userDir", UserDir);
        SetProgramField("_sharedDir", Path.Combine(Home, "shared"));
    }

    /// <summary>The stand-in server's address.</summary>
    public static string ServerUrl => server.Value;

    public static void Init() { }

    public static void Stop()
    {
        serverProcess?.Kill();
        Directory.Delete(Home, true);
    }

    public static string NewFolder()
    {
        return Directory.CreateDirectory(Path.Combine(Home, Guid.NewGuid().ToString())).FullName;
    }

    private static void SetProgramField(string name, string value)
    {
        typeof(Program).GetField(name, BindingFlags.NonPublic | BindingFlags.Static)!.SetValue(null, value);
    }

    private static string FindRoot()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "stubs")))
        {
            dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar))!;
        }
        return dir;
    }

    private static string StartServer()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        serverProcess = Process.Start(new ProcessStartInfo("python3", $"stubs/server.py --port {port}")
        {
            WorkingDirectory = Root,
            UseShellExecute = false,
            EnvironmentVariables = { ["TMPDIR"] = Home }
        })!;

        string url = $"http://127.0.0.1:{port}";
        for (int i = 0; i < 100; i++)
        {
            try
            {
                new WebClient { Proxy = null }.DownloadString(url + "/weblauncher.version");
                return url;
            }
            catch (WebException)
            {
                Thread.Sleep(100);
            }
        }
        throw new InvalidOperationException("The stand-in server did not start.");
    }

    /// <summary>Runs the built program as a user would, with its own HOME and stubs/ on PATH.</summary>
    public static string RunProgram(string home, params string[] args)
    {
        var startInfo = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebLauncher.exe") + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true
        };
        startInfo.EnvironmentVariables["HOME"] = home;
        startInfo.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
        startInfo.EnvironmentVariables.Remove("XDG_DATA_HOME");
        startInfo.EnvironmentVariables["PATH"] = Path.Combine(Root, "stubs") + ":" + Environment.GetEnvironmentVariable("PATH");
        using Process process = Process.Start(startInfo)!;
        // A window that waits for the user (such as the server prompt) ends the run after a minute.
        if (!process.WaitForExit(60000))
        {
            process.Kill();
        }
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return output;
    }
}
