using System;
using System.Collections.Concurrent;
using System.Threading;

namespace LiteAVDemo.Common
{
    // Runs posted tasks one after another, in order, on its own thread.
    public class TaskQueue
    {
        private BlockingCollection<Action> mTasks = new BlockingCollection<Action>();
        private Thread mThread;

        public TaskQueue()
        {
            mThread = new Thread(Run) { IsBackground = true, Name = "TaskQueue" };
            mThread.Start();
        }

        public void Post(Action task)
        {
            Post(false, task);
        }

        // With wait, returns only after the task has run (at once when called from the queue's thread).
        public void Post(bool wait, Action task)
        {
            if (wait && Thread.CurrentThread == mThread)
            {
                task();
                return;
            }
            ManualResetEvent done = wait ? new ManualResetEvent(false) : null;
            try
            {
                mTasks.Add(() => { try { task(); } finally { if (done != null) done.Set(); } });
            }
            catch (InvalidOperationException)
            {
                Log.E("TaskQueue: task posted after Quit");
                return;
            }
            if (done != null)
                done.WaitOne();
        }

        // Runs the tasks already posted, then stops the thread.
        public void Quit()
        {
            mTasks.CompleteAdding();
            if (Thread.CurrentThread != mThread)
                mThread.Join();
        }

        private void Run()
        {
            foreach (Action task in mTasks.GetConsumingEnumerable())
            {
                try
                {
                    task();
                }
                catch (Exception e)
                {
                    Log.E(e.ToString());
                }
            }
        }
    }
}
