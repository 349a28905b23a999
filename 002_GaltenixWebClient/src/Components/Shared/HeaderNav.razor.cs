/*
 * Builds the header navigation list from MenuLinks. Items with children become dropdown buttons
 * that open a panel with a landing link, optional quick links and two levels of child links; all
 * other items become plain NavLinks. Active flags become aria-current strings and a current CSS
 * class. GlobalStateContainerService decides whether plain links carry a company section query.
 * While SearchVisible is true, each parameter update asks JavaScript to hide the menu.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Collections.Generic;
using Galtenix.Web.Client.Components.Blocks;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Shared
{
	public class HeaderNav : ComponentBase
	{
		[Inject]
		public IJSRuntime JS { get; set; }

		[Inject]
		public GlobalStateContainerService State { get; set; }

		[Parameter]
		public IEnumerable<MenuLinkItemViewModel> MenuLinks { get; set; }

		[Parameter]
		public bool SearchVisible { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenElement(0, "nav");
			builder.AddAttribute(1, "class", "header-nav navbar");
			builder.OpenElement(2, "ul");
			// A null MenuLinks renders an empty list.
			if (MenuLinks != null)
			{
				// HasChildren alone decides between the dropdown and the plain link renderer.
				foreach (var (pageItem, _) in MenuLinks.WithIndex())
				{
					if (pageItem.HasChildren)
					{
						RenderDropdownItem(builder, pageItem);
					}
					else
					{
						RenderLinkItem(builder, pageItem);
					}
				}
			}
			builder.CloseElement();
			builder.CloseElement();
		}

		private void RenderDropdownItem(RenderTreeBuilder builder, MenuLinkItemViewModel pageItem)
		{
			// Lowercases the name and strips spaces, so "Om Oss" gives btn-omoss and a null
			// PageName gives btn-; the same id links the menu through aria-labelledby.
			var buttonId = "btn-" + pageItem.PageName?.ToLower().Replace(" ", string.Empty);

			builder.OpenElement(10, "li");
			builder.AddAttribute(11, "aria-current", GetActive(pageItem));
			builder.AddAttribute(12, "class", "has-dropdown");
			builder.OpenElement(13, "button");
			builder.AddAttribute(14, "class", GetClass(pageItem));
			builder.AddAttribute(15, "id", buttonId);
			builder.AddAttribute(16, "aria-expanded", "false");
			// data-bs-toggle lets Bootstrap's dropdown script open the menu, and the click's
			// default browser action is suppressed.
			builder.AddAttribute(17, "data-bs-toggle", "dropdown");
			builder.AddEventPreventDefaultAttribute(18, "onclick", true);
			builder.AddContent(19, pageItem.PageName);
			builder.CloseElement();

			builder.OpenElement(20, "div");
			builder.AddAttribute(21, "class", "dropdown-menu");
			builder.AddAttribute(22, "aria-labelledby", buttonId);
			builder.OpenElement(23, "div");
			builder.AddAttribute(24, "class", "container-xxl");
			builder.OpenElement(25, "div");
			builder.AddAttribute(26, "class", "row landingpagerow");
			builder.OpenElement(27, "ul");
			builder.AddAttribute(28, "class", "col-12 bg-gray-light");
			builder.OpenElement(29, "li");
			builder.AddAttribute(30, "class", "landingpagebutton");
			builder.OpenComponent<NavLink>(31);
			builder.AddAttribute(32, "href", pageItem.Url);
			builder.AddAttribute(33, "ChildContent", (RenderFragment)(content =>
			{
				content.OpenElement(34, "div");
				content.AddAttribute(35, "class", "link-icon");
				content.AddMarkupContent(36, "<i class=\"icon-arrow-dash-right\"></i>");
				content.OpenElement(37, "span");
				content.AddContent(38, "Till ");
				content.AddContent(39, pageItem.PageName);
				content.CloseElement();
				content.CloseElement();
			}));
			builder.CloseComponent();
			builder.CloseElement();

			// A null or empty QuickLinks list adds no quick-link items.
			if (pageItem.QuickLinks?.Any() == true)
			{
				foreach (var quickLink in pageItem.QuickLinks)
				{
					builder.OpenElement(40, "li");
					builder.AddAttribute(41, "class", "quicklink");
					builder.OpenComponent<IconQuickLinkBlock>(42);
					builder.AddAttribute(43, "Small", true);
					builder.AddAttribute(44, "SimpleViewModel", quickLink);
					builder.CloseComponent();
					builder.CloseElement();
				}
			}
			builder.CloseElement();
			builder.CloseElement();

			builder.OpenElement(45, "ul");
			builder.AddAttribute(46, "class", "row nav-columns");
			// Children is enumerated without a null check, so this relies on HasChildren being
			// true only when Children is set.
			foreach (var subItem in pageItem.Children)
			{
				builder.OpenElement(47, "li");
				builder.AddAttribute(48, "aria-current", GetActive(pageItem));
				builder.AddAttribute(49, "class", "col-2");
				builder.OpenComponent<NavLink>(50);
				builder.AddAttribute(51, "href", subItem.Url);
				builder.AddAttribute(52, "class", "text-bold");
				builder.AddAttribute(53, "ChildContent", (RenderFragment)(content =>
				{
					content.OpenElement(54, "span");
					content.AddContent(55, subItem.PageName);
					content.CloseElement();
				}));
				builder.CloseComponent();

				// A third level renders only for children that have children of their own, each
				// with its own aria-current.
				if (subItem.HasChildren)
				{
					builder.OpenElement(56, "ul");
					builder.AddAttribute(57, "class", "dropdown-sub");
					foreach (var subSubItem in subItem.Children)
					{
						builder.OpenElement(58, "li");
						builder.AddAttribute(59, "aria-current", GetActive(subSubItem));
						builder.OpenComponent<NavLink>(60);
						builder.AddAttribute(61, "href", subSubItem.Url);
						builder.AddAttribute(62, "ChildContent", (RenderFragment)(content => content.AddContent(63, subSubItem.PageName)));
						builder.CloseComponent();
						builder.CloseElement();
					}
					builder.CloseElement();
				}
				builder.CloseElement();
			}
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
			builder.CloseElement();
		}

		private void RenderLinkItem(RenderTreeBuilder builder, MenuLinkItemViewModel pageItem)
		{
			builder.OpenElement(70, "li");
			builder.AddAttribute(71, "aria-current", GetActive(pageItem));
			builder.OpenComponent<NavLink>(72);
			builder.AddAttribute(73, "class", GetClass(pageItem));
			// Only plain links get the section suffix: when IsCompanyActive is true, /x becomes
			// /x?section=foretag; a null State or ViewModel adds nothing.
			builder.AddAttribute(74, "href", pageItem.Url + GetSection());
			builder.AddAttribute(75, "ChildContent", (RenderFragment)(content => content.AddContent(76, pageItem.PageName)));
			builder.CloseComponent();
			builder.CloseElement();
		}

		/// <summary>
		/// Produces the string value that aria-current receives; GetClass compares against "true"
		/// to add the current class.
		/// </summary>
		private string GetActive(SimpleLinkItemViewModel curItem)
		{
			return curItem.Active ? "true" : "false";
		}

		private string GetSection()
		{
			return State?.ViewModel?.IsCompanyActive == true ? "?section=foretag" : "";
		}

		/// <summary>
		/// Runs on every parameter update, so the hideMenu call repeats each time parameters are
		/// set while SearchVisible stays true.
		/// </summary>
		protected override async Task OnParametersSetAsync()
		{
			base.OnParametersSet();
			if (SearchVisible)
			{
				await JS.InvokeVoidAsync("expandableList.hideMenu");
			}
		}

		private string GetClass(SimpleLinkItemViewModel pageItem)
		{
			return GetActive(pageItem) == "true" ? "current" : "";
		}
	}
}
