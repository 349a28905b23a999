/*
 * Declares a contract that stores a Guid-to-string login pair and returns header values as a
 * string array.
 */
using Blazored.LocalStorage;
using Microsoft.Extensions.DependencyInjection;
using System.Net.Http.Headers;
using Galtenix.Web.Client.Store;

namespace Galtenix.Web.Client.Services;

public interface ILoginService
{
    Task SetLogin(KeyValuePair<Guid, string> auth);
    Task<string[]> GetHeader();
}
