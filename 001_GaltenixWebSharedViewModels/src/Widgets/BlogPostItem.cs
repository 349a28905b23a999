/*
 * Blog post display record whose nullable IsActive property wraps a plain bool field.
 */
using System;

namespace Galtenix.Web.Shared.ViewModels.Widgets;

public partial class BlogPostItem
{
    public DateTimeOffset Date { get; set; }
    public string Title { get; set; }
    public string Anchor { get; set; }
    public string Content { get; set; }
    public string Tags { get; set; }

    /// <summary>
    /// Null is stored as false, so reading the property after setting null gives false, never null.
    /// </summary>
    public bool? IsActive
    {
        get => _isActive;
        set
        {
            if (value.HasValue)
            {
                _isActive = value.Value;
            }
            else
            {
                _isActive = false;
            }
        }
    }

    public bool _isActive;
}
