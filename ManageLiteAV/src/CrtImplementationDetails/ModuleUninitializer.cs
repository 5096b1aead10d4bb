/*
 * Keeps a process-wide stack of EventHandler delegates and calls them all when the current
 * AppDomain unloads or the process exits. The static constructor builds the single instance, and
 * its private constructor subscribes one method to both events. AddHandler pushes under a shared
 * static lock, and SingletonDomainUnload enumerates under that same lock, so registration and
 * teardown cannot interleave. Handlers run newest first.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace CrtImplementationDetails
{
    class ModuleUninitializer: System.Collections.Stack
    {
        internal static ModuleUninitializer _ModuleUninitializer;

        [System.Security.SecurityCritical]
        static ModuleUninitializer()
        {
            _ModuleUninitializer=new ModuleUninitializer();
		}
        [System.Security.SecuritySafeCritical]
        private ModuleUninitializer()
        {
            System.EventHandler eventHandler = new System.EventHandler(SingletonDomainUnload);
            // One delegate serves both events, so the teardown method runs for each of the two
            // events that is raised.
            AppDomain.CurrentDomain.DomainUnload += eventHandler;
            AppDomain.CurrentDomain.ProcessExit += eventHandler;
        }

        [System.Security.SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockDidSucceed = false;

            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(@lock, ref lockDidSucceed);

                // The delegate is prepared here, at registration time, so it is ready to be called
                // inside the constrained region of the unload method.
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);

                Push(handler);
            }
            finally
            {
                if (lockDidSucceed)
                    System.Threading.Monitor.Exit(@lock);
            }
        }

        [System.Security.SecurityCritical,System.Runtime.ConstrainedExecution.PrePrepareMethod]
        void SingletonDomainUnload(Object source, System.EventArgs arguments)
        {
            bool lockDidSucceed = false;

            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                System.Threading.Monitor.Enter(@lock, ref lockDidSucceed);

                // A Stack enumerates from top to bottom, so the last handler added runs first. An
                // exception from a handler leaves the loop and skips the remaining handlers, but
                // the finally block still releases the lock.
                foreach (EventHandler eventHandler in this)
                {
                    eventHandler(source, arguments);
                }
            }
            finally
            {
                if (lockDidSucceed)
                    System.Threading.Monitor.Exit(@lock);
            }
        }

        /// <summary>
        /// Static field initializers run before the static constructor body, so the lock exists
        /// before the instance is created.
        /// </summary>
        static readonly Object @lock = new Object();
    }
}
