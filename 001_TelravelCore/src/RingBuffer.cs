using System;
using System.Collections.Generic;
using System.Threading;

namespace Telravel.Core {
    /// <summary>
    /// An implementation of a ring-buffer held in memory, i.e. data written
    /// to the buffer is stored in a byte array. Once the buffer is full, new
    /// data overwrites the oldest data in the buffer and continues
    /// at the beginning.
    /// </summary>
    public class RingBuffer {
        private EventHandler<SizeEventArgs> sizeChanged;

        /// <summary>
        /// Invoked when the size of the ring buffer has changed.
        /// </summary>
        public event EventHandler<SizeEventArgs> SizeChanged {
            // Lock-free subscription: retry the compare-exchange until no other thread has
            // replaced the delegate between the read and the swap.
            add {
                EventHandler<SizeEventArgs> handler = sizeChanged;
                EventHandler<SizeEventArgs> current;

                do {
                    current = handler;
                    EventHandler<SizeEventArgs> desired = (EventHandler<SizeEventArgs>)Delegate.Combine(current, value);
                    handler = Interlocked.CompareExchange(ref sizeChanged, desired, current);
                } while (handler != current);
            }
            // Same retry loop as add; removing a handler that was never added leaves the delegate
            // unchanged.
            remove {
                EventHandler<SizeEventArgs> handler = sizeChanged;
                EventHandler<SizeEventArgs> current;

                do {
                    current = handler;
                    EventHandler<SizeEventArgs> desired = (EventHandler<SizeEventArgs>)Delegate.Remove(current, value);
                    handler = Interlocked.CompareExchange(ref sizeChanged, desired, current);
                } while (handler != current);
            }
        }

        private EventHandler maximumCapacityReached;

        /// <summary>
        /// Invoked when the maximum capacity of the ringbuffer has been reached.
        /// </summary>
        public event EventHandler MaximumCapacityReached {
            // Same lock-free compare-exchange pattern as SizeChanged.
            add {
                EventHandler handler = maximumCapacityReached;
                EventHandler current;

                do {
                    current = handler;
                    EventHandler desired = (EventHandler)Delegate.Combine(current, value);
                    handler = Interlocked.CompareExchange(ref maximumCapacityReached, desired, current);
                } while (handler != current);
            }
            remove {
                EventHandler handler = maximumCapacityReached;
                EventHandler current;

                do {
                    current = handler;
                    EventHandler desired = (EventHandler)Delegate.Remove(current, value);
                    handler = Interlocked.CompareExchange(ref maximumCapacityReached, desired, current);
                } while (handler != current);
            } 
        }

        /// <summary>
        /// The offset to where new data is written.
        /// </summary>
        private int writeOffset;

        /// <summary>
        /// The offset from where data is read.
        /// </summary>
        private int readOffset;

        /// <summary>
        /// The size of the buffer.
        /// </summary>
        private int size;

        /// <summary>
        /// The byte array used to store the data.
        /// </summary>
        private byte[] buffer;

        /// <summary>
        /// Initializes a new instance of the <b>RingBuffer</b> class with a buffer
        /// size of 4KB.
        /// </summary>
        public RingBuffer() : this(1024 * 4) { }

        /// <summary>
        /// Initializes a new instance of the <b>RingBuffer</b> class with the specified
        /// buffer size.
        /// </summary>
        public RingBuffer(int bufferSize) {
            // A negative size throws here. A size of 0 creates a buffer that can never hold data.
            this.buffer = new byte[bufferSize];

            // Clear resets both offsets; Size is already 0, so no SizeChanged event fires from the
            // constructor.
            Clear();
        }

        /// <summary>
        /// Gets the size of the ring buffer.
        /// </summary>
        public int Size {
            get { return size; }
            private set {
                // Events fire only on an actual change, so a write that leaves a full buffer full
                // raises nothing.
                if (size != value) {
                    size = value;

                    OnSizeChanged(new SizeEventArgs(size));
                }
            }
        }

        /// <summary>
        /// Gets the maximum capacity of the ring buffer.
        /// </summary>
        public int Capacity {
            get { return buffer.Length; }
        }

        /// <summary>
        /// Clears the ringbuffer and sets its size to zero.
        /// </summary>
        public void Clear() {
            this.writeOffset = 0;
            this.readOffset = 0;
            this.Size = 0;
        }

        /// <summary>
        /// Writes the specified data to the ringbuffer.
        /// </summary>
        /// <param name="data">
        /// The data to write.
        /// </param>
        /// <param name="offset">
        /// The offset from which to write.
        /// </param>
        /// <param name="length">
        /// The length of data to write. If the length exceeds the maximum buffer capacity,
        /// the data written will be limited to the capacity.
        /// </param>
        public void Write(byte[] data, int offset, int length) {
            // Raised before the copy, while the old data is still intact; it only notifies and
            // does not block the overwrite.
            if (length > buffer.Length - this.Size) {
                // The ring-buffer is running out of capacity, combined with the
                // new data.
                OnMaximumCapacityReached(EventArgs.Empty);
            }

            // Limit the length a ondata element can be copied in the internal
            // ring-buffer. It will never allow to write more data than its capacity.
            length = Math.Min(length, buffer.Length);

            // A negative value is the number of bytes that wrap to the start. For example,
            // capacity 10, writeOffset 8 and length 5 give -3: 2 bytes go at 8..9 and 3 bytes at
            // 0..2.
            int remainingLength = buffer.Length - (writeOffset + length);

            // Check whether there is enough space before the end of the array's
            // boundaries.
            if (remainingLength >= 0) {
                // Copy the entire 'data' in the beginning of the free chunk.
                System.Buffer.BlockCopy(data, offset, buffer, writeOffset, length);
                // When the write ends exactly at the array end, writeOffset equals Capacity; the
                // next write then takes the wrap branch with nothing copied before the wrap.
                writeOffset = writeOffset + length;
            }
            else {
                System.Buffer.BlockCopy(data, offset, buffer, writeOffset, length + remainingLength);

                System.Buffer.BlockCopy(data, offset + length + remainingLength, buffer, 0, -remainingLength);
                // When old data is overwritten, readOffset is moved below to the oldest surviving
                // byte.
                writeOffset = -remainingLength;
            }

            if (Size + length > buffer.Length) {
                readOffset = writeOffset;
            }

            // Size saturates at Capacity; bytes beyond it overwrite existing data.
            Size = Math.Min(Size + length, buffer.Length);
        }

        /// <summary>
        /// Returns at most Size bytes, which may be fewer than requested; an empty buffer yields an
        /// empty array.
        /// </summary>
        public byte[] Read(int length) {
            return ReadInternal(length, false);
        }

        /// <summary>
        /// Advances the read position without copying any bytes.
        /// </summary>
        public void Skip(int length) {
            ReadInternal(length, true);
        }

        private byte[] ReadInternal(int length, bool skipData) {
            // Clamps to the data actually available, so callers cannot read past what was written.
            length = Math.Min(length, Size);

            if (length == 0) {
                // A new empty array is returned, even in skip mode.
                return new byte[] {};
            }

            byte[] result = null;

            if (!skipData) {
                result = new byte[length];
            }

            // Same wrap arithmetic as Write. For example, capacity 10, readOffset 8 and length 5
            // read 8..9 and then 0..2, leaving readOffset at 3.
            int remainingLength = buffer.Length - (readOffset + length);

            // Check whether data can be read from the array continuously.
            if (remainingLength >= 0) {
                if (!skipData) {
                    System.Buffer.BlockCopy(buffer, readOffset, result, 0, length);
                }

                readOffset += length;
            }
            else {
                if (!skipData) {
                    System.Buffer.BlockCopy(buffer, readOffset, result, 0, length + remainingLength);
                    System.Buffer.BlockCopy(buffer, 0, result, length + remainingLength, -remainingLength);
                }

                readOffset = -remainingLength;
            }

            // Length has already been clamped to Size, so the Max guard only protects against a
            // negative result.
            Size = Math.Max(0, Size - length);

            return result;
        }

        /// <summary>
        /// Reads the field into a local first, so a handler removed on another thread cannot cause
        /// a null call.
        /// </summary>
        protected virtual void OnSizeChanged(SizeEventArgs e) {
            EventHandler<SizeEventArgs> handler = sizeChanged;

            if (handler != null) {
                handler(this, e);
            }
        }

        protected virtual void OnMaximumCapacityReached(EventArgs e) {
            EventHandler handler = maximumCapacityReached;

            if (handler != null) {
                handler(this, e);
            }
        }
    }
}
