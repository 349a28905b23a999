/*
 * Declares asynchronous creation of a page RepositoryService and a synchronous check of whether
 * initialization has happened.
 */
using System.Collections.Concurrent;
using IndexedDB.Blazor;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.RecyclingGuide.Models;

namespace Galtenix.Web.Client.Services;
public interface IRepositoryServiceFactory
{
    Task<RepositoryService> CreatePageRepository();

    bool IsInitialized();
}
