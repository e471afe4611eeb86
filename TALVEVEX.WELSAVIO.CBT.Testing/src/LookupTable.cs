/*
 * Holds one static byte array, Table, which the static constructor fills once with eight
 * single-bit masks. It also declares static conversion methods that neither read nor change Table.
 * Each of those methods returns null, 0 or nothing whatever it is given, so a caller must handle a
 * null or zero result.
 */
using System.Windows.Forms;
using System.Management;

using System.Net.Sockets;
using System.CodeDom.Compiler;


using System.Security.Cryptography;
using System.Runtime.CompilerServices;

using System.Security;

using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace TALVEVEX.WELSAVIO.CBT.Testing
{
    public class LookupTable
    {
        /// <summary>
        /// Assigned only by the static constructor. The runtime runs that constructor once, before
        /// the first use of any static member. Index i gives the mask for entry i; for example,
        /// Table[2] is 0x80.
        /// </summary>
        public static byte[] Table;
        [MethodImpl(MethodImplOptions.NoInlining)]
        static LookupTable()
        {
            // Table is assigned only after the local array is fully filled, so it is never seen
            // half-built. The eight values are distinct single bits that together cover every bit
            // of a byte: OR-ing them all gives 0xFF (0xF0 from the first four, 0x0F from the last
            // four).
            byte[] returnValue = new byte[8];
            returnValue[0] = 0x10;
            returnValue[1] = 0x40;
            returnValue[2] = 0x80;
            returnValue[3] = 0x20;
            returnValue[4] = 2;
            returnValue[5] = 4;
            returnValue[6] = 8;
            returnValue[7] = 1;
            Table = returnValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining), DebuggerNonUserCode]
        public LookupTable()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteText(string fileName, string text)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BytesToString(byte[] data)
        {
            // The result is null for any input, including null or an empty array.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long[,] CopyLongMatrix(long[,] matrix)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int[] CreateIntArray(byte value)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static long ScaleLong(byte factor, long value)
        {
            // The result is 0 for every factor and value.
            return 0L;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int[,] AddIntMatrices(int[,] left, int[,] right)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadText(string fileName, long position)
        {
            // position is not read, and the result is null even when the named file exists.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int[,] BytesToIntMatrix(byte[] data)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] LongMatrixToBytes(long[,] matrix)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string IntMatrixToString(int[,] matrix)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string BytesToHex(byte[] data)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] StringToBytes(string text)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string NormalizeText(string text)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetName()
        {
            return null;
        }
    }
}
