/*
 * Describes a document list block built from folder references, with a title and two flags, one
 * for expandable display and one for background colour.
 */
using Galtenix.Web.Shared.ViewModels.Properties;
using System.Collections;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class FolderDocumentListBlockViewModel : BlockBaseViewModel
    {
        public string Title { get; set; }

        public IEnumerable<FolderList> FolderReferences { get; set; }

        /// <summary>
        /// Backs Expandable, where assigning null stores false, so reads are always true or false.
        /// </summary>
        public bool _Expandable;
        public bool? Expandable
        {
            get => _Expandable;
            set
            {
                if (value != null) _Expandable = value.Value;
                else
                    _Expandable = false;
            }
        }

        /// <summary>
        /// Backs BgColor and follows the same null-to-false rule as Expandable.
        /// </summary>
        public bool _BgColor;
        public bool? BgColor
        {
            get => _BgColor;
            set
            {
                if (value != null) _BgColor = value.Value;
                else
                    _BgColor = false;
            }
        }
    }
}
