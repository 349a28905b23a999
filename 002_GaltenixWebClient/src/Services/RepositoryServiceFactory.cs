namespace Galtenix.Web.Client.Services;

using IndexedDB.Blazor;
using Microsoft.JSInterop;

/// <summary>
/// Creates the IndexedDB-backed page repository once and hands the same instance to every later
/// caller.
/// </summary>
public class RepositoryServiceFactory : IRepositoryServiceFactory
{
    private const int DbVersion = 3; //Change this for new version, e.g when the static database schema is changed
    private IIndexedDbFactory _indexedDbFactory;
    private RepositoryService _service;

    public RepositoryServiceFactory(IIndexedDbFactory indexedDbFactory)
    {
        _indexedDbFactory = indexedDbFactory;
    }

    public async Task<RepositoryService> CreatePageRepository()
    {
        if (_service is null)
        {
            var start = DateTime.UtcNow;
            // pageDb stays open after this method returns, since the repository keeps the
            // reference.
            var pageDb = await _indexedDbFactory.Create<PageDb>(DbVersion);
            _service = new RepositoryService(pageDb);
        }

        return _service;
    }

    public bool IsInitialized()
    {
        return _service is not null;
    }
}
