using System;

namespace Telravel.Core {
    /// <summary>
    /// Serializes primitive values into the ring buffer using BitConverter's machine byte order;
    /// values must be read back in the same order and with the same types they were written.
    /// </summary>
    public class BinaryRingBuffer : RingBuffer {
        public BinaryRingBuffer() { }

        public BinaryRingBuffer(int bufferSize) : base(bufferSize) { }

        public virtual void Write(bool value) {
            // Booleans take one byte: 1 for true and 0 for false.
            byte[] data = new byte[] {value ? (byte)1 : (byte)0};
            Write(data, 0, data.Length);
        }
        
        public virtual void Write(byte value) {
            Write(new byte[] {value}, 0, 1);
        }
        
        public virtual void Write(decimal value) {
            // Convert decimal into signed 32-bit integers
            int[] parts = Decimal.GetBits(value);

            if (parts == null) {
                throw new InvalidOperationException("Impossible to convert decimal to bits");
            }

            // The number of parts is included in order to deserialize decimal
            // numbers correctly at a later stage.
            byte[] data = new byte[1 + (parts.Length * 4)];

            // First write the number of parts to the stream in order to find out
            // how many bytes have to be read from a later stage.
            data[0] = (byte)parts.Length;

            // Write the individual parts which the decimal number was built from
            // to the data stream.
            for (int i = 0; i < parts.Length; i++) {
                // Part i lands at byte offset 1 + 4i, so parts occupy bytes 1..4, 5..8, 9..12 and
                // 13..16.
                Buffer.BlockCopy(BitConverter.GetBytes(parts[i]), 0, data, (i * 4) + 1, 4);
            }

            // Write complete chunk of data to ring-buffer
            Write(data, 0, data.Length);
        }
        
        public virtual void Write(double value) {
            byte[] data = BitConverter.GetBytes(value);
            Write(data, 0, data.Length);
        }
        
        public virtual void Write(float value) {
            byte[] data = BitConverter.GetBytes(value);
            Write(data, 0, data.Length);
        }
        
        public virtual void Write(int value) {
            byte[] data = BitConverter.GetBytes(value);
            Write(data, 0, data.Length);
        }
        
        public virtual void Write(long value) {
            byte[] data = BitConverter.GetBytes(value);
            Write(data, 0, data.Length);
        }
        
        public virtual void Write(short value) {
            byte[] data = BitConverter.GetBytes(value);
            Write(data, 0, data.Length);
        }
        
        public virtual void Write(uint value) {
            byte[] data = BitConverter.GetBytes(value);
            Write(data, 0, data.Length);
        }
        
        public virtual void Write(ulong value) {
            byte[] data = BitConverter.GetBytes(value);
            Write(data, 0, data.Length);
        }
        
        public virtual void Write(ushort value) {
            byte[] data = BitConverter.GetBytes(value);
            Write(data, 0, data.Length);
        }

        public virtual bool ReadBool() {
            // Any non-zero byte reads as true. An empty buffer makes Read return an empty array,
            // and indexing it throws IndexOutOfRangeException.
            if (Read(1)[0] == 0) {
                return false;
            }

            return true;
        }

        public virtual byte ReadByte() {
            return Read(1)[0];
        }

        public virtual decimal ReadDecimal() {
            // Get number of 32-bit parts that build up the decimal number
            byte parts = ReadByte();

            // The decimal constructor requires exactly four ints; any other count read from the
            // stream throws ArgumentException.
            var dp = new int[parts];

            // Read individual parts
            for (int i = 0; i < parts; i++) {
                dp[i] = ReadInt32();
            }

            return new decimal(dp);
        }

        public virtual double ReadDouble() {
            // If fewer than 8 bytes remain, Read returns a short array and BitConverter throws
            // ArgumentException; the bytes that were available are still consumed.
            return BitConverter.ToDouble(Read(8), 0);
        }

        public virtual float ReadSingle() {
            return BitConverter.ToSingle(Read(4), 0);
        }

        public virtual int ReadInt32() {
            return BitConverter.ToInt32(Read(4), 0);
        }

        public virtual long ReadInt64() {
            return BitConverter.ToInt64(Read(8), 0);
        }

        public virtual short ReadInt16() {
            return BitConverter.ToInt16(Read(2), 0);
        }
                
        public virtual uint ReadUInt32() {
            return BitConverter.ToUInt32(Read(4), 0);
        }
                        
        public virtual ulong ReadUInt64() {                        
            return BitConverter.ToUInt64(Read(8), 0);
        }
                                        
        public virtual ushort ReadUInt16() {
            return BitConverter.ToUInt16(Read(2), 0);            
        }     
    }
}
