/*
 * Builds a YouTube embed URL from a parameter that may be a watch link, a youtu.be short link or
 * an iframe embed snippet. The video id is extracted from whichever of these three shapes matches.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using System.Text.RegularExpressions;

namespace Galtenix.Web.Client.Components.Widgets
{
    public class YoutubeBase : ComponentBase
    {
        [Parameter]
        public string YoutubeUrl { get; set; } = default!;

        [Parameter]
        public string ImageUrl { get; set; } = default!;

        /// <summary>
        /// An empty or unrecognized YoutubeUrl yields an empty id, and the result is then just the
        /// bare embed prefix.
        /// </summary>
        protected string YoutubeLink()
        {
            return "https://www.youtube.com/embed/" + GetVideoId(YoutubeUrl);
        }

        public string GetVideoId(string youtubeUrl)
        {
            var videoId = string.Empty;
            if (!string.IsNullOrEmpty(youtubeUrl))
            {
                if (Regex.IsMatch(youtubeUrl, "^(http|https)://www.youtube.com"))
                {
                    int pos = youtubeUrl.IndexOf("watch?v=");
                    if (pos >= 0)
                        videoId = youtubeUrl.Substring(pos + "watch?v=".Length);
                }
                else if (Regex.IsMatch(youtubeUrl, "^(http|https)://youtu.be/"))
                {
                    int pos = youtubeUrl.IndexOf("youtu.be/");
                    videoId = youtubeUrl.Substring(pos + "youtu.be/".Length);
                }
                else if (Regex.IsMatch(youtubeUrl, "^<iframe.* src=\"(https|http)://www.youtube.com/embed/.*"))
                {
                    // Both the https and the http forms accepted by the pattern above are searched.
                    var srcPrefix = youtubeUrl.Contains(" src=\"https://www.youtube.com/embed/") ? " src=\"https://www.youtube.com/embed/" : " src=\"http://www.youtube.com/embed/";
                    int iframeTagPos = youtubeUrl.IndexOf(srcPrefix);
                    youtubeUrl = youtubeUrl.Substring(iframeTagPos + srcPrefix.Length);
                    // The text after the prefix is cut at the first double quote, so a source of
                    // "abc123" followed by a closing quote and further attributes yields "abc123".
                    videoId = youtubeUrl.Split('\"').FirstOrDefault();
                }
            }
            return videoId;
        }
    }
}
