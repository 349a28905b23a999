namespace Galtenix.Web.Shared.RecyclingGuide.Models
{
    /// <summary>
    /// Place types as the recycling API names them; a map of one type compares the names as text.
    /// </summary>
    public enum RecyclePlaceType
    {
        None,
        station,
        central,
        rullande,
        matfett,
        medicin,
        gran,
        textil
    }
}
