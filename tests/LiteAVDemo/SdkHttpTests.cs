/*
 * Tests LiveHttpRequest, the HTTP client of the room service, against a single SdkRoomService that
 * IClassFixture shares across the class's tests. It also tests TaskQueue, which runs posted work
 * in order on its own thread. LiveHttpRequest reports results through callbacks;
 * SdkRoomService.Wait is handed a lambda that starts a call and passes the callback's value to
 * done, and the test then uses the returned value. Several tests read GetLoginInfo's result right
 * after the call returns, so they rely on its callback having run before it returns. The usual
 * order is GetLoginInfo, then Login, then room calls, then Close.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LiteAVDemo.Common;
using LiteAVDemo.SDK.LiveRoom;
using Xunit;

namespace Backend.Tests.LiteAVDemo
{
    public class SdkHttpTests : IClassFixture<SdkRoomService>
    {
        /// <summary>
        /// Base URL of the shared service, read once from the fixture.
        /// </summary>
        private readonly string url;

        public SdkHttpTests(SdkRoomService service)
        {
            url = service.Url;
        }

        private LiveAuthData Info(LiveHttpRequest req, string userID)
        {
            // Returns only the auth data; the result code is dropped.
            return SdkRoomService.Wait<LiveAuthData>(done => req.GetLoginInfo(url, userID, (res, auth) => done(auth)));
        }

        /// <summary>
        /// The login info and the login go through the same request object, so that object carries
        /// the token for its later room calls. Any login result other than success fails the test
        /// at this point.
        /// </summary>
        private LiveHttpRequest LoggedIn(string userID)
        {
            var req = new LiveHttpRequest();
            LiveAuthData auth = Info(req, userID);
            LiveResult res = SdkRoomService.Wait<LiveResult>(done => req.Login(url, auth, (r, id, token) => done(r)));
            Assert.Equal(LiveResult.ERR_SUCC, res.ec);
            return req;
        }

        /// <summary>
        /// Returns the room ID the service reported. Passing an empty roomID makes the service
        /// choose one, which the creator test then checks is non-empty.
        /// </summary>
        private static string Create(LiveHttpRequest req, string roomID, LiveErrorCode expected)
        {
            var r = SdkRoomService.Wait<Tuple<LiveResult, string>>(done => req.CreateRoom(roomID, "info", (res, id) => done(Tuple.Create(res, id))));
            Assert.Equal(expected, r.Item1.ec);
            return r.Item2;
        }

        [Fact]
        public void GetLoginInfoIssuesUserAndSignature()
        {
            var req = new LiveHttpRequest();
            LiveAuthData picked = null, named = null;
            LiveResult res = null;
            // A null userID still yields a non-empty userID, and the result is read as soon as
            // GetLoginInfo returns.
            req.GetLoginInfo(url, null, (r, a) => { res = r; picked = a; });
            Assert.Equal(LiveResult.ERR_SUCC, res.ec);
            Assert.False(string.IsNullOrEmpty(picked.userID));
            req.GetLoginInfo(url, "gina", (r, a) => named = a);
            Assert.Equal("gina", named.userID);
            Assert.NotEqual(0, named.sdkAppID);
            Assert.False(string.IsNullOrEmpty(named.accountType));
            // Two different users get different signatures.
            Assert.NotEqual(picked.userSig, named.userSig);
            req.Close();
        }

        [Fact]
        public void LoginHandsOutTokenOnlyForTheIssuedSignature()
        {
            var req = new LiveHttpRequest();
            LiveAuthData auth = Info(req, "lena");
            var ok = SdkRoomService.Wait<Tuple<LiveResult, string, string>>(done => req.Login(url, auth, (r, id, t) => done(Tuple.Create(r, id, t))));
            Assert.Equal(LiveResult.ERR_SUCC, ok.Item1.ec);
            Assert.Equal("lena", ok.Item2);
            Assert.False(string.IsNullOrEmpty(ok.Item3));

            // Only the signature changes after it was issued. Login then fails with AUTH_FAILED
            // and the callback gets a null token.
            auth.userSig = "forged";
            var bad = SdkRoomService.Wait<Tuple<LiveResult, string, string>>(done => req.Login(url, auth, (r, id, t) => done(Tuple.Create(r, id, t))));
            Assert.Equal(LiveErrorCode.LIVEROOM_ERR_AUTH_FAILED, bad.Item1.ec);
            Assert.Equal("userSig check failed", bad.Item1.msg);
            Assert.Null(bad.Item3);
            req.Close();
        }

        [Fact]
        public void RoomsBelongToTheirCreator()
        {
            // Two request objects, each logged in as its own user with its own token.
            LiveHttpRequest anna = LoggedIn("anna"), ben = LoggedIn("ben");
            string room = Create(anna, "", LiveErrorCode.LIVEROOM_SUCCESS);
            Assert.False(string.IsNullOrEmpty(room));
            // Reusing a room ID that already exists fails with INVALID_PARAM even for a different
            // user.
            Create(ben, room, LiveErrorCode.LIVEROOM_ERR_INVALID_PARAM);

            // Destroying a room needs its creator. After the creator destroys it, a second destroy
            // reports ROOM_NOT_EXIST.
            LiveResult refused = SdkRoomService.Wait<LiveResult>(done => ben.DestroyRoom(room, "anna", r => done(r)));
            Assert.Equal(LiveErrorCode.LIVEROOM_ERR_NO_PERMISSION, refused.ec);
            Assert.Equal("room belongs to another user", refused.msg);
            Assert.Equal(LiveResult.ERR_SUCC, SdkRoomService.Wait<LiveResult>(done => anna.DestroyRoom(room, "anna", r => done(r))).ec);
            Assert.Equal(LiveErrorCode.LIVEROOM_ERR_ROOM_NOT_EXIST, SdkRoomService.Wait<LiveResult>(done => anna.DestroyRoom(room, "anna", r => done(r))).ec);
            anna.Close();
            ben.Close();
        }

        [Fact]
        public void LogoutFinishesBeforeCloseAndEndsTheToken()
        {
            LiveHttpRequest req = LoggedIn("otto");
            var results = new List<LiveResult>();
            // Three calls are posted without waiting. The second Logout finds the token already
            // ended, and the CreateRoom after it gets the same "invalid token". The asserts come
            // after Close and depend on Close letting the posted calls finish.
            req.Logout(results.Add);
            req.Logout(results.Add);
            string created = "not run";
            req.CreateRoom("", "late", (r, id) => created = r.msg);
            req.Close();
            Assert.Equal(LiveResult.ERR_SUCC, results[0].ec);
            Assert.Equal(LiveErrorCode.LIVEROOM_ERR_AUTH_FAILED, results[1].ec);
            Assert.Equal("invalid token", results[1].msg);
            Assert.Equal("invalid token", created);    // tasks posted before Close still ran
            req.Close();
        }

        [Fact]
        public void ServiceDownIsASystemError()
        {
            // The URL uses the port SdkRoomService.FreePort returns, with no server started on it,
            // so every call fails to connect and reports SYSTEM_ERROR.
            string down = "http://127.0.0.1:" + SdkRoomService.FreePort();
            var req = new LiveHttpRequest();
            LiveResult info = null;
            req.GetLoginInfo(down, "x", (r, a) => info = r);
            Assert.Equal(LiveErrorCode.LIVEROOM_ERR_SYSTEM_ERROR, info.ec);
            // Any values will do, because the connection fails before the signature is checked.
            var auth = new LiveAuthData { userID = "x", userSig = "s" };
            Assert.Equal(LiveErrorCode.LIVEROOM_ERR_SYSTEM_ERROR, SdkRoomService.Wait<LiveResult>(done => req.Login(down, auth, (r, id, t) => done(r))).ec);
            Assert.Equal(LiveErrorCode.LIVEROOM_ERR_SYSTEM_ERROR, SdkRoomService.Wait<LiveResult>(done => req.CreateRoom("", "", (r, id) => done(r))).ec);
            Assert.Equal(LiveErrorCode.LIVEROOM_ERR_SYSTEM_ERROR, SdkRoomService.Wait<LiveResult>(done => req.DestroyRoom("r", "x", r => done(r))).ec);
            Assert.Equal(LiveErrorCode.LIVEROOM_ERR_SYSTEM_ERROR, SdkRoomService.Wait<LiveResult>(done => req.Logout(r => done(r))).ec);
            req.Close();
        }

        [Fact]
        public void BadJsonIsReportedPerCall()
        {
            // Port 0 lets the operating system pick a free port, which is read back from
            // LocalEndpoint below.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                // listener.Stop in the finally block makes AcceptTcpClient throw, which ends the
                // loop. The empty catch swallows that, and IsBackground keeps the thread from
                // holding the process open.
                try
                {
                    while (true)
                        using (TcpClient c = listener.AcceptTcpClient())
                        {
                            NetworkStream s = c.GetStream();
                            var buf = new byte[65536];
                            // One Read is assumed to take the whole request, which holds for the
                            // short requests these calls send.
                            s.Read(buf, 0, buf.Length);
                            // Content-Length 8 matches the 8 bytes of "not json", and Connection:
                            // close ends each exchange after one response.
                            byte[] resp = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 8\r\nConnection: close\r\n\r\nnot json");
                            s.Write(resp, 0, resp.Length);
                        }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            string bad = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            try
            {
                var req = new LiveHttpRequest();
                LiveResult info = null;
                req.GetLoginInfo(bad, "x", (r, a) => info = r);
                // The same unparsable body is reported differently per call: GetLoginInfo,
                // CreateRoom and DestroyRoom give EXCEPTION_CATCH, while Login gives WRONG_JSON.
                Assert.Equal(LiveErrorCode.LIVEROOM_ERR_EXCEPTION_CATCH, info.ec);
                var auth = new LiveAuthData { userID = "x", userSig = "s" };
                Assert.Equal(LiveErrorCode.LIVEROOM_ERR_WRONG_JSON, SdkRoomService.Wait<LiveResult>(done => req.Login(bad, auth, (r, id, t) => done(r))).ec);
                Assert.Equal(LiveErrorCode.LIVEROOM_ERR_EXCEPTION_CATCH, SdkRoomService.Wait<LiveResult>(done => req.CreateRoom("", "", (r, id) => done(r))).ec);
                Assert.Equal(LiveErrorCode.LIVEROOM_ERR_EXCEPTION_CATCH, SdkRoomService.Wait<LiveResult>(done => req.DestroyRoom("r", "x", r => done(r))).ec);
                req.Close();
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void TaskQueueRunsInOrderOnItsOwnThread()
        {
            var queue = new TaskQueue();
            var order = new List<int>();
            var threads = new HashSet<int>();
            // Each task captures its own copy n. Without it, every lambda would share the loop
            // variable i and read whatever value it had when the task ran.
            for (int i = 0; i < 200; i++)
            {
                int n = i;
                queue.Post(() => { order.Add(n); threads.Add(Thread.CurrentThread.ManagedThreadId); });
            }
            // A waiting post returns only after its task has run. Tasks run in order, so all 200
            // earlier tasks are done, and the unlocked lists can safely be read.
            queue.Post(true, () => { });
            Assert.Equal(200, order.Count);
            for (int i = 0; i < 200; i++)
                Assert.Equal(i, order[i]);
            // Every task ran on one thread, and that thread was not the test's thread.
            Assert.Single(threads);
            Assert.DoesNotContain(Thread.CurrentThread.ManagedThreadId, threads);
            queue.Quit();
        }

        [Fact]
        public void TaskQueueWaitsOnlyWhenAsked()
        {
            var queue = new TaskQueue();
            bool ran = false;
            // A post without waiting returns at once, while the 300 ms sleep is still running, so
            // ran is still false.
            queue.Post(() => { Thread.Sleep(300); ran = true; });
            Assert.False(ran);
            queue.Post(true, () => { });
            Assert.True(ran);
            bool nested = false;
            // The inner waiting post is made from the queue's own thread. If it queued behind the
            // outer task and waited, it would wait on itself and never finish.
            queue.Post(true, () => queue.Post(true, () => nested = true));   // waiting from the queue's own thread runs at once
            Assert.True(nested);
            ran = false;
            queue.Post(() => { Thread.Sleep(200); ran = true; });
            // Quit returns only after the pending 200 ms task has run. Anything posted afterwards
            // is dropped, so ran stays true.
            queue.Quit();
            Assert.True(ran);
            queue.Post(() => ran = false);     // after Quit: dropped
            Assert.True(ran);
        }
    }
}
