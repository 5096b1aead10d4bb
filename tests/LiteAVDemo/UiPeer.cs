/*
 * Reads one command per line from stdin and turns it into a group operation, a group or one-to-one
 * custom message, or a push start or stop. It prints "done <command>" after each line. IM
 * callbacks arrive separately and go through Say as one-line events (login, c2c, text, custom,
 * system, group, kicked), so a controlling process can wait for a line prefix. Login data comes
 * from the room service before the IM login, and end of stdin logs out and exits.
 */
using System;
using System.Text;
using LiteAVDemo.SDK.LiveRoom;
using ManageIM;
using ManageLiteAV;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Backend.Tests.LiteAVDemo
{
    // A second user of a demo room, in its own process (ManageIM holds one user per process), for the UI tests and
    // for trying the demo by hand. It logs in through the room service, speaks LiveRoom's message formats and prints
    // what it receives. Build: mcs -out:UiPeer.exe -r:ManageIM.dll -r:ManageLiteAV.dll -r:LiteAVDemo.exe -r:Newtonsoft.Json.dll UiPeer.cs
    // Run: mono UiPeer.exe <roomServiceURL> <userID> [roomID]; commands on stdin: join, quit, delete, text <msg>,
    // custom <msg>, request <hostID>, push, unpush.
    public class UiPeer : IMLoginCallback, IMRecvMsgCallback, IMGroupOptCallBack, IMKickOfflineCallBack
    {
        private static void Say(string line)
        {
            // The lock keeps lines from callback threads and the command loop from interleaving.
            // The flush makes each line visible at once to a reader on the other end of the pipe.
            lock (typeof(UiPeer))
            {
                Console.WriteLine(line);
                Console.Out.Flush();
            }
        }

        public void onLoginSuccess() { Say("login 0"); }
        public void onLoginError(int code, string desc) { Say("login " + code + " " + desc); }
        /// <summary>
        /// Plain one-to-one text is received but not printed, so it never produces an event line.
        /// </summary>
        public void onRecvC2CTextMsg(string userID, string msg) { }
        public void onRecvC2CCustomMsg(string userID, string msg) { Say("c2c " + userID + " " + msg); }
        public void onRecvGroupTextMsg(string groupID, string userID, string msg, string msgHead) { Say("text " + userID + " " + msg + " " + msgHead); }
        public void onRecvGroupCustomMsg(string groupID, string userID, string msg) { Say("custom " + userID + " " + msg); }
        public void onRecvGroupSystemMsg(string groupID, string msg) { Say("system " + groupID); }
        public void onGroupOptSuccess(IMGroupOptType opType, string groupID) { Say("group " + opType + " 0"); }
        public void onGroupOptError(IMGroupOptType opType, string groupID, int code, string desc) { Say("group " + opType + " " + code); }
        public void onKickOffline() { Say("kicked"); }

        /// <summary>
        /// Takes alternating key and value strings and returns compact JSON. A trailing key without
        /// a value is dropped, e.g. Json("cmd", "x", "y") gives {"cmd":"x"}.
        /// </summary>
        private static string Json(params string[] fields)
        {
            JObject j = new JObject();
            for (int i = 0; i + 1 < fields.Length; i += 2)
                j[fields[i]] = fields[i + 1];
            return j.ToString(Formatting.None);
        }

        public static void Main(string[] args)
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            Console.InputEncoding = new UTF8Encoding(false);
            // The room ID is optional and defaults to the empty string, which is then used as the
            // group ID and inside the push URL.
            string user = args[1], room = args.Length > 2 ? args[2] : "";
            LiveAuthData auth = null;
            // The callback stores the login data that im.login below reads.
            new LiveHttpRequest().GetLoginInfo(args[0], user, (res, a) => auth = a);
            UiPeer peer = new UiPeer();
            TIMManager im = new TIMManager();
            im.setRecvMsgCallBack(peer);
            im.setKickOfflineCallBack(peer);
            im.login(auth.sdkAppID, auth.accountType, auth.userID, auth.userSig, peer);
            TXLivePusher pusher = new TXLivePusher();
            string url = "rtmp://127.0.0.1/live/" + room + "_" + user;
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Splits at the first space only, so the message of text and custom may itself
                // contain spaces.
                string[] w = line.Split(new[] { ' ' }, 2);
                string arg = w.Length > 1 ? w[1] : "";
                switch (w[0])
                {
                    case "join": im.opGroup(IMGroupOptType.IMGroupJoin, room, peer); break;
                    case "quit": im.opGroup(IMGroupOptType.IMGroupQuit, room, peer); break;
                    case "delete": im.opGroup(IMGroupOptType.IMGroupDelete, room, peer); break;
                    case "text": im.sendGroupTextMsg(room, arg, Json("userName", user, "userAvatar", "")); break;
                    case "custom": im.sendGroupCustomMsg(room, Json("cmd", "room_custom", "userName", user, "userAvatar", "", "customCmd", "note", "msg", arg), ""); break;
                    case "request": im.sendC2CCustomMsg(arg, Json("cmd", "linkmic_request", "roomID", room, "userName", user, "userAvatar", "")); break;
                    case "push":
                        pusher.startPush(url);
                        im.sendGroupCustomMsg(room, Json("cmd", "pusher_join", "userName", user, "playURL", url), "");
                        break;
                    case "unpush":
                        pusher.stopPush();
                        im.sendGroupCustomMsg(room, Json("cmd", "pusher_quit", "userName", user), "");
                        break;
                }
                // Printed for every line, unknown commands included, so the sender can wait on it
                // after each command.
                Say("done " + w[0]);
            }
            // Reached once stdin closes.
            pusher.Dispose();
            im.logout();
            im.Dispose();
        }
    }
}
