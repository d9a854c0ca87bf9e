using System;
using System.IO;

namespace DPhyGenCtlRPC
{
    /// <summary>
    /// Packs RPC arguments and answers into byte arrays and reads them back. Each value is
    /// written in order after a one-byte type code, so a reader refuses a buffer that ends early
    /// or holds a value of another type. Every method returns 0 on success and a negative code on
    /// failure; none of them throws.
    /// </summary>
    public class Marshal
    {
        private const byte TYPE_INT = 1;
        private const byte TYPE_FLOAT = 2;
        private const byte TYPE_STRING = 3;
        private const byte TYPE_BYTE_ARRAY = 4;
        private const byte TYPE_INT_ARRAY = 5;

        public static int MarshalArgs<T1>(T1 arg1, out byte[] buf)
        {
            return MarshalValues(out buf, arg1);
        }

        public static int MarshalArgs<T1, T2>(T1 arg1, T2 arg2, out byte[] buf)
        {
            return MarshalValues(out buf, arg1, arg2);
        }

        public static int MarshalArgs<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3, out byte[] buf)
        {
            return MarshalValues(out buf, arg1, arg2, arg3);
        }

        public static int MarshalArgs<T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4, out byte[] buf)
        {
            return MarshalValues(out buf, arg1, arg2, arg3, arg4);
        }

        public static int ParseArgs<T1>(byte[] buf, ref T1 arg1)
        {
            object[] vals = ParseValues(buf, typeof(T1));
            if (vals == null)
                return -1;
            arg1 = (T1)vals[0];
            return 0;
        }

        public static int ParseArgs<T1, T2>(byte[] buf, ref T1 arg1, ref T2 arg2)
        {
            object[] vals = ParseValues(buf, typeof(T1), typeof(T2));
            if (vals == null)
                return -1;
            arg1 = (T1)vals[0];
            arg2 = (T2)vals[1];
            return 0;
        }

        public static int ParseArgs<T1, T2, T3>(byte[] buf, ref T1 arg1, ref T2 arg2, ref T3 arg3)
        {
            object[] vals = ParseValues(buf, typeof(T1), typeof(T2), typeof(T3));
            if (vals == null)
                return -1;
            arg1 = (T1)vals[0];
            arg2 = (T2)vals[1];
            arg3 = (T3)vals[2];
            return 0;
        }

        /// <summary>
        /// Type code of a supported argument type, or 0 for any other type.
        /// </summary>
        private static byte TypeCode(Type t)
        {
            if (t == typeof(int))
                return TYPE_INT;
            if (t == typeof(float))
                return TYPE_FLOAT;
            if (t == typeof(string))
                return TYPE_STRING;
            if (t == typeof(byte[]))
                return TYPE_BYTE_ARRAY;
            if (t == typeof(int[]))
                return TYPE_INT_ARRAY;
            return 0;
        }

        /// <summary>
        /// Writes the values in order; a null value or a type without a code fails with -1.
        /// </summary>
        private static int MarshalValues(out byte[] buf, params object[] vals)
        {
            buf = null;
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream, System.Text.Encoding.ASCII);
            foreach (object v in vals)
            {
                byte code = (v == null) ? (byte)0 : TypeCode(v.GetType());
                if (code == 0)
                    return -1;
                writer.Write(code);
                if (code == TYPE_INT)
                    writer.Write((int)v);
                else if (code == TYPE_FLOAT)
                    writer.Write((float)v);
                else if (code == TYPE_STRING)
                    writer.Write((string)v);
                else if (code == TYPE_BYTE_ARRAY)
                {
                    writer.Write(((byte[])v).Length);
                    writer.Write((byte[])v);
                }
                else
                {
                    writer.Write(((int[])v).Length);
                    foreach (int i in (int[])v)
                        writer.Write(i);
                }
            }
            writer.Close();
            buf = stream.ToArray();
            return 0;
        }

        /// <summary>
        /// Reads one value of each given type, or returns null when the buffer is null, ends
        /// early or holds a value of another type.
        /// </summary>
        private static object[] ParseValues(byte[] buf, params Type[] types)
        {
            if (buf == null)
                return null;
            object[] vals = new object[types.Length];
            try
            {
                BinaryReader reader = new BinaryReader(new MemoryStream(buf), System.Text.Encoding.ASCII);
                for (int i = 0; i < types.Length; i++)
                {
                    byte code = TypeCode(types[i]);
                    if (code == 0 || reader.ReadByte() != code)
                        return null;
                    if (code == TYPE_INT)
                        vals[i] = reader.ReadInt32();
                    else if (code == TYPE_FLOAT)
                        vals[i] = reader.ReadSingle();
                    else if (code == TYPE_STRING)
                        vals[i] = reader.ReadString();
                    else
                    {
                        int len = reader.ReadInt32();
                        int size = (code == TYPE_BYTE_ARRAY) ? 1 : sizeof(int);
                        if (len < 0 || (long)len * size > buf.Length - reader.BaseStream.Position)
                            return null;
                        if (code == TYPE_BYTE_ARRAY)
                            vals[i] = reader.ReadBytes(len);
                        else
                        {
                            int[] a = new int[len];
                            for (int j = 0; j < len; j++)
                                a[j] = reader.ReadInt32();
                            vals[i] = a;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // EndOfStreamException and a bad string length end up here.
                return null;
            }
            return vals;
        }
    }
}
