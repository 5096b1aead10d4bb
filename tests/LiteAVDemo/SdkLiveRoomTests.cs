/*
 * Runs the LiveRoom singleton through whole room lifecycles. The SdkHost fixture logs this process
 * in to a local room service and to IM. SdkRecorder queues each LiveRoom callback as an array of
 * its name followed by its arguments. SdkPeer objects act as other IM users: they log in, join the
 * room's group, send commands and report what they receive. Each test creates a room, has peers
 * act in it, and checks both the recorder and what the peers got. LiveRoom and the IM login are
 * one per process, so the collection turns off parallel runs, and each test leaves the room in
 * Dispose so the next test starts with none.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using LiteAVDemo.SDK.LiveRoom;
using LiteAVDemo.SDK.RTCRoom;
using Backend.Tests.ManageIM;
using ManageLiteAV;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests.LiteAVDemo
{
    // Records LiveRoom's callbacks as { name, args... }.
    public class SdkRecorder : ILiveRoomCallback, ITXLivePlayerListener
    {
        /// <summary>
        /// IM and player callbacks may add from other threads while Expect blocks on the test
        /// thread, which BlockingCollection allows.
        /// </summary>
        private readonly BlockingCollection<object[]> calls = new BlockingCollection<object[]>();
        /// <summary>
        /// Overwritten by each player event, so after a play it holds the last event reported.
        /// </summary>
        public int LastPlayEvent;

        private void Add(params object[] call) { calls.Add(call); }

        /// <summary>
        /// Takes calls in arrival order and discards those with other names until one matches, so
        /// skipped calls are lost to later Expect calls. The 10 s deadline covers the whole search,
        /// and the remaining time is recomputed on each take.
        /// </summary>
        public object[] Expect(string name)
        {
            object[] call;
            DateTime end = DateTime.Now.AddSeconds(10);
            // Math.Max clamps the remaining time to 0. TryTake treats -1 as an infinite wait and
            // throws on other negative values, so a negative result cannot be passed through.
            while (calls.TryTake(out call, Math.Max(0, (int)(end - DateTime.Now).TotalMilliseconds)))
                if ((string)call[0] == name)
                    return call;
            throw new TimeoutException("no " + name);
        }

        /// <summary>
        /// Only looks at a snapshot of the queue and removes nothing, so a matching call stays
        /// available to Expect.
        /// </summary>
        public bool Saw(string name) { return calls.ToArray().Any(c => (string)c[0] == name); }

        /// <summary>
        /// Drains the queue without waiting, so only calls that have already arrived are dropped.
        /// </summary>
        public void Clear() { object[] call; while (calls.TryTake(out call)) { } }

        public void onCreateRoom(LiveResult res, string roomID) { Add("onCreateRoom", res, roomID); }
        public void onEnterRoom(LiveResult res) { Add("onEnterRoom", res); }
        public void onUpdateRoomData(LiveResult res, LiveRoomData roomData) { Add("onUpdateRoomData", res, roomData); }
        public void onGetAudienceList(LiveResult res, List<LiveAudienceData> audiences) { Add("onGetAudienceList", res, audiences); }
        /// <summary>
        /// Only the ID and name are recorded, so tests can compare plain arrays.
        /// </summary>
        public void onPusherJoin(LiveMemberData member) { Add("onPusherJoin", member.userID, member.userName); }
        public void onPusherQuit(LiveMemberData member) { Add("onPusherQuit", member.userID, member.userName); }
        public void onRecvJoinPusherRequest(string roomID, string userID, string userName, string userAvatar) { Add("onRecvJoinPusherRequest", roomID, userID, userName, userAvatar); }
        public void onRecvAcceptJoinPusher(string roomID, string msg) { Add("onRecvAcceptJoinPusher", roomID, msg); }
        public void onRecvRejectJoinPusher(string roomID, string msg) { Add("onRecvRejectJoinPusher", roomID, msg); }
        public void onRecvKickoutSubPusher(string roomID) { Add("onRecvKickoutSubPusher", roomID); }
        public void onRecvRoomTextMsg(string roomID, string userID, string userName, string userAvatar, string msg) { Add("onRecvRoomTextMsg", roomID, userID, userName, userAvatar, msg); }
        public void onRecvRoomCustomMsg(string roomID, string userID, string userName, string userAvatar, string cmd, string message) { Add("onRecvRoomCustomMsg", roomID, userID, userName, userAvatar, cmd, message); }
        public void onRoomClosed(string roomID) { Add("onRoomClosed", roomID); }
        public void onTIMKickOffline() { Add("onTIMKickOffline"); }
        /// <summary>
        /// The error code is recorded in place of the whole result, so tests compare codes
        /// directly.
        /// </summary>
        public void onError(LiveResult res, string userID) { Add("onError", res.ec, userID); }
        public void onEventCallback(int eventId, Dictionary<string, string> paramsDic, IntPtr pUserData) { LastPlayEvent = eventId; }

        // The last event of playing url (the stand-in reports them inside startPlay).
        public PlayEvent Play(string url)
        {
            // The using block stops, disposes and releases the player before the result is read.
            // The result is simply the last event seen, for example PLAY_EVT_PLAY_BEGIN after a
            // successful connect.
            using (var player = new TXLivePlayer())
            {
                player.setListener(this, IntPtr.Zero);
                player.startPlay(url, TXEPlayType.TXE_PLAY_TYPE_LIVE_RTMP);
                player.stopPlay();
            }
            return (PlayEvent)LastPlayEvent;
        }
    }

    // A second IM user in its own process (one process is one IM user), logged in as userID.
    public sealed class SdkPeer : Remote
    {
        public readonly string UserID;

        public SdkPeer(string userID)
        {
            // Sends a login command for userID and waits for the reply. Element 1 of the reply
            // must be "0", or construction fails the test.
            UserID = userID;
            Do("login", userID);
            Assert.Equal("0", Expect("login")[1]);
        }
    }

    // LiveRoom is one per process and so is the IM user: these run alone, one class after the other.
    [CollectionDefinition("SdkLiveRoom", DisableParallelization = true)]
    public class SdkLiveRoomCollection { }

    // The host: this process's LiveRoom, logged in to the room service stand-in and IM.
    public sealed class SdkHost : IDisposable
    {
        /// <summary>
        /// Created together with the fixture and disposed in Dispose, after LiveRoom has logged
        /// out.
        /// </summary>
        public readonly SdkRoomService Service = new SdkRoomService();
        public readonly SdkRecorder Events = new SdkRecorder();
        public readonly LiveAuthData Auth;

        public SdkHost()
        {
            // Set before any LiveRoom call the fixture makes. The GUID gives each fixture instance
            // a directory name of its own.
            Environment.SetEnvironmentVariable("TIM_STUB_DIR", Path.Combine(Path.GetTempPath(), "tim-test-" + Guid.NewGuid().ToString("N")));
            // The user ID becomes "host" followed by 6 hex characters, so it is unique to this
            // fixture.
            Auth = Info("host");
            Auth.userName = "Host";
            Auth.userAvatar = "host.png";
            // The callback is set before login, so every callback after this point reaches the
            // recorder.
            LiveRoom.instance().setCallback(Events);
            LiveResult res = SdkRoomService.Wait<LiveResult>(done => LiveRoom.instance().login(Service.Url, Auth, done));
            Assert.Equal(LiveResult.ERR_SUCC, res.ec);
        }

        public LiveAuthData Info(string name)
        {
            var req = new LiveHttpRequest();
            LiveAuthData auth = null;
            // A name such as "bob" becomes "bob" plus the first 6 hex digits of a GUID, so peers
            // from different tests never share an IM identity.
            req.GetLoginInfo(Service.Url, name + Guid.NewGuid().ToString("N").Substring(0, 6), (r, a) => auth = a);
            req.Close();
            return auth;
        }

        /// <summary>
        /// Starts a peer logged in under a fresh ID and joins it to the given group. Element 3 of
        /// the "opt" reply must be "0", so a peer only comes back once it has joined.
        /// </summary>
        public SdkPeer Peer(string name, string joinRoom)
        {
            LiveAuthData a = Info(name);
            var peer = new SdkPeer(a.userID);
            peer.Do("join", joinRoom);
            Assert.Equal("0", peer.Expect("opt")[3]);
            return peer;
        }

        public void Dispose()
        {
            // LiveRoom logs out first, so its final calls can still reach the service before the
            // service is disposed.
            LiveRoom.instance().logout();
            Service.Dispose();
        }
    }

    [Collection("SdkLiveRoom")]
    public class SdkLiveRoomTests : IClassFixture<SdkHost>, IDisposable
    {
        private readonly SdkHost host;
        private readonly SdkRecorder ev;
        /// <summary>
        /// LiveRoom is a singleton, so every test instance shares the same room object.
        /// </summary>
        private readonly LiveRoom room = LiveRoom.instance();
        /// <summary>
        /// xUnit builds a fresh instance for each test, so each test gets its own room ID: "room"
        /// plus 8 hex digits.
        /// </summary>
        private string roomID = "room" + Guid.NewGuid().ToString("N").Substring(0, 8);
        private SdkPeer bob;

        public SdkLiveRoomTests(SdkHost host)
        {
            this.host = host;
            ev = host.Events;
            ev.Clear();
        }

        /// <summary>
        /// Leaving the room ends whatever room the test created. bob stays null in tests that never
        /// call Create, which the ?. operator allows.
        /// </summary>
        public void Dispose()
        {
            room.leaveRoom();
            bob?.Dispose();
        }

        /// <summary>
        /// Takes alternating names and values: Json("cmd", "x", "msg", "y") gives
        /// {"cmd":"x","msg":"y"}. An odd number of arguments throws on fields[i + 1].
        /// </summary>
        private static string Json(params string[] fields)
        {
            var j = new JObject();
            for (int i = 0; i < fields.Length; i += 2)
                j[fields[i]] = fields[i + 1];
            return j.ToString(Newtonsoft.Json.Formatting.None);
        }

        // Bob joins the room's group first, so he sees the host's announcement; then the host creates the room.
        private LiveRoomData Create()
        {
            bob = host.Peer("bob", roomID);
            room.createRoom(roomID, "a room");
            // onCreateRoom must come before onUpdateRoomData, because Expect drops any call it
            // skips.
            object[] created = ev.Expect("onCreateRoom");
            Assert.Equal(LiveResult.ERR_SUCC, ((LiveResult)created[1]).ec);
            Assert.Equal(roomID, created[2]);
            // Element 2 of the update callback is the room data.
            return (LiveRoomData)ev.Expect("onUpdateRoomData")[2];
        }

        private JObject BobGets(string kind, int field)
        {
            // Which element holds the JSON depends on the kind of message: for "groupcustom"
            // replies it is element 3 and for "c2ccustom" it is element 2, as the callers pass.
            return JObject.Parse(bob.Expect(kind)[field]);
        }

        [Fact]
        public void CreateRoomAnnouncesTheHostsStream()
        {
            LiveRoomData data = Create();
            Assert.Equal(roomID, data.roomID);
            Assert.Equal(host.Auth.userID, data.roomCreator);
            // Right after creation the host is the only member, shown as its ID and display name.
            Assert.Equal(new[] { host.Auth.userID + ":Host" }, data.members.Select(m => m.userID + ":" + m.userName));

            // A group custom message from the peer: element 1 is the room, 2 the sender and 3 the
            // JSON payload.
            string[] join = bob.Expect("groupcustom");
            Assert.Equal(roomID, join[1]);
            Assert.Equal(host.Auth.userID, join[2]);
            JObject j = JObject.Parse(join[3]);
            Assert.Equal("pusher_join", (string)j["cmd"]);
            Assert.Equal("Host", (string)j["userName"]);
            // Playing the announced URL reaches PLAY_EVT_PLAY_BEGIN, which shows the host is
            // pushing to it.
            Assert.Equal(PlayEvent.PLAY_EVT_PLAY_BEGIN, ev.Play((string)j["playURL"]));
        }

        [Fact]
        public void LeaveRoomStopsThePushAndDestroysTheRoom()
        {
            Create();
            // The join announcement is taken first to get the URL. Otherwise it would be the next
            // groupcustom message and the pusher_quit check below would read it.
            string url = (string)BobGets("groupcustom", 3)["playURL"];
            room.leaveRoom();
            Assert.Equal("pusher_quit", (string)BobGets("groupcustom", 3)["cmd"]);
            // A system message naming the room reaches the peer after the quit announcement.
            Assert.Equal(roomID, bob.Expect("system")[1]);
            // After leaving, nobody pushes the URL any more, so playing it ends in a disconnect.
            Assert.Equal(PlayEvent.PLAY_ERR_NET_DISCONNECT, ev.Play(url));

            var req = new LiveHttpRequest();
            LiveAuthData other = host.Info("eve");
            SdkRoomService.Wait<LiveResult>(done => req.Login(host.Service.Url, other, (r, u, t) => done(r)));
            // Another user logs in and tries to destroy the room. ROOM_NOT_EXIST shows that
            // leaveRoom already destroyed it on the service.
            Assert.Equal(LiveErrorCode.LIVEROOM_ERR_ROOM_NOT_EXIST, SdkRoomService.Wait<LiveResult>(done => req.DestroyRoom(roomID, other.userID, r => done(r))).ec);
            req.Close();
        }

        [Fact]
        public void LinkMicRequestsAndAnswers()
        {
            Create();
            // The peer sends the host a direct custom message with the link-mic request as JSON,
            // and the host's callback unpacks the room, name and avatar from it.
            bob.Do("c2ccustom", host.Auth.userID, Json("cmd", "linkmic_request", "roomID", roomID, "userName", "Bob", "userAvatar", "bob.png"));
            Assert.Equal(new object[] { "onRecvJoinPusherRequest", roomID, bob.UserID, "Bob", "bob.png" }, ev.Expect("onRecvJoinPusherRequest"));

            // Accept and reject each send the peer a direct custom message, which is read from
            // element 2 of the reply.
            room.acceptJoinPusher(bob.UserID);
            JObject accept = BobGets("c2ccustom", 2);
            Assert.Equal("linkmic_accept", (string)accept["cmd"]);
            Assert.Equal(roomID, (string)accept["roomID"]);
            room.rejectJoinPusher(bob.UserID, "full");
            JObject reject = BobGets("c2ccustom", 2);
            Assert.Equal("linkmic_reject", (string)reject["cmd"]);
            Assert.Equal("full", (string)reject["msg"]);

            // Peer-to-host accept, reject and kickout commands each map to their own callback,
            // carrying the room and any msg field.
            bob.Do("c2ccustom", host.Auth.userID, Json("cmd", "linkmic_accept", "roomID", roomID, "msg", "ok"));
            Assert.Equal(new object[] { "onRecvAcceptJoinPusher", roomID, "ok" }, ev.Expect("onRecvAcceptJoinPusher"));
            bob.Do("c2ccustom", host.Auth.userID, Json("cmd", "linkmic_reject", "roomID", roomID, "msg", "no"));
            Assert.Equal(new object[] { "onRecvRejectJoinPusher", roomID, "no" }, ev.Expect("onRecvRejectJoinPusher"));
            bob.Do("c2ccustom", host.Auth.userID, Json("cmd", "linkmic_kickout", "roomID", roomID));
            Assert.Equal(new object[] { "onRecvKickoutSubPusher", roomID }, ev.Expect("onRecvKickoutSubPusher"));
        }

        [Fact]
        public void PushersJoinAndQuitWithTheirStreams()
        {
            Create();
            var view = new Rectangle(0, 0, 320, 240);
            using (var pusher = new TXLivePusher())
            {
                string live = "rtmp://127.0.0.1/live/" + Guid.NewGuid().ToString("N");
                // A live push on the URL the peer announces, so addRemoteView has a stream to
                // play.
                pusher.startPush(live);
                bob.Do("groupcustom", roomID, Json("cmd", "pusher_join", "userName", "Bob", "playURL", live), "");
                Assert.Equal(new object[] { "onPusherJoin", bob.UserID, "Bob" }, ev.Expect("onPusherJoin"));
                RTCRoom.instance().addRemoteView(IntPtr.Zero, view, bob.UserID);
                // Checked at once, without waiting, so this passes when no error has been reported
                // by the time addRemoteView returns.
                Assert.False(ev.Saw("onError"));
                RTCRoom.instance().removeRemoteView(bob.UserID);
                pusher.stopPush();
            }

            // A URL nobody pushes to, so playing it fails with PLAY_FAILED for that peer's user
            // ID.
            bob.Do("groupcustom", roomID, Json("cmd", "pusher_join", "userName", "Bob", "playURL", "rtmp://127.0.0.1/live/none"), "");
            ev.Expect("onPusherJoin");
            RTCRoom.instance().addRemoteView(IntPtr.Zero, view, bob.UserID);
            Assert.Equal(new object[] { "onError", LiveErrorCode.LIVEROOM_ERR_PLAY_FAILED, bob.UserID }, ev.Expect("onError"));

            bob.Do("groupcustom", roomID, Json("cmd", "pusher_quit", "userName", "Bob"), "");
            Assert.Equal(new object[] { "onPusherQuit", bob.UserID, "Bob" }, ev.Expect("onPusherQuit"));
        }

        [Fact]
        public void ChatCarriesTheSendersNameBothWays()
        {
            Create();
            room.sendRoomTextMsg("hello");
            string[] text = bob.Expect("group");
            Assert.Equal(new[] { roomID, host.Auth.userID, "hello" }, text.Skip(1).Take(3));
            JObject head = JObject.Parse(text[4]);
            Assert.Equal("Host", (string)head["userName"]);
            Assert.Equal("host.png", (string)head["userAvatar"]);

            bob.Do("group", roomID, "hi there", Json("userName", "Bob", "userAvatar", "bob.png"));
            Assert.Equal(new object[] { "onRecvRoomTextMsg", roomID, bob.UserID, "Bob", "bob.png", "hi there" }, ev.Expect("onRecvRoomTextMsg"));
            bob.Do("groupcustom", roomID, Json("cmd", "room_custom", "userName", "Bob", "userAvatar", "bob.png", "customCmd", "like", "msg", "3"), "");
            Assert.Equal(new object[] { "onRecvRoomCustomMsg", roomID, bob.UserID, "Bob", "bob.png", "like", "3" }, ev.Expect("onRecvRoomCustomMsg"));
        }

        /// <summary>
        /// Polls at most 50 times, with a 100 ms sleep after each round that does not match, about
        /// 5 s in all. It stops early when the first ID equals expectedFirst. A null expectedFirst
        /// matches an empty list, because FirstOrDefault returns null for it. If nothing matches,
        /// the last list fetched is returned.
        /// </summary>
        private string[] Audience(string expectedFirst)
        {
            string[] ids = null;
            for (int i = 0; i < 50; i++, System.Threading.Thread.Sleep(100))
            {
                room.getAudienceList(roomID);
                ids = ((List<LiveAudienceData>)ev.Expect("onGetAudienceList")[2]).Select(a => a.userID).ToArray();
                if (ids.FirstOrDefault() == expectedFirst)
                    break;
            }
            return ids;
        }

        [Fact]
        public void AudienceIsWhoJoinedAndStayedPushersAside()
        {
            Create();
            using (SdkPeer carol = host.Peer("carol", roomID))
            {
                // A member who joined the group counts as audience. After sending pusher_join it
                // no longer counts; after pusher_quit it counts again; after leaving the group it
                // is gone.
                Assert.Equal(new[] { carol.UserID }, Audience(carol.UserID));
                carol.Do("groupcustom", roomID, Json("cmd", "pusher_join", "userName", "Carol", "playURL", "rtmp://127.0.0.1/live/c"), "");
                ev.Expect("onPusherJoin");
                Assert.Empty(Audience(null));
                carol.Do("groupcustom", roomID, Json("cmd", "pusher_quit", "userName", "Carol"), "");
                ev.Expect("onPusherQuit");
                Assert.Equal(new[] { carol.UserID }, Audience(carol.UserID));
                carol.Do("quit", roomID);
                Assert.Empty(Audience(null));
            }
        }

        [Fact]
        public void DeletedGroupClosesTheRoomAndFailedSendsAreErrors()
        {
            Create();
            // The peer deletes the room's group, which makes the host report the room closed. A
            // later send then fails with IM_FAILED under the host's user ID.
            bob.Do("delete", roomID);
            Assert.Equal(new object[] { "onRoomClosed", roomID }, ev.Expect("onRoomClosed"));
            room.sendRoomTextMsg("anyone?");
            Assert.Equal(new object[] { "onError", LiveErrorCode.LIVEROOM_ERR_IM_FAILED, host.Auth.userID }, ev.Expect("onError"));
        }
    }

    [Collection("SdkLiveRoom")]
    public class SdkLiveRoomLoginTests
    {
        [Fact]
        public void LoginReachesServiceAndIMAndLogoutEndsBoth()
        {
            // Uses its own service instead of the SdkHost fixture. Being in the same collection
            // keeps it from running while the fixture's LiveRoom is logged in.
            using (var service = new SdkRoomService())
            {
                Environment.SetEnvironmentVariable("TIM_STUB_DIR", Path.Combine(Path.GetTempPath(), "tim-test-" + Guid.NewGuid().ToString("N")));
                var ev = new SdkRecorder();
                LiveRoom.instance().setCallback(ev);
                var req = new LiveHttpRequest();
                LiveAuthData auth = null;
                // An empty user ID still yields a user ID and signature.
                req.GetLoginInfo(service.Url, "", (r, a) => auth = a);
                req.Close();

                // Every field is real except the signature, so the failure comes from the
                // signature check alone. logout is then called before the real login.
                var forged = new LiveAuthData { sdkAppID = auth.sdkAppID, accountType = auth.accountType, userID = auth.userID, userSig = "forged" };
                Assert.Equal(LiveErrorCode.LIVEROOM_ERR_AUTH_FAILED, SdkRoomService.Wait<LiveResult>(done => LiveRoom.instance().login(service.Url, forged, done)).ec);
                LiveRoom.instance().logout();

                Assert.Equal(LiveResult.ERR_SUCC, SdkRoomService.Wait<LiveResult>(done => LiveRoom.instance().login(service.Url, auth, done)).ec);
                // The same user logging in from another process kicks this process off IM.
                using (new SdkPeer(auth.userID))   // the same user logs in elsewhere
                    ev.Expect("onTIMKickOffline");
                LiveRoom.instance().logout();
                // auth.token is read after the logout. The service calls it invalid, so logout
                // ended the token on the service as well as on IM.
                string answer = new global::LiteAVDemo.Common.HttpClient().Post($"{service.Url}/logout?userID={auth.userID}&token={auth.token}", null, 5000);
                Assert.Contains("invalid token", answer);
            }
        }
    }
}
