/*
 * Display data for an important notice: heading, text, optional link, two separate visibility
 * flags, a timestamp kept as text, and four error message strings.
 */
namespace Galtenix.Web.Shared.ViewModels
{
    public class ImportantMessageViewModel
    {
        public string Heading { get; set; }

        public string Text { get; set; }

        public string LinkUrl { get; set; }

        public string LinkText { get; set; }

        public bool ShowImportantNoticeBlock { get; set; }

        public bool ShowManualImportantNoticeBlock { get; set; }

        public string TimeStamp { get; set; }

        public string ErrorSysOne { get; set; }
        public string ErrorSysTwo { get; set; }
        public string ErrorSysThree { get; set; }
        public string ErrorSysFour { get; set; }
    }
}
