using System.IO;

namespace ICSharpCode.SharpZipLib.Core
{
    /// <summary>
    /// This class filters directories and files by their paths using DOS style wild matching
    /// and also by the size of the files.
    /// </summary>
    public class NameAndSizeFilter : PathFilter
    {
        long minSize;
        long maxSize = long.MaxValue;

        /// <summary>
        /// Initialise a new instance of <see cref="NameAndSizeFilter"></see>.
        /// </summary>
        /// <param name="filter">The filter to apply.</param>
        /// <param name="minSize">The minimum file size to include.</param>
        /// <param name="maxSize">The maximum file size to include.</param>
        public NameAndSizeFilter(string filter, long minSize, long maxSize)
            : base(filter)
        {
            this.minSize = minSize;
            this.maxSize = maxSize;
        }

        /// <summary>
        /// Test a filename to see if it matches the filter.
        /// </summary>
        /// <param name="fileName">The filename to test.</param>
        /// <returns>True if the filter matches, false otherwise.</returns>
        public override bool IsMatch(string fileName)
        {
            // The name is checked first, and directories and missing files, which have no length,
            // are rejected before Length is read.
            FileInfo file = new FileInfo(fileName);
            // Example: with MinSize 10 and MaxSize 100, files of 10 and 100 bytes match and 101
            // does not.
            return
            (base.IsMatch(fileName) && file.Exists && MinSize <= file.Length && MaxSize >= file.Length);
        }

        /// <summary>
        /// Get/set the minimum size/length for a file that will match this filter.
        /// </summary>
        /// <remarks>The default value is zero.</remarks>
        public long MinSize
        {
            get { return minSize; }
            set
            {
                minSize = value;
            }
        }

        /// <summary>
        /// Get/set the maximum size/length for a file that will match this filter.
        /// </summary>
        /// <remarks>The default value is <see cref="long.MaxValue"/>.</remarks>
        public long MaxSize
        {
            get { return maxSize; }
            set
            {
                maxSize = value;
            }
        }
    }
}
