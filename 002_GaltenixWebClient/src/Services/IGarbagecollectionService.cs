/*
 * Declares an asynchronous contract that turns a search term into a list of strings, and into a
 * list of calendar schedule entries.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace Galtenix.Web.Client.Services
{
    public interface IGarbagecollectionService
    {
        Task<List<string>> AutoComplete(string searchTerm);
        Task<List<Galtenix.Web.Shared.ViewModels.Api.CalendarScheduleList>> GetSchedule(string searchTerm);
    }
}
