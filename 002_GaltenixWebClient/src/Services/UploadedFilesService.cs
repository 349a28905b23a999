/*
 * Keeps uploaded files as name and stream pairs until ClearFiles sets the list to null.
 */
using System.Collections.Generic;
using Galtenix.Web.Client.Services;

namespace Galtenix.Web.Client.Services
{
    public class UploadedFilesService : IUploadedFilesService
    {
        public IEnumerable<FileViewModel> Files { get; set; }

        public void ClearFiles()
        {
            Files = null;
        }
    }

    public class FileViewModel
    {
        public string Name { get; set; }

        public System.Net.Http.StreamContent Stream { get; set; }
    }
}
