/*
 * Holds an autocomplete request made of the query text and a type string.
 */
using System;

namespace Galtenix.Web.Shared.ViewModels.Api
{
    public class AutoComplete
    {
        public string Query { get; set; }
        public string Type { get; set; }
    }
}
