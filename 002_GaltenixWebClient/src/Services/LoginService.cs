/*
 * Stores a map from GUID to string in local storage under one key, adding or replacing entries and
 * turning them into "key:value" strings for a header. Each call reads the whole map from storage,
 * and SetLogin writes the whole map back.
 */
using Blazored.LocalStorage;

namespace Galtenix.Web.Client.Services
{
    public class LoginService : ILoginService
    {
        private const string CustomerLogin = "CustomerLogin";
        private readonly ILocalStorageService _localStorageService;

        public LoginService(ILocalStorageService localStorageService)
        {
            _localStorageService = localStorageService;
        }

        public async Task SetLogin(KeyValuePair<Guid, string> auth)
        {
            var current = await GetCurrent();
            // An existing key is overwritten, so the map holds one value per GUID.
            if(current.ContainsKey(auth.Key))
            {
                current[auth.Key] = auth.Value;
            }
            else
            {
                current.Add(auth.Key, auth.Value);   
            }

            await _localStorageService.SetItemAsync(CustomerLogin, current);
        }

        public async Task<string[]> GetHeader()
        {
            var current = await GetCurrent();
            // An entry with value "abc" becomes "<guid>:abc"; the order follows the dictionary's
            // enumeration.
            return current.Keys.Select(x => $"{x}:{current[x]}").ToArray();
        }

        private async Task<Dictionary<Guid, string>> GetCurrent()
        {
            // Nothing stored yields an empty dictionary, so callers never handle null.
            return await _localStorageService.GetItemAsync<Dictionary<Guid, string>>(CustomerLogin) ??
                   new Dictionary<Guid, string>();
        }
    }
}
