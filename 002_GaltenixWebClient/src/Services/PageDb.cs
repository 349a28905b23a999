/*
 * Defines a browser IndexedDB database with one Pages set of PageEntity records, passing
 * construction arguments to the base class.
 */
using IndexedDB.Blazor;
using Microsoft.JSInterop;

namespace Galtenix.Web.Client.Services
{
    public class PageDb : IndexedDb
    {
        public PageDb(IJSRuntime jSRuntime, string name, int version) : base(jSRuntime, name, version)
        {
            
        }

        public IndexedSet<PageEntity> Pages { get; set; }
    }
}
