/*
 * Drives the pusher and player wrappers end to end against the native library. The test class
 * registers itself as listener for both, so events land in the events and eventParams lists in
 * arrival order. Events are asserted right after startPush or startPlay returns, with no waiting,
 * so the tests rely on events being delivered inside those calls. Each test pushes to a fresh
 * random URL so streams from different tests do not meet.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ManageLiteAV;
using Xunit;

namespace Backend.Tests.LiteAV
{
    public class LiteAVTests : ITXLivePusherListener, ITXLivePlayerListener
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so these lists start empty in
        /// every test.
        /// </summary>
        private readonly List<int> events = new List<int>();
        private readonly List<Dictionary<string, string>> eventParams = new List<Dictionary<string, string>>();
        private IntPtr userData;

        static LiteAVTests()
        {
            // A static constructor runs once per process, before the class is first used. Every
            // test in a run therefore shares one directory name, and the random GUID makes that
            // name differ from run to run.
            Environment.SetEnvironmentVariable("LITEAV_STUB_DIR", Path.Combine(Path.GetTempPath(), "liteav-test-" + Guid.NewGuid().ToString("N")));
        }

        public void onEventCallback(int eventId, Dictionary<string, string> paramsDic, IntPtr pUserData)
        {
            events.Add(eventId);
            eventParams.Add(paramsDic);
            // Holds only the latest user data, which is enough because each test passes a single
            // value.
            userData = pUserData;
        }

        /// <summary>
        /// Format "N" gives 32 hex digits with no hyphens, so each call yields a distinct stream
        /// name under /live/.
        /// </summary>
        private static string NewUrl() => "rtmp://127.0.0.1/live/" + Guid.NewGuid().ToString("N");

        [Fact]
        public void PusherPushesWithEventsAndAnswersItsSettings()
        {
            using (var pusher = new TXLivePusher())
            {
                pusher.setListener(this, new IntPtr(42));
                Assert.Equal(new[] { "Stand-in Camera 0", "Stand-in Camera 1" }, pusher.enumCameras());
                pusher.setMicVolume(37);
                Assert.Equal(37u, pusher.micVolume());

                Assert.True(pusher.startPush(NewUrl()));
                // Exactly two events, in this order. Any extra or missing event fails the
                // comparison.
                Assert.Equal(new[] { (int)PushEvent.PUSH_EVT_CONNECT_SUCC, (int)PushEvent.PUSH_EVT_PUSH_BEGIN }, events);
                Assert.Equal(new IntPtr(42), userData);
                // eventParams[1] belongs to the push-begin event and carries exactly two entries,
                // a message and a time.
                Assert.Equal(2, eventParams[1].Count);
                Assert.False(string.IsNullOrEmpty(eventParams[1][Common.EVT_MSG]));
                // The time must parse as an unsigned 64-bit number and be positive.
                Assert.True(ulong.Parse(eventParams[1][Common.EVT_TIME]) > 0);

                string shot = Path.Combine(Path.GetTempPath(), "snap-" + Guid.NewGuid().ToString("N") + ".bmp");
                Assert.Equal(0, pusher.captureVideoSnapShot(shot));
                Assert.True(new FileInfo(shot).Length > 0);
                File.Delete(shot);
            }
        }

        [Fact]
        public void PlayerPlaysALiveUrlAndFollowsPauseResumeStop()
        {
            string url = NewUrl();
            using (var pusher = new TXLivePusher())
            using (var player = new TXLivePlayer())
            {
                // Playing needs a live push on the same URL. The pusher has no listener set, so
                // events holds only the player's events.
                pusher.startPush(url);
                player.setListener(this, IntPtr.Zero);
                player.setSpeakerVolume(12);
                Assert.Equal(12u, player.speakerVolume());

                player.startPlay(url, TXEPlayType.TXE_PLAY_TYPE_LIVE_RTMP);
                Assert.Equal(new[] { (int)PlayEvent.PLAY_EVT_CONNECT_SUCC, (int)PlayEvent.PLAY_EVT_PLAY_BEGIN }, events);
                Assert.True(player.isPlaying());
                player.pause();
                Assert.False(player.isPlaying());
                player.resume();
                Assert.True(player.isPlaying());
                player.stopPlay();
                Assert.False(player.isPlaying());
            }
        }

        [Fact]
        public void PlayingAnUrlNobodyPushesAnyMoreReportsDisconnect()
        {
            string url = NewUrl();
            using (var pusher = new TXLivePusher())
            using (var player = new TXLivePlayer())
            {
                pusher.startPush(url);
                // The URL has been pushed and then stopped, so nothing is publishing on it when
                // play starts.
                pusher.stopPush();
                player.setListener(this, IntPtr.Zero);
                player.startPlay(url, TXEPlayType.TXE_PLAY_TYPE_LIVE_FLV);
                // A single disconnect event, with no connect-success event before it.
                Assert.Equal(new[] { (int)PlayEvent.PLAY_ERR_NET_DISCONNECT }, events);
                Assert.False(player.isPlaying());
            }
        }

        [Fact]
        public void DisposedWrappersAnswerNeutralValues()
        {
            // Calls made after Dispose must return fixed values (false, 0, -1, not playing)
            // instead of reaching the native objects, and they must not throw.
            var pusher = new TXLivePusher();
            var player = new TXLivePlayer();
            pusher.Dispose();
            player.Dispose();
            Assert.False(pusher.startPush(NewUrl()));
            Assert.Equal(0u, pusher.micVolume());
            Assert.Equal(-1, pusher.captureVideoSnapShot("unused"));
            player.startPlay(NewUrl(), TXEPlayType.TXE_PLAY_TYPE_LIVE_RTMP);
            Assert.False(player.isPlaying());
            Assert.Empty(events);
        }
    }
}
