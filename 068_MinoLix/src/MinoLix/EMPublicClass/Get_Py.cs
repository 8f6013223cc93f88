/*
 * Converts text to toneless lowercase pinyin by loading the system ICU library with dlopen,
 * binding two of its C functions as delegates and passing each CJK ideograph through one shared
 * transliterator. Convert opens the library lazily under a lock and keeps holding that lock while
 * it transliterates, so one thread at a time uses the transliterator. Syllables are joined without
 * separators.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MinoLix.EMPublicClass
{
    /// <summary>
    /// Full pinyin of Chinese text: each Han character becomes its toneless pinyin syllable (ICU's Han-Latin
    /// transliterator, from the system's libicui18n), every other character stays as it is.
    /// </summary>
    public static class Get_Py
    {
        /// <summary>
        /// dlopen and dlsym come from glibc's libdl; the mode 2 passed below is RTLD_NOW, which
        /// resolves all symbols at load time.
        /// </summary>
        [DllImport("libdl.so.2")] static extern IntPtr dlopen(string file, int mode);
        [DllImport("libdl.so.2")] static extern IntPtr dlsym(IntPtr handle, string name);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate IntPtr OpenU(ushort[] id, int idLength, int direction, IntPtr rules, int rulesLength, IntPtr parseError, ref int status);
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate void TransUChars(IntPtr trans, [In, Out] ushort[] text, ref int textLength, int capacity, int start, ref int limit, ref int status);

        static readonly object gate = new object();
        static TransUChars transUChars;
        static IntPtr transliterator;

        static T Function<T>(IntPtr lib, string name, string suffix)
        {
            return (T)(object)Marshal.GetDelegateForFunctionPointer(dlsym(lib, name + suffix), typeof(T));
        }

        static void Open()
        {
            IntPtr lib = dlopen("libicui18n.so", 2);
            if (lib == IntPtr.Zero) lib = dlopen("libicui18n.so.72", 2);
            if (lib == IntPtr.Zero) throw new DllNotFoundException("libicui18n");
            // ICU names its functions with its major version: utrans_openU_72
            string suffix = null;
            // Probes major versions from 99 down to 50 and keeps the first one whose utrans_openU
            // exists; if none is found, the plain unsuffixed names are used.
            for (int v = 99; v >= 50 && suffix == null; v--)
                if (dlsym(lib, "utrans_openU_" + v) != IntPtr.Zero) suffix = "_" + v;
            if (suffix == null) suffix = "";
            string id = "Han-Latin; Latin-ASCII; Lower";
            int status = 0;
            // Direction 0 is forward. ICU reports errors as positive status values, so negative
            // warnings still pass the check below.
            IntPtr t = Function<OpenU>(lib, "utrans_openU", suffix)(Units(id), id.Length, 0, IntPtr.Zero, 0, IntPtr.Zero, ref status);
            if (status > 0 || t == IntPtr.Zero) throw new InvalidOperationException("ICU transliterator " + id + ": error " + status);
            // transUChars, which Convert tests, is set only after the open has succeeded, so an
            // exception leaves it null and the next call retries.
            transUChars = Function<TransUChars>(lib, "utrans_transUChars", suffix);
            transliterator = t;
        }

        static ushort[] Units(string s)
        {
            ushort[] units = new ushort[s.Length];
            for (int i = 0; i < s.Length; i++) units[i] = s[i];
            return units;
        }

        static string Syllable(char c)
        {
            // The result is written in place into this 32-unit buffer; a longer output sets a
            // positive overflow status, and the character is then returned unchanged.
            ushort[] buffer = new ushort[32];
            buffer[0] = c;
            int length = 1, limit = 1, status = 0;
            transUChars(transliterator, buffer, ref length, buffer.Length, 0, ref limit, ref status);
            if (status > 0) return c.ToString();
            StringBuilder sb = new StringBuilder(length);
            for (int i = 0; i < length; i++) sb.Append((char)buffer[i]);
            // Trim drops any surrounding spaces; for example '中' comes back as "zhong".
            return sb.ToString().Trim();
        }

        public static string Convert(string str)
        {
            // Null or empty input is returned as given, without loading ICU.
            if (string.IsNullOrEmpty(str)) return str;
            StringBuilder sb = new StringBuilder();
            lock (gate)
            {
                if (transUChars == null) Open();
                foreach (char c in str)
                    sb.Append(c >= '\u3400' && c <= '\u9FFF' ? Syllable(c) : c.ToString());
            }
            return sb.ToString();
        }
    }
}
