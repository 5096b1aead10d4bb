/*
 * Starts a Python HTTP script, found by walking up from the test binaries, on a loopback port
 * chosen by FreePort. The constructor blocks until that port accepts TCP connections; Url then
 * points callers at it, and Dispose ends the process. Wait does not use the process: it turns a
 * callback-style call into a blocking one.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Backend.Tests.LiteAVDemo
{
    // Runs stubs/roomservice/roomservice.py on a free port for the tests of a class.
    public sealed class SdkRoomService : IDisposable
    {
        private readonly Process process;
        public readonly string Url;

        public SdkRoomService()
        {
            int port = FreePort();
            Url = "http://127.0.0.1:" + port;
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs one parent directory at a time from the output folder until the script's
            // relative path exists beneath it.
            while (!File.Exists(Path.Combine(dir, "stubs", "roomservice", "roomservice.py")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            process = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(dir, "stubs", "roomservice", "roomservice.py")}\" {port}")
                { UseShellExecute = false, RedirectStandardError = true });
            // An empty handler plus BeginErrorReadLine keeps reading the redirected stderr, so the
            // child never stalls on a full pipe.
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            // Polls up to 100 times with a 50 ms sleep after each failed connect, about five
            // seconds, and returns as soon as one connection succeeds.
            for (int i = 0; i < 100; i++, Thread.Sleep(50))
            {
                try { using (new TcpClient("127.0.0.1", port)) return; }
                catch (SocketException) { }
            }
            throw new Exception("room service stand-in did not start");
        }

        // Waits for the one callback of an asynchronous call.
        public static T Wait<T>(Action<Action<T>> call)
        {
            // call receives Add as its callback; only the first result is taken, and TryTake waits
            // at most 15000 ms for it.
            var results = new BlockingCollection<T>();
            call(results.Add);
            T result;
            if (!results.TryTake(out result, 15000))
                throw new TimeoutException("no callback");
            return result;
        }

        public static int FreePort()
        {
            // Port 0 makes the OS assign a free port; the listener is stopped so the caller can
            // bind that port itself.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill();
            process.Dispose();
        }
    }
}
