/*
 * Text fields of one vacancy for display: title, description, department, duration, contact,
 * deadline and application link. All are kept as plain strings, the deadline too.
 */
namespace Galtenix.Web.Shared.ViewModels.Widgets.Jobs
{
    public class VacancyViewModel
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string DepartmentName { get; set; }
        public string Duration { get; set; }
        public string ContactPerson { get; set; }
        public string ContactPhone { get; set; }
        public string ApplicationDeadline { get; set; }
        public string ApplicationUrl { get; set; }
    }
}
