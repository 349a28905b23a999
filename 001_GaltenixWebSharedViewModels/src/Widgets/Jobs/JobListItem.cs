/*
 * One open job in a list: id, title, duration and its last application date.
 */
using System;

namespace Galtenix.Web.Shared.ViewModels.Widgets.Jobs
{
    public class JobListItem
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Duration { get; set; }
        public DateTime Date { get; set; }
    }
}
