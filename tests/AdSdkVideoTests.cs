using System.Collections.Generic;
using System.Linq;
using AdSdk;
using Xunit;
using Messages = AdSdk.LocalizedStrings.Messages;

namespace Tests
{
    /// <summary>
    /// AdSdk's video view (VideoPlayerView on WebViewBase): it loads a media page into the
    /// web-view stand-in and reports the page's messages, which the tests send as the page would.
    /// </summary>
    public class AdSdkVideoTests : EngineTest
    {
        private readonly List<string> events = new List<string>();
        private readonly List<string> errors = new List<string>();
        private readonly VideoPlayerView view;

        public AdSdkVideoTests()
        {
            view = new VideoPlayerView(() => events.Add("ready-view"), errors.Add);
            view.OnReady = () => events.Add("ready");
            view.OnPlay = () => events.Add("play");
            view.OnEnded = () => events.Add("ended");
            view.OnClosed = () => events.Add("closed");
            view.OnRefreshed = () => events.Add("refreshed");
            view.OnMessage = message => events.Add("message " + message);
        }

        private static WebViewObject Page => WebViewObject.Instances.Last();

        private void LoadVideo()
        {
            bool loaded = false;
            view.LoadVideoWithCallback("https://cdn.example/ad.mp4", callback: () => loaded = true);
            Assert.True(RunUntil(() => loaded, 20));
        }

        [Fact]
        public void PlaysMediaPageAndReportsItsStatus()
        {
            LoadVideo();

            Assert.Equal(new[] { "ready-view" }, events);
            // The page template is a hidden string, so the stand-in's page holds no video tag.
            Assert.Single(Page.LoadedHtml);
            Assert.False(Page.Visible);

            Page.SendMessageFromPage(Messages.ReadyEvent());
            Page.SendMessageFromPage(Messages.PlayEvent());
            Page.SendMessageFromPage(Messages.EndedEvent());
            Page.SendMessageFromPage(Messages.CloseEvent());

            Assert.Equal(new[] { "ready-view", "ready", "play", "ended", "closed" }, events);
        }

        /// <summary>
        /// A refresh shows the hidden page; a page message hands on its payload only when it holds
        /// one '@'; a page error reaches the error callback.
        /// </summary>
        [Fact]
        public void RefreshShowsPageMessagesPassPayloadAndErrorsReachCallback()
        {
            LoadVideo();
            events.Clear();

            Page.SendMessageFromPage(Messages.RefreshEvent());
            Page.SendMessageFromPage(Messages.MessagePrefix() + "@reward");
            Page.SendMessageFromPage(Messages.MessagePrefix() + "@a@b");
            Page.RaiseError("page failed");

            Assert.True(Page.Visible);
            Assert.Equal(new[] { "refreshed", "message reward" }, events);
            Assert.Equal(new[] { "page failed" }, errors);
        }
    }
}
