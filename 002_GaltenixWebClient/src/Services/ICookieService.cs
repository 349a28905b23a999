/*
 * Contract for reading and writing consent flags for cookies, necessary cookies and offline use,
 * plus the last offline sync time; the getters return nullable values, and AttemptInitDbAsync
 * returns a success flag.
 */
using Galtenix.Web.Shared.ViewModels;

namespace Galtenix.Web.Client.Services
{
    public interface ICookieService
    {
        Task SyncOfflineContent();
        Task<bool?> GetOfflineConsent();
        Task<DateTime?> GetLastOfflineSync();
        Task<bool?> GetCookieConsent();
        Task<bool?> GetNecessaryConsent();
        Task SetOfflineConsent(bool consent);
        Task SetOfflineSynced(DateTime date);
        Task SetCookieConsent(bool consent);
        Task SetNecessaryConsent(bool consent);
        Task<CookiesViewModel> GetCookieModel();

        Task<bool> AttemptInitDbAsync();
    }
}
