/*
 * Plain settable properties carry the options between Options and its JSON file. JavaOptions
 * starts as an empty list and each JavaOption as two empty strings, so an absent entry still reads
 * as non-null.
 */
using System.Collections.Generic;

namespace WebLauncher
{
    /// <summary>
    /// The JSON form of Options as Options.json holds it.
    /// </summary>
    public class WebLauncherOptions
    {
        public string? StartParameter { get; set; }
        public string? Language { get; set; }
        public List<JavaOption> JavaOptions { get; set; } = new List<JavaOption>();
        public bool ValidateUrl { get; set; }
        public bool DirectConnection { get; set; }
    }

    public class JavaOption
    {
        public string Option { get; set; } = string.Empty;
        public string Value { get; set; } = string.Empty;
    }
}
