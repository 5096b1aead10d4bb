using System;

namespace LiteAVDemo.Common
{
    public static class Log
    {
        public static void I(string msg)
        {
            Write("I", msg);
        }

        public static void E(string msg)
        {
            Write("E", msg);
        }

        private static void Write(string level, string msg)
        {
            // The timestamp is local time with milliseconds, for example "14:03:07.125
            // E/TaskQueue: task posted after Quit".
            Console.Error.WriteLine("{0:HH:mm:ss.fff} {1}/{2}", DateTime.Now, level, msg);
        }
    }
}
