/*
 * Loads up to three forums' question lists (left, middle, right) during initialization. For each
 * forum URL that is set, it builds an api/kundo/get request from the forum id and optional sort
 * filter taken from that URL. It awaits the request through the API request service and adds a
 * titled KundoForum to Forums only when the reply carries a model. The requests run one after
 * another, so Forums keeps left, middle, right order, minus any slot that is unset or returns no
 * model.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class KundoBlockBase : ComponentBase
    {
        [Inject] private IApiRequestService<ApiManagementType> RequestService { get; set; } = null!;
        [Parameter] public KundoBlockViewModel ViewModel { get; set; } = null!;
        /// <summary>
        /// A public field read by the markup; initialization starts it over as a fresh list before
        /// any forum is added.
        /// </summary>
        public List<KundoForum> Forums = new List<KundoForum>();

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();

            Forums = new List<KundoForum>();

            KundoForum forum;

            // Only a null URL skips a slot; an empty string still issues a request with whatever
            // GetForumId returns for it.
            if (ViewModel.ForumUrlLeft != null)
            {
                forum = new KundoForum();
                forum.Title = ViewModel.ForumHeaderLeft;
                var uri = $"api/kundo/get/{ViewModel.GetForumId(ViewModel.ForumUrlLeft)}";
                var filter = ViewModel.GetFilter(ViewModel.ForumUrlLeft);
                if (!string.IsNullOrEmpty(filter))
                {
                    // For example, forum id 42 with filter "newest" gives
                    // api/kundo/get/42?sort=newest.
                    uri += $"?sort={filter}";
                }
                var leftForum = await RequestService.GetAsync<List<KundoQuestion>>(uri, false, JsonOptionsMode.Default, false);
                if(leftForum?.Model != null)
                {
                    // A null reply or model drops this forum entirely, title included. An empty
                    // list still adds a forum with no questions.
                    forum.Questions.AddRange(leftForum.Model);
                    Forums.Add(forum);
                }
            }

            // Same steps as the left slot, for the middle forum; it is appended after the left
            // one.
            if (ViewModel.ForumUrlMiddle != null)
            {
                forum = new KundoForum();
                forum.Title = ViewModel.ForumHeaderMiddle;
                var uri = $"api/kundo/get/{ViewModel.GetForumId(ViewModel.ForumUrlMiddle)}";
                var filter = ViewModel.GetFilter(ViewModel.ForumUrlMiddle);
                if (!string.IsNullOrEmpty(filter))
                {
                    uri += $"?sort={filter}";
                }
                var middleForum = await RequestService.GetAsync<List<KundoQuestion>>(uri, false, JsonOptionsMode.Default, false);
                if (middleForum?.Model != null)
                {
                    forum.Questions.AddRange(middleForum.Model);
                    Forums.Add(forum);
                }
            }

            // Same steps again for the right forum; it is appended last.
            if (ViewModel.ForumUrlRight != null)
            {
                forum = new KundoForum();
                forum.Title = ViewModel.ForumHeaderRight;
                var uri = $"api/kundo/get/{ViewModel.GetForumId(ViewModel.ForumUrlRight)}";
                var filter = ViewModel.GetFilter(ViewModel.ForumUrlRight);
                if(!string.IsNullOrEmpty(filter))
                {
                    uri += $"?sort={filter}";
                }
                var rightForum = await RequestService.GetAsync<List<KundoQuestion>>(uri, false, JsonOptionsMode.Default, false);
                if (rightForum?.Model != null)
                {
                    forum.Questions.AddRange(rightForum.Model);
                    Forums.Add(forum);
                }
            }
        }
    }
}
