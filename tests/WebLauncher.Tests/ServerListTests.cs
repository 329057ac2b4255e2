using WebLauncher;

namespace WebLauncher.Tests;

[Collection("WebLauncher")]
public class ServerListTests
{
    /// <summary>
    /// One instance is shared by every test, so state carries over unless it is reset.
    /// </summary>
    private ServerList list => ServerList.instance;

    /// <summary>The list as the next start reads it from serverlist.xml.</summary>
    private static ServerList ReadBack()
    {
        // A new instance loads serverlist.xml itself, which shows what Add and Delete saved.
        return (ServerList)Activator.CreateInstance(typeof(ServerList), nonPublic: true)!;
    }

    public ServerListTests()
    {
        // Without this reset, servers left by earlier tests would break the counts and LastUsed
        // checks.
        list.servers.Clear();
        list.lastUsedId = null;
    }

    [Fact]
    public void AddUpdatesFindsAndDeletesServers()
    {
        ServerDescriptor a = list.Add("http://a", "launcher", "A")!;
        ServerDescriptor b = list.Add("http://b", "launcher", "B")!;
        Assert.Same(b, list.LastUsed);
        // The same URL and launcher name return the existing descriptor with its name replaced and
        // make it last used again, as the read-back shows.
        Assert.Same(a, list.Add("http://a", "launcher", "A2"));
        // An empty URL gives null, not an exception.
        Assert.Null(list.Add("", "launcher", "none"));
        Assert.Null(list.Find("http://a", "other"));

        ServerList read = ReadBack();
        Assert.Equal(new[] { "A2", "B" }, read.servers.Select(s => s.name));
        Assert.Equal(a.id, read.LastUsed!.id);

        // Deleting the last-used server moves LastUsed to the one left, and deleting both leaves
        // it null.
        list.Delete("http://a", "launcher");
        Assert.Equal(b.id, list.LastUsed!.id);
        list.Delete("http://b", "launcher");
        Assert.Null(list.LastUsed);
        Assert.Empty(list.servers);
    }

    [Fact]
    public void InvalidServerListIsRenamed()
    {
        string file = Path.Combine(TestEnvironment.UserDir, "serverlist.xml");
        File.WriteAllText(file, "<servers><server>");

        // The unparseable file is moved aside under a serverlist_invalid_ name and the list starts
        // empty.
        Assert.Empty(ReadBack().servers);
        Assert.False(File.Exists(file));
        Assert.Single(Directory.GetFiles(TestEnvironment.UserDir, "serverlist_invalid_*.xml"));
    }

    [Fact]
    public void LauncherReferenceNeedsRootAndServerUrl()
    {
        string folder = TestEnvironment.NewFolder();
        string wrongRoot = Path.Combine(folder, "wrong.weblauncher");
        File.WriteAllText(wrongRoot, "<launcherConfig><serverUrl>http://a</serverUrl></launcherConfig>");
        string noUrl = Path.Combine(folder, "nourl.weblauncher");
        File.WriteAllText(noUrl, "<launcherReference><launcherName>x</launcherName></launcherReference>");
        string plain = Path.Combine(folder, "plain.weblauncher");
        File.WriteAllText(plain, "<launcherReference><serverUrl>http://a</serverUrl></launcherReference>");

        Assert.Throws<ArgumentException>(() => LauncherReference.Load(wrongRoot));
        Assert.Throws<ArgumentException>(() => LauncherReference.Load(noUrl));
        LauncherReference reference = LauncherReference.Load(plain);
        // A missing launcherName becomes "launcher" and missing arguments stay null.
        Assert.Equal(("http://a", "launcher", null), (reference.serverUrl, reference.launcherName, reference.launcherArgs));
    }

    [Fact]
    public void SelectionGivesTheChosenServerAndFollowsDeletes()
    {
        ServerDescriptor a = list.Add("http://a", "launcher", "A")!;
        ServerDescriptor b = list.Add("http://b", "launcher", "B")!;
        list.Add("http://c", "launcher", "C");
        using var form = new ServerSelectForm();
        form.Show();
        var servers = (ListBox)form.Controls["lbServers"];
        Assert.Same(list.LastUsed, servers.SelectedItem);

        list.Delete("http://c", "launcher");
        // The open form follows deletes from the shared list.
        Assert.Equal(new[] { a, b }, servers.Items.Cast<ServerDescriptor>());

        servers.SelectedItem = a;
        ((Button)form.Controls["btnExecute"]).PerformClick();
        Assert.Same(a, form.selection);
        // Executing records the chosen item and clears the static Instance.
        Assert.Null(ServerSelectForm.Instance);
    }

    [Fact]
    public void ServerPromptKeepsAPresetLauncherName()
    {
        using var prompt = new ServerPrompt { launcherName = "preset" };
        prompt.Show();
        ((Button)prompt.Controls["btnExecute"]).PerformClick();
        Assert.Equal("preset", prompt.launcherName);
    }

    [Fact]
    public void AutomaticUpdateCheckIsQuietWhenCurrentAndLogsErrors()
    {
        list.Add(TestEnvironment.ServerUrl, "launcher", "stub");
        Assert.False(Update.Check(UpdateCheckOptions.Auto));

        list.Add(TestEnvironment.ServerUrl + "/missing", "launcher", "missing");
        TextWriter console = Console.Out;
        var log = new StringWriter();
        // The finally block restores the real console so that output from later tests is not
        // swallowed.
        Console.SetOut(log);
        try
        {
            Assert.False(Update.Check(UpdateCheckOptions.Auto));
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("Update check failed", log.ToString());
    }
}
