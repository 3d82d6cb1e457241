using System;
using System.IO;

namespace Mutation.Halo.Cache
{
    /// <summary>
    /// A class for adding information about external changes for a tag file collection.
    /// </summary>
    public class TagFileCollectionExternalChange
    {
        /// <summary>
        /// Gets or sets the type of external to change made to the collection.
        /// </summary>
        public ExternalChangeType Type { get; set; }

        /// <summary>
        /// Gets or sets the date and time the change was detected.
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// Gets or sets information about the file that changed.
        /// </summary>
        public FileSystemEventArgs FileSystemData { get; set; }
    }
}
