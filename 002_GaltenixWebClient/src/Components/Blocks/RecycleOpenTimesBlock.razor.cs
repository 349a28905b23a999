/*
 * Builds the markup for an opening-times block by hand with a RenderTreeBuilder, choosing between
 * a full and a compact layout by the view model's ShowFullVersion flag. Headings and texts come
 * from ViewModel, while the opening times, abnormal days and visitor counts of the three locations
 * (Returen, Tveta, Cirkeln) are read from OpenTimesState.ViewModel.OpenTimes at each render. Those
 * are handed as parameters to the widget components in the aliased Widgets namespace. Both layouts
 * sit inside one outer div that is opened before the branch and closed after it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    using Widgets = Galtenix.Web.Client.Components.Widgets.RecycleOpenTimes;
    public class RecycleOpenTimesBlock: RecycleOpenTimesBlockBase
    {
        /// <summary>
        /// Every Open call must be matched by a Close call in the same order, or the tree is
        /// malformed. Each call uses a literal sequence number that is unique in this method and
        /// never computed. Blazor diffs renders by these numbers, so an added call needs a new
        /// number that is not reused elsewhere. The full branch uses 2–74 and the compact branch
        /// 75–152, so switching the flag rebuilds the inner subtree instead of patching it.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Without a view model nothing is emitted at all, not even the outer div.
            if (ViewModel == null)
            {
                return;
            }

            // This outer div is shared by both layouts and is closed by the last CloseElement at
            // the end of the method.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "opentimes-block");
            if (ViewModel.ShowFullVersion)
            {
                // The open-times data is read once here and shared by every widget in this branch.
                var openTimes = OpenTimesState.ViewModel.OpenTimes;

                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "opentimes-block-full");

                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "opentimes-block__content row");

                builder.OpenElement(6, "div");
                builder.AddAttribute(7, "class", "col-12");
                builder.OpenElement(8, "h2");
                builder.OpenElement(9, "span");
                builder.AddAttribute(10, "class", "firstline");
                // The cast to MarkupString writes Heading and HeadingSecondLine as raw HTML
                // instead of escaped text. The other texts in this method are added as plain
                // strings and are escaped.
                builder.AddContent(11, (MarkupString)ViewModel.Heading);
                builder.CloseElement();
                builder.OpenElement(12, "span");
                builder.AddAttribute(13, "class", "secondline");
                builder.AddContent(14, (MarkupString)ViewModel.HeadingSecondLine);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                // These whitespace markup frames reproduce the gaps between elements in the
                // rendered HTML. They carry no content.
                builder.AddMarkupContent(15, "\n                    ");
                builder.OpenElement(16, "div");
                builder.AddAttribute(17, "class", "col-12 opentimes-container");
                builder.OpenElement(18, "div");
                builder.AddAttribute(19, "class", "row");

                // The same full-times widget is rendered once per location. Only the Returen and
                // Tveta instances get CurrentVisitorsText and a visitor count. The Cirkeln
                // instance at 69 receives heading, open times and abnormal days only.
                builder.OpenComponent<Widgets.RecycleFullOpenTimes>(20);
                builder.AddAttribute(21, "Heading", ViewModel.ReturenHeading);
                builder.AddAttribute(22, "CurrentVisitorsText", ViewModel.CurrentVisitorsText);
                // The count is cast to int? so the boxed attribute value is of that nullable type
                // whatever numeric type the source property has.
                builder.AddAttribute(23, "CurrentVisitors", (int?)openTimes.ReturenCurrVistors);
                builder.AddAttribute(24, "OpenTimes", openTimes.ReturenOpenTimes);
                builder.AddAttribute(25, "AbnDays", openTimes.ReturenAbnDays);
                builder.CloseComponent();

                builder.AddMarkupContent(26, "\n                            ");
                builder.OpenComponent<Widgets.RecycleFullOpenTimes>(27);
                builder.AddAttribute(28, "Heading", ViewModel.TvetaHeading);
                builder.AddAttribute(29, "CurrentVisitorsText", ViewModel.CurrentVisitorsText);
                builder.AddAttribute(30, "CurrentVisitors", (int?)openTimes.TvetaCurrVisitors);
                builder.AddAttribute(31, "OpenTimes", openTimes.TvetaOpenTimes);
                builder.AddAttribute(32, "AbnDays", openTimes.TvetaAbnDays);
                builder.CloseComponent();

                builder.AddMarkupContent(33, "\n                            ");
                builder.OpenComponent<Widgets.RecycleFullOpenTimes>(34);
                builder.AddAttribute(35, "Heading", ViewModel.CirkelnHeading);
                builder.AddAttribute(36, "OpenTimes", openTimes.CirkelnOpenTimes);
                builder.AddAttribute(37, "AbnDays", openTimes.CirkelnAbnDays);
                builder.CloseComponent();

                // These three closes end, in order, the row div, the opentimes-container column
                // and the content row opened at 28.
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.AddMarkupContent(38, "\n\n                ");
                builder.OpenElement(39, "div");
                builder.AddAttribute(40, "class", "col-12 abnopentimes");
                builder.OpenElement(41, "div");
                builder.AddAttribute(42, "class", "expandable-block bg-gray-light");
                // This anchor is a Bootstrap collapse toggle. Its href and aria-controls must name
                // the same id as the panel at 100 ("abnOpenTimes"), or the toggle has nothing to
                // open. The panel starts hidden: the link carries "collapsed" with aria-expanded
                // false, and the panel has "collapse" without "show".
                builder.OpenElement(43, "a");
                builder.AddAttribute(44, "class", "large toggleitem collapsed");
                builder.AddAttribute(45, "href", "#abnOpenTimes");
                builder.AddAttribute(46, "data-bs-toggle", "collapse");
                builder.AddAttribute(47, "role", "button");
                builder.AddAttribute(48, "aria-expanded", "false");
                builder.AddAttribute(49, "aria-controls", "abnOpenTimes");
                builder.OpenElement(50, "span");
                builder.AddContent(51, ViewModel.AbnormalTimesHeading);
                builder.CloseElement();
                // The arrow icon is inserted as a literal markup fragment, so it is not a tracked
                // element of its own.
                builder.AddMarkupContent(52, "\n                            <i class=\"icon-arrow-down\"></i>");
                builder.CloseElement();

                builder.AddMarkupContent(53, "\n                        ");
                builder.OpenElement(54, "div");
                builder.AddAttribute(55, "class", "collapse expandable-block__content");
                builder.AddAttribute(56, "id", "abnOpenTimes");
                // The abnormal-days widget gets all three location headings and abnormal-day lists
                // at once, rather than one instance per location as above.
                builder.OpenComponent<Widgets.RecycleAbnTimes>(57);
                builder.AddAttribute(58, "ReturenHeading", ViewModel.ReturenHeading);
                builder.AddAttribute(59, "TvetaHeading", ViewModel.TvetaHeading);
                builder.AddAttribute(60, "CirkelnHeading", ViewModel.CirkelnHeading);
                builder.AddAttribute(61, "ReturenAbnDays", openTimes.ReturenAbnDays);
                builder.AddAttribute(62, "TvetaAbnDays", openTimes.TvetaAbnDays);
                builder.AddAttribute(63, "CirkelnAbnDays", openTimes.CirkelnAbnDays);
                builder.CloseComponent();
                builder.CloseElement();
                // These three closes end the collapse panel, the expandable-block div and the
                // abnopentimes column.
                builder.CloseElement();
                builder.CloseElement();

                builder.AddMarkupContent(64, "\n                ");
                builder.OpenElement(65, "div");
                builder.AddAttribute(66, "class", "col-12 visitors");
                builder.OpenElement(67, "h3");
                builder.AddContent(68, ViewModel.StatisitcsHeading);
                builder.CloseElement();
                builder.AddMarkupContent(69, "\n                    ");
                // The statistics widget is opened and closed with no attributes, so it gets no
                // data from this block.
                builder.OpenComponent<Widgets.RecycleVisitorStatistics>(70);
                builder.CloseComponent();
                builder.AddMarkupContent(71, "\n                    ");
                builder.OpenElement(72, "p");
                builder.AddAttribute(73, "class", "text-sm text-light");
                builder.AddContent(74, ViewModel.StatisitcsDescription);
                builder.CloseElement();
                builder.CloseElement();

                // This closes the opentimes-block-full div. The outer div stays open until the end
                // of the method.
                builder.CloseElement();
            }
            else
            {
                var openTimes = OpenTimesState.ViewModel.OpenTimes;

                // The compact layout is a row split into a text column and an optional image
                // column. At xl the split is 8 + 4 = 12 columns, and at xxl it is 9 + 3 = 12.
                builder.OpenElement(75, "div");
                builder.AddAttribute(76, "class", "opentimes-block-compact");
                builder.OpenElement(77, "div");
                builder.AddAttribute(78, "class", "opentimes-block__content row");

                builder.OpenElement(79, "div");
                builder.AddAttribute(80, "class", "col-12 col-xl-8 col-xxl-9");
                builder.OpenElement(81, "div");
                builder.AddAttribute(82, "class", "row");

                builder.OpenElement(83, "div");
                builder.AddAttribute(84, "class", "col-12");
                builder.OpenElement(85, "h2");
                builder.OpenElement(86, "span");
                builder.AddAttribute(87, "class", "firstline");
                builder.AddContent(88, (MarkupString)ViewModel.Heading);
                builder.CloseElement();
                builder.OpenElement(89, "span");
                builder.AddAttribute(90, "class", "secondline");
                builder.AddContent(91, (MarkupString)ViewModel.HeadingSecondLine);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.AddMarkupContent(92, "\n                            ");
                builder.OpenElement(93, "div");
                builder.AddAttribute(94, "class", "col-12 opentimes-container");
                builder.OpenElement(95, "div");
                builder.AddAttribute(96, "class", "row");

                // Each location gets a col-4 column, so three make a full 12-column row. The first
                // two carry "border" and the Cirkeln column does not.
                builder.OpenElement(97, "div");
                builder.AddAttribute(98, "class", "opentimes-block__content-returen col-4 border");
                builder.OpenElement(99, "div");
                builder.AddAttribute(100, "class", "timescolumn");
                builder.OpenElement(101, "span");
                builder.AddAttribute(102, "class", "h3");
                builder.AddContent(103, ViewModel.ReturenHeading);
                builder.CloseElement();
                builder.AddMarkupContent(104, "\n                                            ");
                // The compact widget gets the today and tomorrow labels plus that location's open
                // times and abnormal days. It shows no visitor count.
                builder.OpenComponent<Widgets.RecycleOpenTimes>(105);
                builder.AddAttribute(106, "ToDayText", ViewModel.ToDayText);
                builder.AddAttribute(107, "TomorrowText", ViewModel.TomorrowText);
                builder.AddAttribute(108, "OpenTimes", openTimes.ReturenOpenTimes);
                builder.AddAttribute(109, "AbnDays", openTimes.ReturenAbnDays);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();

                builder.AddMarkupContent(110, "\n                                    ");
                builder.OpenElement(111, "div");
                builder.AddAttribute(112, "class", "opentimes-block__content-tveta col-4 border");
                builder.OpenElement(113, "div");
                builder.AddAttribute(114, "class", "timescolumn");
                builder.OpenElement(115, "span");
                builder.AddAttribute(116, "class", "h3");
                builder.AddContent(117, ViewModel.TvetaHeading);
                builder.CloseElement();
                builder.AddMarkupContent(118, "\n                                            ");
                builder.OpenComponent<Widgets.RecycleOpenTimes>(119);
                builder.AddAttribute(120, "ToDayText", ViewModel.ToDayText);
                builder.AddAttribute(121, "TomorrowText", ViewModel.TomorrowText);
                builder.AddAttribute(122, "OpenTimes", openTimes.TvetaOpenTimes);
                builder.AddAttribute(123, "AbnDays", openTimes.TvetaAbnDays);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();

                builder.AddMarkupContent(124, "\n                                    ");
                builder.OpenElement(125, "div");
                builder.AddAttribute(126, "class", "opentimes-block__content-cirkeln col-4");
                builder.OpenElement(127, "div");
                builder.AddAttribute(128, "class", "timescolumn");
                builder.OpenElement(129, "span");
                builder.AddAttribute(130, "class", "h3");
                builder.AddContent(131, ViewModel.CirkelnHeading);
                builder.CloseElement();
                builder.AddMarkupContent(132, "\n                                            ");
                builder.OpenComponent<Widgets.RecycleOpenTimes>(133);
                builder.AddAttribute(134, "ToDayText", ViewModel.ToDayText);
                builder.AddAttribute(135, "TomorrowText", ViewModel.TomorrowText);
                builder.AddAttribute(136, "OpenTimes", openTimes.CirkelnOpenTimes);
                builder.AddAttribute(137, "AbnDays", openTimes.CirkelnAbnDays);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();

                // These close the inner row and the opentimes-container column opened at 162 and
                // 160.
                builder.CloseElement();
                builder.CloseElement();

                builder.AddMarkupContent(138, "\n                            ");
                builder.OpenElement(139, "div");
                builder.AddAttribute(140, "class", "col-12");
                // The link is emitted only when both Page and LinkText are non-empty. Otherwise
                // the col-12 div below is still rendered, just empty.
                if (!string.IsNullOrEmpty(ViewModel.Page) && !string.IsNullOrEmpty(ViewModel.LinkText))
                {
                    builder.OpenElement(141, "p");
                    builder.AddAttribute(142, "class", "opentimes-block__link small arrow-link");
                    builder.OpenElement(143, "a");
                    builder.AddAttribute(144, "href", ViewModel.Page);
                    builder.AddContent(145, ViewModel.LinkText);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();

                // These close the row at 142 and the text column at 140, so the image column
                // becomes their sibling.
                builder.CloseElement();
                builder.CloseElement();

                // Without an image, no column is added and the text column's remaining 4 or 3 grid
                // columns at xl and xxl stay unused. d-none d-xl-block hides the image below the
                // xl breakpoint.
                if (ViewModel.Image != null)
                {
                    builder.OpenElement(146, "div");
                    builder.AddAttribute(147, "class", "opentimes-block__content-image d-none d-xl-block col-xl-4 col-xxl-3");
                    builder.OpenComponent<Shared.Image>(148);
                    builder.AddAttribute(149, "Img", ViewModel.Image);
                    // The image is loaded eagerly and given fixed 210 by 186 dimensions as
                    // strings.
                    builder.AddAttribute(150, "LazyLoading", false);
                    builder.AddAttribute(151, "Width", "210");
                    builder.AddAttribute(152, "Height", "186");
                    builder.CloseComponent();
                    builder.CloseElement();
                }

                // These close the content row and the opentimes-block-compact div, leaving only
                // the shared outer div open.
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }
}
