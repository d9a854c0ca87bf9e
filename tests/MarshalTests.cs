/*
 * Checks that Marshal.MarshalArgs packs typed arguments into a byte buffer that Marshal.ParseArgs
 * reads back when given the same type list. It also checks that ParseArgs returns a negative
 * result for null, truncated or mismatched buffers, and that the client fails a command whose
 * arguments cannot be marshalled. The Take extension makes the truncated copies.
 */
using DPhyGenCtlRPC;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DPhyGenCtlTests
{
    public class MarshalTests
    {
        [Fact]
        public void EveryArgumentTypeRoundTrips()
        {
            byte[] buf;
            // MarshalArgs returns 0 on success and hands the encoded bytes out through buf.
            Assert.Equal(0, Marshal.MarshalArgs<int, float, string>(-7, 1.5e9f, "ramp.bmp", out buf));
            int i = 0;
            float f = 0;
            string s = null;
            Assert.Equal(0, Marshal.ParseArgs<int, float, string>(buf, ref i, ref f, ref s));
            Assert.Equal(-7, i);
            Assert.Equal(1.5e9f, f);
            Assert.Equal("ramp.bmp", s);

            Assert.Equal(0, Marshal.MarshalArgs<byte[], int[]>(new byte[] { 1, 2, 255 }, new int[] { 3, -4 }, out buf));
            byte[] ba = null;
            int[] ia = null;
            Assert.Equal(0, Marshal.ParseArgs<byte[], int[]>(buf, ref ba, ref ia));
            Assert.Equal(new byte[] { 1, 2, 255 }, ba);
            Assert.Equal(new int[] { 3, -4 }, ia);
        }

        [Fact]
        public void NullShortAndMismatchedBuffersAreRefused()
        {
            // Both outputs start as "kept" so the test can see whether a refused parse overwrote
            // them.
            string err = "kept", status = "kept";
            Assert.True(Marshal.ParseArgs<string, string>(null, ref err, ref status) < 0);

            byte[] buf;
            Marshal.MarshalArgs<string, string>("error", "status", out buf);
            // Every proper prefix, from the empty buffer up to one byte short of the whole, must
            // be refused.
            for (int len = 0; len < buf.Length; len++)
                Assert.True(Marshal.ParseArgs<string, string>(buf.Take(len), ref err, ref status) < 0);
            // An answer of messages only is not read as a query's value.
            byte[] value = null;
            Assert.True(Marshal.ParseArgs<byte[], string, string>(buf, ref value, ref err, ref status) < 0);
            // A refused parse leaves all its outputs untouched, the extra byte[] as well as the
            // messages.
            Assert.Null(value);
            Assert.Equal("kept", err);

            // An array whose length runs past the end of the buffer.
            Marshal.MarshalArgs<int[]>(new int[] { 1, 2, 3 }, out buf);
            int[] ia = null;
            // Dropping only the last byte leaves the array's stated length running one byte past
            // the end.
            Assert.True(Marshal.ParseArgs<int[]>(buf.Take(buf.Length - 1), ref ia) < 0);
        }

        [Fact]
        public void ArgumentsThatCannotBeMarshalledFailTheCall()
        {
            string err = "", status = "";
            DPhyGenCtlRPCClient client = new DPhyGenCtlRPCClient();
            // A null string and a double are both refused with -5000, on a client that was never
            // connected.
            Assert.Equal(-5000, client.RPCCmdS(1, null, ref err, ref status));
            Assert.Equal(-5000, client.RPCCmd<double>(1, 1.0, ref err, ref status));
        }
    }

    static class BufferExtensions
    {
        /// <summary>
        /// Copies the first len bytes into a new array; a len greater than buf.Length makes
        /// Array.Copy throw.
        /// </summary>
        public static byte[] Take(this byte[] buf, int len)
        {
            byte[] part = new byte[len];
            System.Array.Copy(buf, part, len);
            return part;
        }
    }
}
