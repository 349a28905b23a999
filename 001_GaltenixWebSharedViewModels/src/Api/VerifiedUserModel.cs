/*
 * Holds a verified person's full name, first and last name and personal number as plain strings.
 */
namespace Galtenix.Web.Shared.ViewModels.Api
{
    public class VerifiedUserModel
    {
        public string Name { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string PersonalNumber { get; set; }
    }
}
