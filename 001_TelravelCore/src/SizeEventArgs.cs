/*
 * Carries the new size that RingBuffer reports whenever its Size changes.
 */
using System;

namespace Telravel.Core {
    public class SizeEventArgs : EventArgs {
        public int NewSize { get; private set; }

        public SizeEventArgs(int newSize) {
            NewSize = newSize;
        }
    }
}
