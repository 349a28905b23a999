/*
 * A plain stored page record with a string Id, a Data string, and Published and Created
 * timestamps.
 */
using System;
using System.Text.Json;

namespace Galtenix.Web.Client.Services
{
    public class PageEntity
    {
        public string Id { get; set; }
        public string Data { get; set; }

        public DateTime Published { get; set; }

        public DateTime Created { get; set; }

    }
}
