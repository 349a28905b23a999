/*
 * Holds the Objektvision type names chosen as the current filter.
 */
namespace Galtenix.Web.Client.Store;

public class CurrentObjektvisionFilter
{
    public List<string> ObjektvisionTypes { get; set; }
}
