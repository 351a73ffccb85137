/*
 * Stands in for the phone and its Xamarin.Forms renderer: the platform services that Forms.Init
 * installs on a phone, and the main loop that runs what is posted to the main thread.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace PhoneHost
{
    /// <summary>The main thread's queue: everything posted to it runs when the loop is pumped.</summary>
    public class MainLoop : SynchronizationContext
    {
        private readonly ConcurrentQueue<Action> _queue = new ConcurrentQueue<Action>();

        public Thread MainThread { get; } = Thread.CurrentThread;

        public override void Post(SendOrPostCallback callback, object state)
        {
            _queue.Enqueue(() => callback(state));
        }

        public override void Send(SendOrPostCallback callback, object state)
        {
            callback(state);
        }

        public bool HasPending => !_queue.IsEmpty;

        public void RunPending()
        {
            while (_queue.TryDequeue(out Action action))
                action();
        }
    }

    public class PlatformServices : IPlatformServices
    {
        private readonly MainLoop _loop;

        public PlatformServices(MainLoop loop)
        {
            _loop = loop;
        }

        public bool IsInvokeRequired => Thread.CurrentThread != _loop.MainThread;

        public string RuntimePlatform => "PhoneHost";

        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

        public void BeginInvokeOnMainThread(Action action)
        {
            _loop.Post(_ => action(), null);
        }

        /// <summary>
        /// Each tick is posted to the loop, so the callback runs only at the first Pump after the
        /// interval and not on its own as on a phone.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => _loop.Post(__ =>
            {
                if (callback())
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                else
                    timer.Dispose();
            }, null), null, interval, Timeout.InfiniteTimeSpan);
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                default: return 14;
            }
        }

        /// <summary>
        /// Each view measures 8 a character, at least 40 wide, by 40 high, with both constraints
        /// ignored, unlike a phone's renderer, which measures the native control.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            string text = (view as Label)?.Text ?? (view as Button)?.Text ?? (view as Entry)?.Text ?? "";
            return new SizeRequest(new Size(Math.Max(40, text.Length * 8), 40));
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public Ticker CreateTicker() { throw new NotSupportedException(); }
        public string GetHash(string input) { throw new NotSupportedException(); }
        public string GetMD5Hash(string input) { throw new NotSupportedException(); }
        public Color GetNamedColor(string name) { throw new NotSupportedException(); }
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) { throw new NotSupportedException(); }
        public IIsolatedStorageFile GetUserStoreForApplication() { throw new NotSupportedException(); }
        public void OpenUriAction(Uri uri) { throw new NotSupportedException(); }
        public void QuitApplication() { throw new NotSupportedException(); }
    }

    public class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }
}
