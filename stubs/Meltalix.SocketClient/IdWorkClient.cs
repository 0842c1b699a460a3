// Stand-in for the ID service client: unique 64-bit IDs made in process, from the clock in
// milliseconds with a 12-bit sequence, so that they keep rising across restarts.
using System;

namespace Meltalix.SocketClient
{
    public static class IdWorkClient
    {
        private static readonly DateTime Epoch = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly object Gate = new object();
        private static long last;

        public static long GetID()
        {
            lock (Gate)
            {
                long next = (long)(DateTime.UtcNow - Epoch).TotalMilliseconds << 12;
                last = next > last ? next : last + 1;
                return last;
            }
        }
    }
}
