/*
 * Named folder with a Guid id and a nullable list of downloadable files, each described by name,
 * URL and MIME type.
 */
using System;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public class FolderList
    {
        public string? Name { get; set; }
        /// <summary>
        /// Holds Guid.Empty when never set.
        /// </summary>
        public Guid Id { get; set; }
        public List<DownloadableFile>? Files { get; set; }
    }

    public class DownloadableFile
    {
        /// <summary>
        /// Non-nullable strings without initializers, so they hold null until they are set.
        /// </summary>
        public string Name { get; set; }
        public string Url { get; set; }
        public string MimeType { get; set; }
    }
}
