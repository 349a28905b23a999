/*
 * Pairs a sort type's name with its value, both kept as strings.
 */
namespace Galtenix.Web.Shared.RecyclingGuide.Models
{
    public class SortType
    {
        public string SortTypeName { get; set; }
        public string SortTypeValue { get; set; }
    }
}
