using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace WebLauncher
{
    /// <summary>
    /// One archive on the server and the local folder it is unpacked to.
    /// </summary>
    public class LauncherFile
    {
        /// <summary>Path on the server below urlBase, without extension.</summary>
        public readonly string path;
        public readonly string extension;
        /// <summary>Folder the archive is unpacked to; its name is the version.</summary>
        public readonly string directory;
        public readonly string name;
        public readonly bool isJava;

        public LauncherFile(string path, string extension, string directory, string name, bool isJava)
        {
            this.path = path;
            this.extension = extension;
            this.directory = directory;
            this.name = name;
            this.isJava = isJava;
        }

        /// <summary>
        /// Gives the built-in Users group full control of the folder and everything below it.
        /// </summary>
        public static void GrantPublicAccessForDirectory(string directory)
        {
            var directoryInfo = new DirectoryInfo(directory);
            DirectorySecurity security = directoryInfo.GetAccessControl();
            security.AddAccessRule(new FileSystemAccessRule(
                new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null),
                FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None,
                AccessControlType.Allow));
            directoryInfo.SetAccessControl(security);
        }
    }
}
