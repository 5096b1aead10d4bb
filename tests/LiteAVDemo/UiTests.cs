/*
 * Drives the demo forms on the test thread, which is also their UI thread. Pump runs the WinForms
 * message loop until a condition holds, OnDialog answers modal MessageForms from inside their own
 * loop through a timer, and Field reads private state by reflection. The host logs in through
 * Program.Login in the constructor. Other users are UiPeer processes, compiled once on first use
 * and controlled over stdin and stdout. A random tag keeps user and room names apart between
 * tests, and Dispose closes the form, stops the watcher, logs out the LiveRoom singleton and ends
 * every registered peer.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using LiteAVDemo;
using LiteAVDemo.CourtCS;
using LiteAVDemo.Education;
using LiteAVDemo.SDK.LiveRoom;
using LiteAVDemo.UICmpt;
using Xunit;

namespace Backend.Tests.LiteAVDemo
{
    /// <summary>
    /// The tests share the LiveRoom singleton and the list of open forms, so they must not run
    /// concurrently.
    /// </summary>
    [CollectionDefinition("UI", DisableParallelization = true)]
    public class UiCollection { }

    // The demo's forms as the program opens them (Program.Login, Program.OpenDemo) under Xvfb, with the room service,
    // IM and streaming stand-ins; the other users are UiPeer processes.
    [Collection("UI")]
    public class UiTests : IClassFixture<SdkRoomService>, IDisposable
    {
        private static readonly Lazy<string> PeerExe = new Lazy<string>(BuildPeer);
        /// <summary>
        /// Six hex characters from a new GUID, fresh for each test instance, appended to user and
        /// room names.
        /// </summary>
        private readonly string url, tag = Guid.NewGuid().ToString("N").Substring(0, 6);
        private readonly LiveAuthData host;
        private readonly List<Peer> peers = new List<Peer>();
        private Form form;
        private System.Windows.Forms.Timer watcher;

        public UiTests(SdkRoomService service)
        {
            url = service.Url;
            // The host must be logged in before Open, because the demos are opened with the host's
            // user ID and name.
            Assert.Equal(LiveResult.ERR_SUCC, Program.Login(url, "host" + tag, out host).ec);
        }

        public void Dispose()
        {
            form?.Dispose();
            watcher?.Dispose();
            LiveRoom.instance().logout();
            peers.ForEach(p => p.Dispose());
        }

        private static string BuildPeer()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory, src = dir;
            // Walks up parent directories until the source file's relative path exists beneath
            // one.
            while (!File.Exists(Path.Combine(src, "tests", "LiteAVDemo", "UiPeer.cs")))
                src = Path.GetDirectoryName(src.TrimEnd('/'));
            string exe = Path.Combine(dir, "UiPeer.exe");
            // Runs in the output folder so the -r references resolve to the assemblies next to the
            // test binaries. A nonzero exit code fails the assertion below.
            Process mcs = Process.Start(new ProcessStartInfo("mcs", "-out:" + exe + " -r:ManageIM.dll -r:ManageLiteAV.dll -r:LiteAVDemo.exe -r:Newtonsoft.Json.dll "
                + Path.Combine(src, "tests", "LiteAVDemo", "UiPeer.cs")) { WorkingDirectory = dir, UseShellExecute = false });
            mcs.WaitForExit();
            Assert.Equal(0, mcs.ExitCode);
            return exe;
        }

        private class Peer : IDisposable
        {
            private readonly Process process;
            private readonly BlockingCollection<string> lines = new BlockingCollection<string>();
            public readonly string userID;

            public Peer(string url, string userID, string roomID)
            {
                this.userID = userID;
                process = Process.Start(new ProcessStartInfo("mono", $"\"{PeerExe.Value}\" {url} {userID} {roomID}")
                {
                    UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
                    StandardOutputEncoding = Encoding.UTF8,
                });
                // Every stdout line is queued for Expect; stderr is drained and dropped.
                process.OutputDataReceived += (s, e) => { if (e.Data != null) lines.Add(e.Data); };
                process.ErrorDataReceived += (s, e) => { };
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                // Construction blocks until the peer reports a successful IM login, or throws
                // after the default wait.
                Expect("login 0");
            }

            public void Send(string command)
            {
                process.StandardInput.WriteLine(command);
                // Waits for the acknowledgement the peer prints after handling the command, keyed
                // by the command's first word.
                Expect("done " + command.Split(' ')[0]);
            }

            // The next line starting with prefix, skipping others.
            public string Expect(string prefix, int ms = 8000)
            {
                string line;
                // The wait shrinks with elapsed time, e.g. with ms 8000 and 3000 ms gone, the next
                // take waits at most 5000; Math.Max keeps it from going negative. Lines that don't
                // match are consumed, so later calls never see them.
                for (var sw = Stopwatch.StartNew(); lines.TryTake(out line, Math.Max(0, ms - (int)sw.ElapsedMilliseconds));)
                    if (line.StartsWith(prefix))
                        return line;
                throw new Exception($"peer {userID}: no '{prefix}'");
            }

            public void Dispose()
            {
                // Closing stdin ends the peer's read loop so it logs out. It is killed if it has
                // not exited within 5 s.
                process.StandardInput.Close();
                if (!process.WaitForExit(5000))
                    process.Kill();
                process.Dispose();
            }
        }

        private Peer NewPeer(string name, string roomID)
        {
            // The tag keeps peer IDs apart from other tests, and registering the peer makes
            // Dispose end it.
            Peer peer = new Peer(url, name + tag, roomID);
            peers.Add(peer);
            return peer;
        }

        private static bool Pump(Func<bool> done, int ms = 8000)
        {
            // Processes pending window messages about every 10 ms. done is checked once more after
            // the deadline, so a condition met on the last pass still counts. Pump(() => false, n)
            // just runs the loop for n ms.
            for (var sw = Stopwatch.StartNew(); sw.ElapsedMilliseconds < ms; Thread.Sleep(10))
            {
                Application.DoEvents();
                if (done())
                    return true;
            }
            return done();
        }

        private static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all descendants; Single throws unless exactly one control has that name.
            return (T)root.Controls.Find(name, true).Single();
        }

        private static T Field<T>(object o, string name)
        {
            // Reads a private instance field declared on the object's runtime type.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static string RoomID()
        {
            // Null while no room has been set, as the edu-join test expects.
            return Field<string>(LiveRoom.instance(), "mRoomID");
        }

        private static bool DialogShown()
        {
            return Application.OpenForms.OfType<MessageForm>().Any(f => f.Visible);
        }

        // Runs answer on the next MessageForm inside its modal loop; the list gets the text it showed.
        private List<string> OnDialog(Action<MessageForm> answer)
        {
            var seen = new List<string>();
            // A WinForms timer ticks from the message loop, including the nested loop of a modal
            // dialog, so answer can run while ShowDialog blocks the code that opened it.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            // Only one watcher is active at a time; a new one replaces the last.
            watcher?.Dispose();
            watcher = timer;
            timer.Tick += (s, e) =>
            {
                MessageForm box = Application.OpenForms.OfType<MessageForm>().FirstOrDefault(f => f.Visible);
                if (box == null)
                    return;
                // Disposed on the first visible box, so answer runs once. The caller holds the
                // returned list, which is filled later.
                timer.Dispose();
                seen.Add(Find<Label>(box, "label_msg").Text);
                answer(box);
            };
            timer.Start();
            return seen;
        }

        private static Action<MessageForm> Click(string button)
        {
            return box => Find<Button>(box, button).PerformClick();
        }

        private T Open<T>(string demo) where T : Form
        {
            form = Program.OpenDemo(demo, "room" + tag, host.userID, host.userName);
            form.Show();
            // edu-join makes no room call, so there is nothing to wait for. Other demos wait until
            // the singleton has a room ID and no dialog shows; edu-create also waits until the
            // form's own room ID is set.
            if (demo != "edu-join")
                Assert.True(Pump(() => !string.IsNullOrEmpty(RoomID()) && !DialogShown()
                    && (demo != "edu-create" || !string.IsNullOrEmpty(Field<string>(form, "mRoomID")))));
            return (T)form;
        }

        // The room service's answer code to a call with the host's token.
        private int Service(string call, string roomID)
        {
            // POSTs {"roomID": ...} with the host's user ID and token in the query string, and
            // returns the code field of the JSON reply.
            using (var web = new WebClient())
                return (int)Newtonsoft.Json.Linq.JObject.Parse(web.UploadString($"{url}/{call}?userID={host.userID}&token={host.token}",
                    "{\"roomID\":\"" + roomID + "\"}"))["code"];
        }

        [Fact]
        public void StartLogsInOpensTheDemoAndLogsOutAfterTheWindowCloses()
        {
            Form court = Open<Form>("court");
            // The same call answers 0 while the host is logged in and 2 once LiveRoom has logged
            // out.
            Assert.Equal(0, Service("get_push_url", RoomID()));
            court.Close();
            LiveRoom.instance().logout();
            Assert.Equal(2, Service("get_push_url", "x"));
        }

        [Fact]
        public void EducationCreateShowsTheRoomWithTheHostAsCreatorAndPusher()
        {
            LiveDemo live = Open<LiveDemo>("edu-create");
            ListBox pushers = Find<ListBox>(live, "list_pusher");
            Assert.True(Pump(() => pushers.Items.Count == 1));
            Assert.Equal(host.userName + " (主播)", pushers.Items[0]);
            Assert.Equal("room" + tag, Find<Label>(live, "label_room").Text);
            Assert.Equal(host.userName, Find<Label>(live, "label_user_name").Text);
            Assert.NotNull(Find<PictureBox>(live, "logoPictureBox").Image);
            Assert.False(Find<Panel>(live, "panel_tip").Visible);
        }

        [Fact]
        public void EducationJoinBuildsThePanelsAndMakesNoRoomCall()
        {
            LiveDemo live = Open<LiveDemo>("edu-join");
            // Gives the form a second to make any call before asserting that none was made.
            Pump(() => false, 1000);
            Assert.Null(RoomID());
            Assert.True(Find<Panel>(live, "panel_tip").Visible);
            Assert.Empty(Find<ListBox>(live, "list_pusher").Items);
            Assert.Equal(host.userName, Find<Label>(live, "label_user_name").Text);
        }

        [Fact]
        public void AudienceListShowsWhoJoinedTheGroupWithinTenSeconds()
        {
            LiveDemo live = Open<LiveDemo>("edu-create");
            NewPeer("viewer", RoomID()).Send("join");
            ListBox audience = Find<ListBox>(live, "list_audience");
            // Allows 12 s for the audience list to pick up the new group member.
            Assert.True(Pump(() => audience.Items.Contains("viewer" + tag), 12000));
        }

        [Fact]
        public void RoomChatIsSentFromIMPanelAndReceivedIntoIt()
        {
            LiveDemo live = Open<LiveDemo>("edu-create");
            Peer peer = NewPeer("chat", RoomID());
            peer.Send("join");
            Find<TextBox>(live, "text_input").Text = "hello";
            Find<Button>(live, "btn_send").PerformClick();
            // The peer prints group text as "text <sender> <msg> <head>".
            Assert.StartsWith($"text {host.userID} hello", peer.Expect("text"));

            peer.Send("text hi");
            peer.Send("custom note");
            ListBox msgs = Find<ListBox>(live, "list_msg");
            Assert.True(Pump(() => msgs.Items.Count == 3));
            // The host's own message shows its name with a suffix. Peer messages show the user ID,
            // and the custom note appears as plain text.
            Assert.Equal(new[] { host.userName + "(主播): hello", peer.userID + ": hi", peer.userID + ": note" }, msgs.Items.Cast<string>());
        }

        // The peer asks to join the link-mic; answer runs on the dialog if one opens.
        private List<string> Request(Peer peer, string hostID, Action<MessageForm> answer)
        {
            // The watcher is installed before the request so the dialog is caught as soon as it
            // opens.
            var seen = OnDialog(answer);
            peer.Send("request " + hostID);
            // Waits up to 3 s for one dialog to be seen and closed; if none opens, the list stays
            // empty.
            Pump(() => seen.Count == 1 && !DialogShown(), 3000);
            return seen;
        }

        [Fact]
        public void JoinRequestDialogAcceptsOrRejectsWithTheReason()
        {
            Open<LiveDemo>("edu-create");
            Peer peer = NewPeer("mic", RoomID());
            Assert.Equal(peer.userID + "正在请求连麦，是否同意？", Request(peer, host.userID, Click("btn_ok")).Single());
            Assert.Contains("linkmic_accept", peer.Expect("c2c"));

            Request(peer, host.userID, Click("btn_cancel"));
            Assert.Contains("主播拒绝了您的连麦请求", peer.Expect("c2c"));
        }

        [Fact]
        public void JoinRequestsAreRefusedWithThreeVideosBeforeOrAfterTheDialog()
        {
            LiveDemo live = Open<LiveDemo>("edu-create");
            Peer peer = NewPeer("cap", RoomID());
            // Two pushers are added straight through the callback. The third is added while the
            // dialog is open, filling the limit before OK is clicked, so the answer is a refusal.
            live.onPusherJoin(new LiveMemberData { userID = "a", userName = "a" });
            live.onPusherJoin(new LiveMemberData { userID = "b", userName = "b" });
            Request(peer, host.userID, box =>
            {
                live.onPusherJoin(new LiveMemberData { userID = "c", userName = "c" });
                Application.DoEvents();
                Find<Button>(box, "btn_ok").PerformClick();
            });
            Assert.Contains("主播端连麦人数超过最大限制", peer.Expect("c2c"));

            // With three pushers already present, the request is refused without any dialog.
            Assert.Empty(Request(peer, host.userID, Click("btn_ok")));
            Assert.Contains("主播端连麦人数超过最大限制", peer.Expect("c2c"));
        }

        [Fact]
        public void AJoinRequestDialogThatTimesOutClosesAndSendsNothing()
        {
            Open<LiveDemo>("edu-create");
            Peer peer = NewPeer("late", RoomID());
            // Leaves the dialog unanswered. It must close by itself within 12 s, and the next
            // request is still accepted.
            var seen = Request(peer, host.userID, box => { });
            Assert.True(Pump(() => seen.Count == 1 && !DialogShown(), 12000));
            Request(peer, host.userID, Click("btn_ok"));
            Assert.Contains("linkmic_accept", peer.Expect("c2c"));
        }

        [Fact]
        public void PusherJoinAddsItsViewAndQuitShowsTheToastAndRemovesIt()
        {
            LiveDemo live = Open<LiveDemo>("edu-create");
            Peer peer = NewPeer("pusher", RoomID());
            peer.Send("join");
            FlowLayoutPanel views = Find<FlowLayoutPanel>(live, "flowPanel_Camera");
            ListBox pushers = Find<ListBox>(live, "list_pusher");
            peer.Send("push");
            // pusher_join adds one view and a list entry; pusher_quit removes both and leaves a
            // visible toast.
            Assert.True(Pump(() => views.Controls.Count == 1 && pushers.Items.Contains(peer.userID)));
            peer.Send("unpush");
            Assert.True(Pump(() => views.Controls.Count == 0 && !pushers.Items.Contains(peer.userID)));
            ToastForm toast = Application.OpenForms.OfType<ToastForm>().Single(f => f.Visible);
            Assert.Equal(peer.userID + "退出连麦", Find<Label>(toast, "label_msg").Text);
        }

        [Fact]
        public void RoomClosedResetsThePanelsAndKickedOfflineShowsItsBox()
        {
            LiveDemo live = Open<LiveDemo>("edu-create");
            ListBox pushers = Find<ListBox>(live, "list_pusher");
            Assert.True(Pump(() => pushers.Items.Count == 1));
            var seen = OnDialog(Click("btn_ok"));
            Peer admin = NewPeer("admin", RoomID());
            admin.Send("join");
            admin.Send("delete");
            Assert.True(Pump(() => seen.Count == 1 && !DialogShown()));
            Assert.Equal("房间已解散!", seen[0]);
            Assert.True(Pump(() => pushers.Items.Count == 0 && Find<Panel>(live, "panel_tip").Visible));

            seen = OnDialog(Click("btn_ok"));
            // A second login under the host's own user ID forces the host offline. It is added
            // directly because NewPeer would append the tag to the ID.
            peers.Add(new Peer(url, host.userID, ""));
            Assert.True(Pump(() => seen.Count == 1 && !DialogShown()));
            Assert.Equal("IM强制下线", seen[0]);
        }

        [Fact]
        public void DisposingTheRoomStopsThePushAndDestroysTheRoom()
        {
            LiveDemo live = Open<LiveDemo>("edu-create");
            string roomID = RoomID();
            Peer peer = NewPeer("stay", roomID);
            peer.Send("join");
            live.Dispose();
            // Disposing the form sends pusher_quit to the group, then the group's system message
            // arrives, and the service answers 3 for that room.
            Assert.Contains("pusher_quit", peer.Expect("custom " + host.userID));
            peer.Expect("system " + roomID);
            Assert.Equal(3, Service("get_push_url", roomID));
        }

        [Fact]
        public void CourtShowsTheFirstClientOnlyAndTheTipWhenItQuits()
        {
            Form court = Open<Form>("court");
            DoubleVideoPanel panel = Find<DoubleVideoPanel>(court, "DoubleVideoPanel");
            Panel tip = Find<Panel>(court, "panel_tip");
            Assert.True(tip.Visible);
            Assert.False(Find<FlowLayoutPanel>(court, "flowPanel_Camera").Visible);
            // Main panel height while the camera row is hidden.
            Assert.Equal(650, Find<Panel>(court, "panel_main").Height);
            Peer first = NewPeer("client", RoomID()), second = NewPeer("other", RoomID());
            first.Send("join");
            second.Send("join");
            first.Send("push");
            Assert.True(Pump(() => !tip.Visible));
            second.Send("push");
            // Gives the second push time to take effect; the panel must still show the first
            // client.
            Pump(() => false, 1000);
            Assert.Equal(first.userID, Field<string>(panel, "mRemoteID"));
            second.Send("unpush");
            // Pump returns false here: the tip must stay hidden for a second while the first
            // client is still pushing.
            Assert.False(Pump(() => tip.Visible, 1000));
            Assert.Equal(first.userID, Field<string>(panel, "mRemoteID"));
            first.Send("unpush");
            Assert.True(Pump(() => tip.Visible));
        }
    }
}
