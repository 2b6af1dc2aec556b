// Replacement for the multimedia timer: a periodic System.Threading.Timer that raises Elapsed on a
// pool thread every interval.

namespace System.Timers
{
    public delegate void MultimediaElapsedEventHandler(object sender, MultimediaElapsedEventArgs e);

    public class MultimediaElapsedEventArgs : EventArgs
    {
    }

    public class MultimediaTimer : IDisposable
    {
        private readonly uint interval;
        private Threading.Timer timer;

        public event MultimediaElapsedEventHandler Elapsed;

        public MultimediaTimer(uint milliseconds)
        {
            interval = milliseconds;
        }

        public void Start()
        {
            Stop();
            timer = new Threading.Timer(o =>
            {
                var handler = Elapsed;
                if (handler != null)
                    handler(this, new MultimediaElapsedEventArgs());
            }, null, interval, interval);
        }

        public void Stop()
        {
            if (timer != null)
                timer.Dispose();
            timer = null;
        }

        public void Close()
        {
            Stop();
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
