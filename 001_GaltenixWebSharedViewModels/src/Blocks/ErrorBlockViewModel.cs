/*
 * Wraps an error for display as a block, carrying a description, an optional exception and
 * optional details.
 */
using System;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class ErrorBlockViewModel : BlockBaseViewModel
    {
        /// <summary>
        /// Sets the inherited ContentType to the single entry ErrorBlock, so every new instance is
        /// tagged.
        /// </summary>
        public ErrorBlockViewModel()
        {
            ContentType = new[] { "ErrorBlock" };
        }
        public ErrorModel ErrorModel { get; set; }
    }

    public class ErrorModel
    {
        /// <summary>
        /// Only the description is required; the exception and the details default to null.
        /// </summary>
        public ErrorModel(string description, Exception thrownException = null, string details = null)
        {
            Description = description;
            ThrownException = thrownException;
            Details = details;
        }

        public string Description { get; set; }
        public Exception ThrownException { get; set; }
        public string Details { get; set; }
    }
}
