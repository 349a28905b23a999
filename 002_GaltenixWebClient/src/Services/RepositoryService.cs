/*
 * Caches page data in a PageDb under keys made by putting a version prefix before each route, and
 * decides when a cached page must be fetched again. AddPage and Resync only stage changes, so the
 * caller must call Commit to save them, while ClearStorage and CleanupStorage save on their own.
 * Each entry's Created field holds its expiry time rather than its creation time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Galtenix.Web.Client.Services
{
    public class RepositoryService : IDisposable
    {
        private const int MaxAgeInDays = 30;
        /// <summary>
        /// Every stored Id starts with this prefix, so CleanupStorage deletes any entry whose Id
        /// lacks it.
        /// </summary>
        private const string Prefix = "v1_";
        private PageDb _db;

        public RepositoryService(PageDb db)
        {
            _db = db;
        }

        public string? GetPage(string item)
        {
            return _db.Pages.FirstOrDefault(x => x.Id == GetKey(item))?.Data;
        }

        public async Task Commit()
        {
            await _db.SaveChanges();
        }

        public async Task ClearStorage()
        {
            _db.Pages.Clear();
            await Commit();
        }

        static string GetKey(string item)
        {
            return $"{Prefix}{item}";
        }

        /// <summary>
        /// Fetches a page through func when it has no entry, when the given publish date is later
        /// than the cached one, or when the expiry in Created has passed. A null result keeps the
        /// old entry. Returns true if any entry was replaced, and nothing is saved until Commit.
        /// </summary>
        public async Task<bool> Resync(Func<string, Task<string?>> func, IEnumerable<KeyValuePair<string, DateTime>> keys)
        {
            // Refreshed entries get an expiry 30 days from now.
            var expireDate = DateTime.UtcNow.AddDays(MaxAgeInDays);
            bool changed = false;

            int nullCounter = 0;
            int expiredCounter = 0;
            int upToDateCounter = 0;
            int updatedCounter = 0;
            int errorCounter = 0;
            int changedCounter = 0;

            foreach (var item in keys)
            {
                var cacheItem = _db.Pages.FirstOrDefault(x => x.Id == GetKey(item.Key));

                if (cacheItem == null)
                {
                    nullCounter++;
                }
                else if (cacheItem.Published < item.Value)
                {
                    changedCounter++;
                }
                else if (cacheItem.Created < DateTime.UtcNow)
                {
                    expiredCounter++;
                }
                else
                {
                    upToDateCounter++;
                    continue;
                }

                // Download data
                var data = await func(item.Key);
                if (data == null)
                {
                    errorCounter++;
                    continue;
                }

                updatedCounter++;
                _db.Pages.Remove(new PageEntity { Id = GetKey(item.Key) });
                _db.Pages.Add(new PageEntity { Id = GetKey(item.Key), Data = data, Published = item.Value, Created = expireDate });
                changed = true;
            }

            return changed;
        }

        /// <summary>
        /// Deletes entries stored under another key prefix and entries whose expiry has passed,
        /// then saves.
        /// </summary>
        public async Task CleanupStorage()
        {
            int removedName = 0;
            int removedExpired = 0;
            var count = _db.Pages.Count();
            foreach (var item in _db.Pages)
            {
                if (!item.Id.StartsWith(Prefix))
                {
                    _db.Pages.Remove(item);
                    removedName++;
                }
                else if (item.Created < DateTime.UtcNow)
                {
                    _db.Pages.Remove(item);
                    removedExpired++;
                }
            }

            await Commit();
        }

        public void Dispose()
        {
            _db.Dispose();
        }

        public void AddPage(string route, string data)
        {
            // Stages a page that expires 30 minutes from now, which is saved only on the next
            // Commit.
            _db.Pages.Add(new PageEntity() { Data = data, Id = GetKey(route), Created = DateTime.UtcNow.AddMinutes(30) });
        }
    }
}
