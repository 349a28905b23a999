/*
 * Question data for KundoQuestion entries (id, URL, title, text, comment count and answer),
 * grouped under a titled KundoForum.
 */
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public class  KundoQuestion
    {
        public int Id { get; set; }
        public string? Url { get; set; }
        public string? Title { get; set; }
        public string? Text { get; set; }
        /// <summary>
        /// An int, so it holds a count rather than the comment texts.
        /// </summary>
        public int Comments { get; set; }
        public string? Answer { get; set; }

    }

    public class KundoForum
    {
        /// <summary>
        /// Questions starts as an empty list, so items can be added to a new forum without a null
        /// check; the setter can still replace it.
        /// </summary>
        public KundoForum()
        {
            Questions = new List<KundoQuestion>();
        }
        public List<KundoQuestion> Questions { get; set; }
        public string? Title { get; set; }
    }
}
