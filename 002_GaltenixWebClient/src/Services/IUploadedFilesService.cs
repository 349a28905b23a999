/*
 * Holds a settable sequence of file view models and a way to clear them.
 */
using System.Collections.Generic;

namespace Galtenix.Web.Client.Services;

public interface IUploadedFilesService
{
    public IEnumerable<FileViewModel> Files { get; set; }

    public void ClearFiles();
}
