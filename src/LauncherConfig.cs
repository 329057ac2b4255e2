/*
 * Reads a launcher configuration XML from a path or URL into a LauncherConfig, and throws
 * ArgumentException when the root has the wrong name or one of its four child elements is missing.
 */
using System;
using System.Xml;

namespace WebLauncher
{
    public class LauncherConfig : AbstractFile
    {
        /// <summary>
        /// The address the configuration was loaded from, kept exactly as given.
        /// </summary>
        public readonly string url;

        public string urlBase;
        public string launcherName;
        public string javaVersion;
        public string launcherVersion;

        private LauncherConfig(string url)
        {
            this.url = url;
        }

        /// <summary>
        /// XmlDocument.Load accepts either a file path or a URL. The root must be "launcherConfig"
        /// and every element is required.
        /// </summary>
        public static LauncherConfig Load(string url)
        {
            var lc = new LauncherConfig(url);

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(url);

            if (!xmlDoc.DocumentElement.Name.Equals("launcherConfig"))
                throw new ArgumentException("Datei ist nicht vom Typ launcherConfig!");

            lc.urlBase = Element(xmlDoc, "urlBase");
            lc.launcherName = Element(xmlDoc, "launcherName");
            lc.javaVersion = Element(xmlDoc, "javaVersion");
            lc.launcherVersion = Element(xmlDoc, "launcherVersion");

            return lc;
        }

        private static string Element(XmlDocument xmlDoc, string name)
        {
            // The path matches only direct children of the root. An element that is present but
            // empty gives an empty string, not an exception.
            return xmlDoc.SelectSingleNode("/launcherConfig/" + name)?.InnerText ?? throw new ArgumentException("Missing " + name);
        }
    }
}
