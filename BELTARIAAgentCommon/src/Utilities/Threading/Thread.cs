using System.Globalization;

namespace BELTARIA.Agent.Common.Utilities.Threading
{
    /// <summary>
    /// A named worker thread that runs Run: the Runnable it was given, or the override of a
    /// derived monitor, which loops while Enabled. Start sets Enabled and starts the underlying
    /// thread; Stop clears Enabled and wakes the thread if it sleeps. Cultures set before Start
    /// are applied to the thread when it starts. A System.Threading.Thread converts to this type
    /// so culture helpers take either.
    /// </summary>
    public class Thread : Runnable
    {
        private readonly string name;
        private readonly bool isBackground = true;
        private readonly Runnable target;
        private System.Threading.Thread innerThread;
        private CultureInfo culture;
        private CultureInfo uiCulture;
        private volatile bool enabled;

        public Thread(Runnable target)
        {
            this.target = target;
            this.name = target == null ? null : target.GetType().Name;
        }

        public Thread(string name, bool isBackground)
        {
            this.name = name;
            this.isBackground = isBackground;
        }

        private Thread(System.Threading.Thread thread)
        {
            innerThread = thread;
            name = thread.Name;
            isBackground = thread.IsBackground;
        }

        public virtual void Run()
        {
            if (target != null)
                target.Run();
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public string Name
        {
            get { return name; }
        }

        public bool IsAlive
        {
            get { return innerThread != null && innerThread.IsAlive; }
        }

        public CultureInfo CurrentCulture
        {
            get { return innerThread != null ? innerThread.CurrentCulture : culture; }
            set
            {
                culture = value;
                if (innerThread != null) innerThread.CurrentCulture = value;
            }
        }

        public CultureInfo CurrentUICulture
        {
            get { return innerThread != null ? innerThread.CurrentUICulture : uiCulture; }
            set
            {
                uiCulture = value;
                if (innerThread != null) innerThread.CurrentUICulture = value;
            }
        }

        public void Start()
        {
            if (IsAlive)
                return;
            enabled = true;
            innerThread = new System.Threading.Thread(Run);
            innerThread.Name = name;
            innerThread.IsBackground = isBackground;
            if (culture != null) innerThread.CurrentCulture = culture;
            if (uiCulture != null) innerThread.CurrentUICulture = uiCulture;
            innerThread.Start();
        }

        public void Stop()
        {
            enabled = false;
            if (innerThread != null && innerThread.IsAlive && innerThread != System.Threading.Thread.CurrentThread
                && (innerThread.ThreadState & System.Threading.ThreadState.WaitSleepJoin) != 0)
            {
                innerThread.Interrupt();
            }
        }

        public void Join()
        {
            if (innerThread != null)
                innerThread.Join();
        }

        /// <summary>
        /// Sleeps; a Stop() that interrupts the sleep ends it early instead of throwing.
        /// </summary>
        public static void Sleep(int millisecondsTimeout)
        {
            try
            {
                System.Threading.Thread.Sleep(millisecondsTimeout);
            }
            catch (System.Threading.ThreadInterruptedException)
            {
            }
        }

        public static implicit operator Thread(System.Threading.Thread thread)
        {
            return thread == null ? null : new Thread(thread);
        }
    }
}
