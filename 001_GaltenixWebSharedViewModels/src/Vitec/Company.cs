namespace Galtenix.Web.Shared.ViewModels.Vitec
{
    /// <summary>
    /// The company of a published object; JSON ignores it, so it carries no members here.
    /// </summary>
    public class Company
    {
    }
}
