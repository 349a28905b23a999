/*
 * Describes a contact card block with an image, name, job title, email, mobile and phone numbers,
 * and a background colour string.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class ContactBlockViewModel : BlockBaseViewModel
    {
        public ImageViewModel Image { get; set; }
        public string ContactName { get; set; }
        public string JobTitle { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public string Phone { get; set; }
        public string BackgroundColor { get; set; }
    }
}
