/*
 * Checks that Options saves to its file and reads back, that the options dialog stores what is
 * typed and switches language, and which Java argument string the saved options produce. The
 * constructor runs before every test and fills the shared Options.Instance with known values.
 * ReadBack builds a separate instance through the non-public constructor, so results are compared
 * on a fresh object, not on the shared one.
 */
using System.Reflection;
using WebLauncher;
using WebLauncher.Properties;

namespace WebLauncher.Tests;

[Collection("WebLauncher")]
public class OptionsTests
{
    /// <summary>
    /// The file that Options reads and writes, inside the test user folder.
    /// </summary>
    private static readonly string OptionsFile = Path.Combine(TestEnvironment.UserDir, Options.WEBLAUNCHER_OPTIONS_FILENAME);

    public OptionsTests()
    {
        Options options = Options.Instance;
        options.DirectConnection = false;
        options.UseSystemProxies = false;
        options.ProxyHostUrl = "proxy.local";
        options.ProxyPort = "3128";
        options.UseSsl = true;
        options.ProxyUser = "user";
        options.ProxyPassword = "secret";
        options.SslTrustStore = "/trust.jks";
        // The leading space, the value containing a second '=' and the option with no value test
        // how other options are split and joined again.
        options.OtherOptions = " -Xmx1g -Da=b=c -Dflag";
        options.Console = true;
        options.ValidateUrl = true;
        options.Language = "en";
    }

    private static Options ReadBack()
    {
        // A new instance instead of Options.Instance, so any value checked must come from what was
        // saved rather than from the shared object.
        return (Options)Activator.CreateInstance(typeof(Options), nonPublic: true)!;
    }

    private static T Find<T>(Form form, string name) where T : Control
    {
        // Also searches nested controls; Single fails if the name is missing or appears twice.
        return (T)form.Controls.Find(name, true).Single();
    }

    [Fact]
    public void OptionsDialogSavesWhatIsEnteredAndSwitchesLanguage()
    {
        using var form = new OptionsForm();
        form.Show();
        // The path typed here ends up in the user settings, as the first assertion after saving
        // checks.
        Find<TextBox>(form, "tbOptionsPath").Text = TestEnvironment.UserDir;
        Find<TextBox>(form, "tbProxyUrl").Text = "dialog.proxy";
        Find<TextBox>(form, "tbOtherOptions").Text = "-Xmx2g";
        Find<Button>(form, "btnSave").PerformClick();

        Assert.Equal(TestEnvironment.UserDir, Settings.Default.OptionsPath);
        Options read = ReadBack();
        Assert.Equal("dialog.proxy", read.ProxyHostUrl);
        // Text typed as "-Xmx2g" comes back with a leading space, " -Xmx2g".
        Assert.Equal(" -Xmx2g", read.OtherOptions);

        // The language handlers are private, so reflection calls them. Each one saves the language
        // and relabels the open dialog at once.
        typeof(OptionsForm).GetMethod("PbGerman_Click", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(form, new object?[] { null, EventArgs.Empty });
        Assert.Equal("Speichern", Find<Button>(form, "btnSave").Text);
        Assert.Equal("de", ReadBack().Language);
        typeof(OptionsForm).GetMethod("PbEnglish_Click", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(form, new object?[] { null, EventArgs.Empty });
        Assert.Equal("Save", Find<Button>(form, "btnSave").Text);
        form.Close();
    }

    [Fact]
    public void SavedOptionsReadBack()
    {
        Options.SaveOptionsToFile(OptionsFile);
        Options read = ReadBack();

        Assert.Equal(("proxy.local", "3128", true), (read.ProxyHostUrl, read.ProxyPort, read.UseSsl));
        Assert.Equal(("user", "secret", "/trust.jks"), (read.ProxyUser, read.ProxyPassword, read.SslTrustStore));
        Assert.Equal(" -Xmx1g -Da=b=c -Dflag", read.OtherOptions);
        Assert.True(read.Console);
        Assert.True(read.ValidateUrl);
        Assert.Equal("en", read.Language);
    }

    [Fact]
    public void DirectConnectionSavesNoProxyAndValidationOffStaysInOtherOptions()
    {
        Options.Instance.DirectConnection = true;
        Options.Instance.ValidateUrl = false;
        // With validation off, the property stays in the other options text instead of being taken
        // into ValidateUrl.
        Options.Instance.OtherOptions = " -Dveda.net.validateUrl=false";
        Options.SaveOptionsToFile(OptionsFile);
        // Reset right after saving so that the rest of the run has no direct connection, while the
        // file still holds true.
        Options.Instance.DirectConnection = false;
        Options read = ReadBack();

        // With a direct connection, no proxy host key is written to the file at all.
        Assert.DoesNotContain("proxyHost", File.ReadAllText(OptionsFile));
        Assert.True(read.DirectConnection);
        Assert.Equal(("", ""), (read.ProxyHostUrl, read.ProxyUser));
        Assert.False(read.ValidateUrl);
        Assert.Equal(" -Dveda.net.validateUrl=false", read.OtherOptions);
    }

    [Fact]
    public void MigrationKeepsValidationAndAcceptsAnEmptyLastValue()
    {
        Options migrated = ReadBack();
        migrated.OtherOptions = string.Empty;
        // Feeds the private migration code a string whose last option ends in '=' with nothing
        // after it; parsing must cope with this and still pick up validation.
        typeof(Options).GetMethod("ExtractOptionsFromEnvironmentVariable", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(migrated, new object[] { "-Dveda.net.validateUrl=true -Dhttp.proxyPassword=" });
        typeof(Options).GetMethod("SaveOptionsToFileFromMigatrion", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(migrated, new object[] { OptionsFile });

        Assert.True(ReadBack().ValidateUrl);
    }

    [Fact]
    public void LauncherVersionWithAShortDateLineIsListed()
    {
        // The first line holds only a year instead of a full timestamp, and the listing still
        // shows it with the second line as the build.
        string folder = Directory.CreateDirectory(Path.Combine(Options.Instance.LAUNCHER_PATH, "app-short")).FullName;
        File.WriteAllLines(Path.Combine(folder, "1.version"), new[] { "2024", "1.0" });
        try
        {
            Assert.Contains("Launcher-Build 1.0 vom 2024", ReadBack().LauncherVersions);
        }
        finally
        {
            // Deleted even when the assertion fails, so later listings of this folder are not
            // affected.
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void ArgumentStringLeavesOutProxyWhenSystemProxiesAreUsed()
    {
        Options.SaveOptionsToFile(OptionsFile);
        // The options are joined with single spaces and begin and end with one. The https proxy
        // entries come first, then the http ones with user and password, then the trust store and
        // the other options.
        Assert.Equal(" -Dhttps.proxyHost=proxy.local -Dhttps.proxyPort=3128 -Dhttp.proxyHost=proxy.local -Dhttp.proxyPort=3128 -Dhttp.proxyUser=user -Dhttp.proxyPassword=secret -Djavax.net.ssl.trustStore=/trust.jks -Xmx1g -Da=b=c -Dflag ",
            Options.GetOptionsArgumentString());

        // With system proxies on, host, port and credentials are left out, and a single
        // useSystemProxies flag replaces them.
        Options.Instance.UseSystemProxies = true;
        Options.SaveOptionsToFile(OptionsFile);
        Assert.Equal(" -Djava.net.useSystemProxies=true -Djavax.net.ssl.trustStore=/trust.jks -Xmx1g -Da=b=c -Dflag ",
            Options.GetOptionsArgumentString());
        // Restored so that later tests in the collection do not see system proxies.
        Options.Instance.UseSystemProxies = false;
    }
}
