/*
 * A content category with its id, name and description.
 */
namespace Galtenix.Web.Shared.ViewModels
{
    public class EpiCategory
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
