/*
 * Declares an empty abstract base type with a protected constructor.
 */
namespace WebLauncher
{
    public abstract class AbstractFile
    {
        /// <summary>
        /// Only derived types can call this constructor.
        /// </summary>
        protected AbstractFile() { }
    }
}
