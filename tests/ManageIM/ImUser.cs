/*
 * Wraps a TIMManager as a test user whose callbacks become lines of space-separated, URI-escaped
 * fields in Events, and whose commands use the same line format. ImUser registers itself as the
 * sinks and turns each command into a TIMManager call. Remote starts a second process running
 * ImUser.Serve and relays lines over its standard streams. Serve writes "done" after each command,
 * and Remote.Do reads output up to that marker, so callbacks raised during a command are queued
 * before Do returns, while later ones are read on demand by Next.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using ManageIM;
using Microsoft.CSharp;
using Xunit;

namespace Backend.Tests.ManageIM
{
    /// <summary>
    /// One IM user: a TIMManager whose sinks record each callback as a line of escaped fields, and
    /// which runs commands of the same form ("join g", "c2c bob hi", ...). A user in a second process
    /// is a Remote, talking to Serve over its standard input and output.
    /// </summary>
    public abstract class User
    {
        /// <summary>
        /// Filled from callback threads and drained by Next; the blocking collection lets a test
        /// wait for a callback that arrives asynchronously.
        /// </summary>
        public readonly BlockingCollection<string> Events = new BlockingCollection<string>();

        /// <summary>
        /// Escaping each field keeps a space inside a field from splitting it: Line("c2c", "bob",
        /// "hi there") gives "c2c bob hi%20there", and splitting on spaces and unescaping gives
        /// back the three fields. Convert.ToString turns a null field into an empty one and an enum
        /// value into its name.
        /// </summary>
        public static string Line(params object[] fields) => string.Join(" ", fields.Select(f => Uri.EscapeDataString(Convert.ToString(f))));

        public abstract void Do(string command);

        public void Do(params object[] fields) => Do(Line(fields));

        public virtual string Next()
        {
            // Fails the test rather than blocking forever when no callback arrives within 10
            // seconds.
            Assert.True(Events.TryTake(out string e, 10000), "no callback within 10 s");
            return e;
        }

        /// <summary>The fields of the next callback of this kind, skipping others.</summary>
        public string[] Expect(string kind)
        {
            // Skips lines of other kinds; each wait inside Next is bounded, so the loop ends in a
            // failed assertion once events stop coming.
            while (true)
            {
                string[] fields = Next().Split(' ').Select(Uri.UnescapeDataString).ToArray();
                if (fields[0] == kind)
                    return fields;
            }
        }
    }

    public class ImUser : User, IMLoginCallback, IMSendMsgCallback, IMSendWBDataCallback, IMRecvMsgCallback, IMRecvWBDataCallback, IMGroupOptCallBack, IMGroupChangeCallback, IMKickOfflineCallBack
    {
        public readonly TIMManager Im = new TIMManager();

        /// <summary>
        /// The login sink is not set here because Do passes this user straight to login. Returning
        /// this allows chaining after construction.
        /// </summary>
        public ImUser SetSinks()
        {
            Im.setSendMsgCallBack(this);
            Im.setSendWBDataCallBack(this);
            Im.setRecvMsgCallBack(this);
            Im.setRecvWBDataCallBack(this);
            Im.setGroupChangeCallBack(this);
            Im.setKickOfflineCallBack(this);
            return this;
        }

        /// <summary>
        /// Every callback goes through here, so each one becomes a single line in arrival order.
        /// </summary>
        private void On(params object[] fields) => Events.Add(Line(fields));
        /// <summary>
        /// Success lines carry code 0, so success and error lines share the same leading fields.
        /// </summary>
        public void onLoginSuccess() => On("login", 0);
        public void onLoginError(int code, string desc) => On("login", code, desc);
        public void onSendMsg(int code, string desc) => On("send", code, desc);
        public void onSendWBData(int code, string desc) => On("wbsend", code, desc);
        public void onRecvC2CTextMsg(string userID, string msg) => On("c2c", userID, msg);
        public void onRecvGroupTextMsg(string groupID, string userID, string msg, string msgHead) => On("group", groupID, userID, msg, msgHead);
        public void onRecvC2CCustomMsg(string userID, string msg) => On("c2ccustom", userID, msg);
        public void onRecvGroupCustomMsg(string groupID, string userID, string msg) => On("groupcustom", groupID, userID, msg);
        public void onRecvGroupSystemMsg(string groupID, string msg) => On("system", groupID, msg);
        public void onRecvWhiteBoardData(IntPtr data, uint length)
        {
            byte[] bytes = new byte[length];
            // Copies exactly length bytes from the native buffer before decoding, so the line
            // holds the whiteboard text as UTF-8.
            System.Runtime.InteropServices.Marshal.Copy(data, bytes, 0, (int)length);
            On("wb", Encoding.UTF8.GetString(bytes));
        }
        public void onGroupOptSuccess(IMGroupOptType opType, string groupID) => On("opt", opType, groupID, 0);
        public void onGroupOptError(IMGroupOptType opType, string groupID, int code, string desc) => On("opt", opType, groupID, code, desc);
        public void onGroupChangeMessage(IMGroupOptType opType, string groupID, string userID) => On("change", opType, groupID, userID);
        public void onKickOffline() => On("kick");

        public override void Do(string command)
        {
            // Unescapes fields the same way Expect does. An unknown first field matches no case
            // and does nothing, and a command with too few fields throws IndexOutOfRangeException.
            string[] a = command.Split(' ').Select(Uri.UnescapeDataString).ToArray();
            switch (a[0])
            {
                // The signature is derived from the ID, so logging in as "bob" passes "sig-bob".
                case "login": Im.login(1, "user", a[1], "sig-" + a[1], this); break;
                case "logout": Im.logout(); break;
                case "join": Im.opGroup(IMGroupOptType.IMGroupJoin, a[1], this); break;
                case "quit": Im.opGroup(IMGroupOptType.IMGroupQuit, a[1], this); break;
                case "delete": Im.opGroup(IMGroupOptType.IMGroupDelete, a[1], this); break;
                case "c2c": Im.sendC2CTextMsg(a[1], a[2]); break;
                case "c2ccustom": Im.sendC2CCustomMsg(a[1], a[2]); break;
                case "group": Im.sendGroupTextMsg(a[1], a[2], a[3]); break;
                case "groupcustom": Im.sendGroupCustomMsg(a[1], a[2], a[3]); break;
                // The length passed is the UTF-8 byte count, not the character count: "é" gives 2.
                case "wb": Im.sendWhiteBoardData(a[1], a[2], (uint)Encoding.UTF8.GetByteCount(a[2])); break;
            }
        }

        /// <summary>Runs a user for a Remote: commands from standard input, callbacks to standard output.</summary>
        public static void Serve()
        {
            var user = new ImUser().SetSinks();
            // A background thread forwards each event to standard output as it is raised, so
            // callbacks also reach the parent between commands; being a background thread, it does
            // not keep the process alive.
            new System.Threading.Thread(() => { foreach (string e in user.Events.GetConsumingEnumerable()) Console.WriteLine(e); }) { IsBackground = true }.Start();
            // After each command, "done" is queued behind any callback it has already raised,
            // marking where Remote.Do stops reading. End of input ends the loop.
            for (string line; (line = Console.ReadLine()) != null; user.Events.Add("done"))
                user.Do(line);
            // Completing the collection ends the forwarding thread's loop before logging out.
            user.Events.CompleteAdding();
            user.Im.logout();
        }
    }

    /// <summary>An ImUser in a second process (the test assembly run through a one-line launcher).</summary>
    public class Remote : User, IDisposable
    {
        /// <summary>
        /// Built once and then reused: compiles a program whose Main calls ImUser.Serve into an
        /// executable next to the test assembly, referencing that assembly and TIMManager's, and
        /// fails if there are errors.
        /// </summary>
        private static readonly Lazy<string> Launcher = new Lazy<string>(() =>
        {
            string exe = Path.Combine(Path.GetDirectoryName(typeof(Remote).Assembly.Location), "im-peer.exe");
            var options = new CompilerParameters(new[] { "System.dll", typeof(Remote).Assembly.Location, typeof(TIMManager).Assembly.Location }, exe) { GenerateExecutable = true };
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(options, "static class M { static void Main() { Backend.Tests.ManageIM.ImUser.Serve(); } }");
            Assert.False(result.Errors.HasErrors, string.Join("\n", result.Errors.Cast<CompilerError>()));
            return exe;
        });
        private readonly Process process;
        private readonly BlockingCollection<string> output = new BlockingCollection<string>();

        public Remote()
        {
            // The executable is run through mono. TIM_STUB_DIR is copied over so the second
            // process sees the same value as this one.
            var start = new ProcessStartInfo("mono", "\"" + Launcher.Value + "\"") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            start.EnvironmentVariables["TIM_STUB_DIR"] = Environment.GetEnvironmentVariable("TIM_STUB_DIR");
            process = Process.Start(start);
            // Output lines are collected asynchronously into output; the null Data that marks end
            // of stream is dropped.
            process.OutputDataReceived += (s, e) => { if (e.Data != null) output.Add(e.Data); };
            process.BeginOutputReadLine();
        }

        public override void Do(string command)
        {
            process.StandardInput.WriteLine(command);
            process.StandardInput.Flush();
            // Moves every line before "done" into Events, so the callbacks raised by this command
            // are queued in order before Do returns. Take fails the test if "done" never arrives.
            for (string line; (line = Take()) != "done";)
                Events.Add(line);
        }

        private string Take()
        {
            Assert.True(output.TryTake(out string line, 10000), "no answer from the second process within 10 s");
            return line;
        }

        /// <summary>
        /// Returns lines already moved by Do first, then waits on the process output for later
        /// callbacks.
        /// </summary>
        public override string Next() => Events.TryTake(out string e) ? e : Take();

        public void Dispose()
        {
            // Closing standard input ends Serve's read loop, so it logs out and exits. The process
            // is killed if it has not exited within 10 seconds.
            process.StandardInput.Close();
            if (!process.WaitForExit(10000)) process.Kill();
            process.Dispose();
        }
    }
}
