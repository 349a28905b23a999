namespace Galtenix.Web.Client
{
    /// <summary>
    /// Told when the page at the current address does not exist.
    /// </summary>
    public interface IResponseStatusHandler
    {
        void HandleNotFound();
    }
}
