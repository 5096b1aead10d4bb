/*
 * Drives TIMManager through an ImUser in this process and a Remote user in a second process, and
 * checks the exact callback lines each side records. Each test makes user and group IDs unique
 * with a GUID suffix, logs in, issues commands, and asserts events in arrival order. Finish then
 * logs out and disposes the manager. The static constructor points TIM_STUB_DIR at a new temporary
 * directory path before any test runs, and Remote passes that value on, so both processes use the
 * same directory.
 */
using System;
using System.IO;
using System.Linq;
using ManageIM;
using Xunit;

namespace Backend.Tests.ManageIM
{
    /// <summary>
    /// Jobs 12 to 17 through TIMManager, with the stand-in IM SDK; a second user runs in a second
    /// process, since one process is one logged-in user.
    /// </summary>
    public class TIMManagerTests
    {
        static TIMManagerTests()
        {
            // Runs once, before any test in this class, so a Remote started by any test inherits
            // the same directory path.
            Environment.SetEnvironmentVariable("TIM_STUB_DIR", Path.Combine(Path.GetTempPath(), "tim-test-" + Guid.NewGuid().ToString("N")));
        }

        /// <summary>
        /// Keeps 8 of the GUID's 32 hex digits, giving IDs such as "a-1f3c9b2e", distinct between
        /// tests that share the directory.
        /// </summary>
        private static string NewId(string name) => name + "-" + Guid.NewGuid().ToString("N").Substring(0, 8);

        private static string Line(params object[] fields) => User.Line(fields);

        /// <summary>Logs a new user in here, and optionally a second one in another process.</summary>
        private static ImUser LogIn(string id, bool sinks = true)
        {
            var user = new ImUser();
            if (sinks) user.SetSinks();
            // The login result arrives through the callback passed to login, not a registered
            // sink, so "login 0" is expected even when sinks is false.
            user.Do("login", id);
            Assert.Equal(Line("login", 0), user.Next());
            return user;
        }

        private static void Finish(ImUser user)
        {
            user.Im.logout();
            user.Im.Dispose();
        }

        [Fact]
        public void LogsInLogsOutAndDisposeReleasesTheManager()
        {
            string a = NewId("a");
            ImUser user = LogIn(a);
            user.Im.logout();
            // After logout, a send fails with code 2 and the text "not logged in".
            user.Do("c2c", "nobody", "hi");
            Assert.Equal(Line("send", 2, "not logged in"), user.Next());
            // After Dispose, neither a send nor a login raises any callback, even with the sinks
            // registered again. Events is checked at once, without waiting.
            user.Im.Dispose();
            user.SetSinks();
            user.Do("c2c", "nobody", "hi");
            user.Do("login", a);
            Assert.Empty(user.Events);
        }

        [Fact]
        public void SentMessagesReachThePeerAndTheirResultsTheSink()
        {
            string a = NewId("a"), b = NewId("b"), g = NewId("g");
            ImUser user = LogIn(a);
            using (var peer = new Remote())
            {
                peer.Do("login", b);
                peer.Do("join", g);
                user.Do("join", g);
                Assert.Equal(Line("opt", IMGroupOptType.IMGroupJoin, g, 0), user.Next());
                user.Do("c2c", b, "text");
                user.Do("c2ccustom", b, "{\"cmd\":1}");
                user.Do("group", g, "group text", "{\"name\":\"A\"}");
                user.Do("groupcustom", g, "group custom", "head");
                // Four sends give four results, each with code 0 and empty text.
                for (int i = 0; i < 4; i++)
                    Assert.Equal(Line("send", 0, ""), user.Next());
                // The peer sees its own login and join results, then a's join as a member change,
                // then the four messages in send order. The custom group message carries no head
                // field.
                Assert.Equal(Line("login", 0), peer.Next());
                Assert.Equal(Line("opt", IMGroupOptType.IMGroupJoin, g, 0), peer.Next());
                Assert.Equal(Line("change", IMGroupOptType.IMGroupJoin, g, a), peer.Next());
                Assert.Equal(Line("c2c", a, "text"), peer.Next());
                Assert.Equal(Line("c2ccustom", a, "{\"cmd\":1}"), peer.Next());
                Assert.Equal(Line("group", g, a, "group text", "{\"name\":\"A\"}"), peer.Next());
                Assert.Equal(Line("groupcustom", g, a, "group custom"), peer.Next());
            }
            Finish(user);
        }

        [Fact]
        public void ReceivesMessagesDecodedAsUtf8AndTheGroupSystemMessage()
        {
            // Non-ASCII text checks UTF-8 handling through the line escaping and across the two
            // processes.
            string a = NewId("a"), b = NewId("b"), g = NewId("g"), text = "你好, wörld";
            ImUser user = LogIn(a);
            user.Do("join", g);
            Assert.Equal(Line("opt", IMGroupOptType.IMGroupJoin, g, 0), user.Next());
            using (var peer = new Remote())
            {
                peer.Do("login", b);
                peer.Do("join", g);
                Assert.Equal(Line("change", IMGroupOptType.IMGroupJoin, g, b), user.Next());
                peer.Do("c2c", a, text);
                peer.Do("c2ccustom", a, "custom " + text);
                peer.Do("group", g, text, "头");
                peer.Do("groupcustom", g, "group custom", "head");
                // Deleting the group reaches a as a system message whose text is b's ID.
                peer.Do("delete", g);
                Assert.Equal(Line("c2c", b, text), user.Next());
                Assert.Equal(Line("c2ccustom", b, "custom " + text), user.Next());
                Assert.Equal(Line("group", g, b, text, "头"), user.Next());
                Assert.Equal(Line("groupcustom", g, b, "group custom"), user.Next());
                Assert.Equal(Line("system", g, b), user.Next());
            }
            Finish(user);
        }

        [Fact]
        public void GroupOperationsReportToTheSinkAndMemberChangesToTheOthers()
        {
            string a = NewId("a"), b = NewId("b"), g = NewId("g");
            ImUser user = LogIn(a);
            user.Do("join", g);
            Assert.Equal(Line("opt", IMGroupOptType.IMGroupJoin, g, 0), user.Next());
            using (var peer = new Remote())
            {
                peer.Do("login", b);
                peer.Do("join", g);
                Assert.Equal(Line("change", IMGroupOptType.IMGroupJoin, g, b), user.Next());
                peer.Do("quit", g);
                Assert.Equal(Line("change", IMGroupOptType.IMGroupQuit, g, b), user.Next());
            }
            // After the peer has left, a quits, deletes and rejoins the same group ID, and each
            // step reports success.
            user.Do("quit", g);
            Assert.Equal(Line("opt", IMGroupOptType.IMGroupQuit, g, 0), user.Next());
            user.Do("delete", g);
            Assert.Equal(Line("opt", IMGroupOptType.IMGroupDelete, g, 0), user.Next());
            user.Do("join", g);
            Assert.Equal(Line("opt", IMGroupOptType.IMGroupJoin, g, 0), user.Next());
            Finish(user);
        }

        [Fact]
        public void WhiteBoardDataGoesToTheGroupAndComesBack()
        {
            string a = NewId("a"), b = NewId("b"), g = NewId("g");
            ImUser user = LogIn(a);
            user.Do("join", g);
            Assert.Equal(Line("opt", IMGroupOptType.IMGroupJoin, g, 0), user.Next());
            using (var peer = new Remote())
            {
                peer.Do("login", b);
                peer.Do("join", g);
                Assert.Equal(Line("change", IMGroupOptType.IMGroupJoin, g, b), user.Next());
                user.Do("wb", g, "{\"line\":[1,2]}");
                Assert.Equal(Line("wbsend", 0, ""), user.Next());
                peer.Do("wb", g, "{\"erase\":3}");
                Assert.Equal(Line("wb", "{\"erase\":3}"), user.Next());
                Assert.Equal(Line("login", 0), peer.Next());
                Assert.Equal(Line("opt", IMGroupOptType.IMGroupJoin, g, 0), peer.Next());
                // The peer's own send result and the data it receives may come in either order.
                Assert.Equal(new[] { Line("wb", "{\"line\":[1,2]}"), Line("wbsend", 0, "") }.OrderBy(e => e), new[] { peer.Next(), peer.Next() }.OrderBy(e => e));
            }
            Finish(user);
        }

        [Fact]
        public void ASecondLoginOfTheSameUserKicksTheFirst()
        {
            string a = NewId("a");
            ImUser user = LogIn(a);
            using (var peer = new Remote())
            {
                // A second login with the same ID, from the other process, raises a kick on the
                // first user.
                peer.Do("login", a);
                Assert.Equal(Line("kick"), user.Next());
                Assert.Equal(Line("login", 0), peer.Next());
            }
            Finish(user);
        }

        [Fact]
        public void NullSinksClearTheSlots()
        {
            string a = NewId("a"), b = NewId("b");
            ImUser user = LogIn(a);
            // With the receive and send sinks cleared, neither the incoming "unheard" nor the
            // result of sending "unreported" reaches Events. The peer's lines show that both
            // messages still went out.
            user.Im.setRecvMsgCallBack(null);
            user.Im.setSendMsgCallBack(null);
            using (var peer = new Remote())
            {
                peer.Do("login", b);
                peer.Do("c2c", a, "unheard");
                user.Do("c2c", b, "unreported");
                Assert.Equal(Line("login", 0), peer.Next());
                Assert.Equal(Line("send", 0, ""), peer.Next());
                Assert.Equal(Line("c2c", a, "unreported"), peer.Next());
                // Gives "unheard" time to arrive while no receive sink is set. Otherwise it could
                // arrive after the sink is restored and be taken in place of "heard".
                System.Threading.Thread.Sleep(300);
                user.Im.setRecvMsgCallBack(user);
                peer.Do("c2c", a, "heard");
                Assert.Equal(Line("c2c", b, "heard"), user.Next());
            }
            Finish(user);
        }

        [Fact]
        public void ErrorsReachTheSinksWithTheirCodeAndText()
        {
            string a = NewId("a"), g = NewId("g");
            // Sinks are set without LogIn so that the failed login can be checked.
            var user = new ImUser().SetSinks();
            // An empty user ID fails with code 1.
            user.Do("login", "");
            Assert.Equal(Line("login", 1, "invalid user or userSig"), user.Next());
            user.Do("login", a);
            Assert.Equal(Line("login", 0), user.Next());
            // Sending to a group never joined fails with code 3 through the send sink, and
            // quitting it fails the same way through the group sink.
            user.Do("group", g, "text", "head");
            Assert.Equal(Line("send", 3, "no such group"), user.Next());
            user.Do("quit", g);
            Assert.Equal(Line("opt", IMGroupOptType.IMGroupQuit, g, 3, "no such group"), user.Next());
            // The three commands are issued before any result is read, and their results come back
            // in that order. The second quit fails with code 4 because a is no longer a member.
            user.Do("join", g);
            user.Do("quit", g);
            user.Do("quit", g);
            Assert.Equal(Line("opt", IMGroupOptType.IMGroupJoin, g, 0), user.Next());
            Assert.Equal(Line("opt", IMGroupOptType.IMGroupQuit, g, 0), user.Next());
            Assert.Equal(Line("opt", IMGroupOptType.IMGroupQuit, g, 4, "not a member of the group"), user.Next());
            // Whiteboard data sent to a group a has left reports the same code 4 through the
            // whiteboard sink.
            user.Do("wb", g, "data");
            Assert.Equal(Line("wbsend", 4, "not a member of the group"), user.Next());
            Finish(user);
        }
    }
}
