/*
 * Reads a launcherReference XML document from a path or URL into an object that holds the server
 * URL, launcher name and launcher arguments. Load is the only way to build one. It throws when the
 * root element has another name or serverUrl is missing, and it uses DEFAULT_LAUNCHER_VERSION when
 * no launcherName is given.
 */
using System;
using System.Security.Cryptography;
using System.Xml;
using System.Windows.Forms;
using System.Resources;

namespace WebLauncher
{
    public class LauncherReference : AbstractFile
    {
        public const string DEFAULT_LAUNCHER_VERSION = "launcher";

        public readonly string url;

        public string serverUrl;
        public string launcherName;
        public string launcherArgs;

        private LauncherReference(string url)
        {
            this.url = url;
        }

        public static LauncherReference Load(string url)
        {
            var lf = new LauncherReference(url);

            XmlDocument xmlDoc = new XmlDocument();
            // XmlDocument.Load accepts a file path or a URL, and read or parse errors reach the
            // caller unchanged.
            xmlDoc.Load(url);

            if (!xmlDoc.DocumentElement.Name.Equals("launcherReference"))
                throw new ArgumentException("Datei ist nicht vom Typ launcherReference!");

            lf.serverUrl = xmlDoc.SelectSingleNode("/launcherReference/serverUrl")?.InnerText;
            if (lf.serverUrl == null) throw new ArgumentException("Missing server url");

            lf.launcherName = xmlDoc.SelectSingleNode("/launcherReference/launcherName")?.InnerText;
            // An empty launcherName element gives "" rather than null, so the default applies only
            // when the element is absent.
            if (lf.launcherName == null) lf.launcherName = DEFAULT_LAUNCHER_VERSION;

            lf.launcherArgs = xmlDoc.SelectSingleNode("/launcherReference/launcherArgs")?.InnerText;
            if (lf.launcherArgs == null) lf.launcherArgs = null;

            return lf;
        }
    }
}
