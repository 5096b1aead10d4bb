using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ManageIM;

namespace Backend.Tests.LiteAVDemo
{
    // A second IM user in its own process (one process is one IM user): this file is also built on its own
    // by mcs into SdkPeer.exe. Commands on stdin and IM events on stdout are tab-separated lines.
    public sealed class SdkPeer : IDisposable, IMLoginCallback, IMRecvMsgCallback, IMGroupChangeCallback, IMGroupOptCallBack, IMSendMsgCallback
    {
        private static readonly Lazy<string> exe = new Lazy<string>(Build);
        private Process process;
        private readonly BlockingCollection<string[]> lines = new BlockingCollection<string[]>();
        public string UserID;

        public SdkPeer(int sdkAppID, string accountType, string userID, string userSig)
        {
            process = Process.Start(new ProcessStartInfo("mono", $"\"{exe.Value}\" {sdkAppID} {accountType} {userID} {userSig}")
                { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lines.Add(e.Data.Split('\t')); };
            process.BeginOutputReadLine();
            UserID = userID;
            if (Expect("login").Length != 1)
                throw new Exception("peer login failed");
        }

        private static string Build()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory, src = dir;
            while (!File.Exists(Path.Combine(src, "tests", "LiteAVDemo", "SdkPeer.cs")))
                src = Path.GetDirectoryName(src.TrimEnd('/'));
            string output = Path.Combine(dir, "SdkPeer.exe");
            var mcs = Process.Start(new ProcessStartInfo("mcs", $"-out:\"{output}\" -r:\"{Path.Combine(dir, "ManageIM.dll")}\" \"{Path.Combine(src, "tests", "LiteAVDemo", "SdkPeer.cs")}\"")
                { UseShellExecute = false });
            mcs.WaitForExit();
            if (mcs.ExitCode != 0)
                throw new Exception("mcs failed to build SdkPeer.exe");
            return output;
        }

        public void Send(params string[] command)
        {
            process.StandardInput.WriteLine(string.Join("\t", command));
            process.StandardInput.Flush();
        }

        // The next event of this kind, skipping others.
        public string[] Expect(string kind, int timeoutMs = 10000)
        {
            string[] line;
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (lines.TryTake(out line, Math.Max(0, (int)(end - DateTime.Now).TotalMilliseconds)))
                if (line[0] == kind)
                    return line;
            throw new TimeoutException("peer saw no " + kind);
        }

        public void Dispose()
        {
            if (process == null)
                return;
            process.StandardInput.Close();
            if (!process.WaitForExit(5000))
                process.Kill();
            process.Dispose();
            process = null;
        }

        // ---- the peer process ----
        private TIMManager im;

        private SdkPeer() { }

        public static void Main(string[] args)
        {
            new SdkPeer().Run(args);
        }

        private void Run(string[] args)
        {
            im = new TIMManager();
            im.setRecvMsgCallBack(this);
            im.setGroupChangeCallBack(this);
            im.setSendMsgCallBack(this);
            im.login(int.Parse(args[0]), args[1], args[2], args[3], this);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] c = line.Split('\t');
                switch (c[0])
                {
                    case "join": im.opGroup(IMGroupOptType.IMGroupJoin, c[1], this); break;
                    case "quit": im.opGroup(IMGroupOptType.IMGroupQuit, c[1], this); break;
                    case "delete": im.opGroup(IMGroupOptType.IMGroupDelete, c[1], this); break;
                    case "c2c": im.sendC2CCustomMsg(c[1], c[2]); break;
                    case "gtext": im.sendGroupTextMsg(c[1], c[2], c[3]); break;
                    case "gcustom": im.sendGroupCustomMsg(c[1], c[2], ""); break;
                }
            }
            im.logout();
            im.Dispose();
        }

        private void Say(params string[] fields)
        {
            lock (this)
            {
                Console.WriteLine(string.Join("\t", fields.Select(f => (f ?? "").Replace('\t', ' ').Replace('\n', ' '))));
                Console.Out.Flush();
            }
        }

        public void onLoginSuccess() { Say("login"); }
        public void onLoginError(int code, string desc) { Say("login", code.ToString(), desc); }
        public void onRecvC2CTextMsg(string userID, string msg) { Say("c2ctext", userID, msg); }
        public void onRecvGroupTextMsg(string groupID, string userID, string msg, string msgHead) { Say("gtext", groupID, userID, msg, msgHead); }
        public void onRecvC2CCustomMsg(string userID, string msg) { Say("c2c", userID, msg); }
        public void onRecvGroupCustomMsg(string groupID, string userID, string msg) { Say("gcustom", groupID, userID, msg); }
        public void onRecvGroupSystemMsg(string groupID, string msg) { Say("gsystem", groupID, msg); }
        public void onGroupChangeMessage(IMGroupOptType opType, string groupID, string userID) { Say("gchange", opType.ToString(), groupID, userID); }
        public void onGroupOptSuccess(IMGroupOptType opType, string groupID) { Say("op", opType.ToString(), groupID, "0"); }
        public void onGroupOptError(IMGroupOptType opType, string groupID, int code, string desc) { Say("op", opType.ToString(), groupID, code.ToString(), desc); }
        public void onSendMsg(int code, string desc) { Say("sent", code.ToString(), desc); }
    }
}
