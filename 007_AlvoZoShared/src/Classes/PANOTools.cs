/*
 * Gathers stateless helpers for the shared library. They cover power-of-two arithmetic,
 * marshalling of structures to and from bytes, a seeded shuffle, a float floor, alpha analysis of
 * image files, Base64 over UTF-8, indented dumps of exception chains and a designer check for
 * WinForms controls. Nested types add a flag wrapper that keeps an enum value as an int bit mask,
 * MD5 hashing to hex text and a rectangle builder on NetTopologySuite. The only static state is
 * the per-thread MD5 and encoding objects, so no call depends on another having run first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Collections;
using GeoAPI.Geometries;
using NetTopologySuite.Geometries;

namespace AlvoZo.Shared.Classes
{
    /// <summary>
    /// Every member is static; the public constructor is empty, so an instance carries nothing.
    /// </summary>
    public class PANOTools
    {
        /// <summary>
        /// Rounds up to the next power of two by spreading the highest set bit of iValue - 1 into
        /// every lower bit and adding one. For example, 5 gives v = 4 (100), the shifts fill it to
        /// 7 (111) and the result is 8; an exact power such as 8 starts from 7 and comes back as 8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static uint AFindNextPowerOfTwo(uint iValue)
        {
            // Subtracting first keeps exact powers unchanged; for 0 the unsigned subtraction wraps
            // to all ones in the default unchecked context, so the result wraps to 0.
            uint v = iValue - 1;
            uint v1 = v | v >> 1;
            uint v2 = v1 | v1 >> 2;
            uint v3 = v2 | v2 >> 4;
            uint v4 = v3 | v3 >> 8;
            // Shifts of 1, 2, 4, 8 and 16 together cover all 32 bits, so every bit below the top
            // set bit ends up as 1.
            uint v5 = v4 | v4 >> 16;

            return v5 + 1;
        }

        /// <summary>
        /// Signed counterpart of AFindNextPowerOfTwo with the same spread-and-add steps: 1 gives 1
        /// and 17 gives 32, while 0 becomes -1, stays -1 through the ORs and ends as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 FindNextPowerOfTwo(Int32 iValue)
        {
            int v1 = iValue - 1;
            int v2 = v1 | v1 >> 1;
            int v3 = v2 | v2 >> 2;
            int v4 = v3 | v3 >> 4;
            int v5 = v4 | v4 >> 8;
            int v6 = v5 | v5 >> 16;
            return v6 + 1;
        }

        /// <summary>
        /// Picks whichever of the two neighbouring powers of two lies closer to iValue; exact
        /// powers come back unchanged and a tie goes to the larger one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 FindNearestPowerOfTwo(Int32 iValue)
        {
            int rest = 1, border = iValue;
            // Shifts until the value is used up, so rest ends as two to the bit length of iValue,
            // the smallest power strictly above it. For example, 5 takes three shifts and rest
            // becomes 8; zero or negative input skips the loop and leaves rest at 1.
            while (iValue > 0)
            {
                iValue >>= 1;
                rest <<= 1;
            }
            // Only an exact power has rest equal to twice itself; for example, 8 yields rest 16.
            if (border * 2 == rest)
                return border;
            // l is the power at or just below iValue. For 5 the code compares 5-4=1 with 8-5=3 and
            // returns 4; for 6 it compares 2 with 2 and returns 8. Zero or negative input gets l =
            // 0 and returns 0.
            int l = rest >> 1;
            if (border - l < rest - border)
                return l;
            return rest;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsPowerOfTwo(Int32 iValue)
        {
            // Counts the set bits and accepts exactly one; zero and negative values skip the loop
            // and give false.
            int n = 0;
            for (; iValue > 0; iValue >>= 1)
                n += iValue & 1;
            return n == 1;
        }

        /// <summary>
        /// Walks the BaseType chain from type upward and reports whether typeBase occurs on it,
        /// counting type itself as a match. The walk stops on reaching Object before comparing, so
        /// passing typeof(object) as typeBase gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsTypeDerivedFrom(Type type, Type typeBase)
        {
            while (type != typeof(Object))
            {
                if (type == typeBase) return true;
                type = type.BaseType;
            }
            return false;
        }

        /**
         * Converts a structure into a byte array
         * 
         * @param obj The object to convert
         * @return The byte array representation of the object
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static byte[] StructureToByteArray(Object obj)
        {
            // Marshal.SizeOf gives the unmanaged size, which follows the struct's layout and
            // marshalling attributes and can differ from its managed size.
            int len = Marshal.SizeOf(obj);
            byte[] arr = new byte[len];
            // The copy goes through unmanaged memory: the struct is marshalled into a freshly
            // allocated block, its bytes are copied out and the block is freed.
            IntPtr ptr = Marshal.AllocHGlobal(len);
            // false because the fresh block holds no earlier structure whose owned memory would
            // need releasing.
            Marshal.StructureToPtr(obj, ptr, false);
            Marshal.Copy(ptr, arr, 0, len);
            Marshal.FreeHGlobal(ptr);
            return arr;
        }

        /**
         * Converts a byte array to a structure
         * 
         * @param bytearray The byte array to convert
         * @param type The type of the resulting object
         * @return The actual instance of the object
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T ByteArrayToStructure<T>(byte[] bytearray, Type type)
        {
            // bytearray must hold at least Marshal.SizeOf(type) bytes, since exactly that many are
            // copied from index 0; a shorter array makes Marshal.Copy throw, and extra bytes are
            // ignored. The final cast needs type to be assignable to T.
            int len = Marshal.SizeOf(type);
            IntPtr i = Marshal.AllocHGlobal(len);
            Marshal.Copy(bytearray, 0, i, len);
            T obj = (T)Marshal.PtrToStructure(i, type);
            Marshal.FreeHGlobal(i);
            return obj;
        }
        /**
         * Shuffles a generic list based on the built-in Random class and a certain seed
         * 
         * @param list The list to shuffle
         * @param seed The shuffle seeed
         */
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Shuffle<T>(IList<T> list, int seed)
        {
            // Fisher–Yates shuffle in place: each step swaps position n with a random index from 0
            // to n inclusive. Seeding Random makes the permutation repeat for the same seed and
            // list length under the same Random implementation; lists of zero or one element are
            // left as they are.
            Random rng = new Random(seed);

            int n = list.Count;
            while (n > 1)
            {
                n--;
                int k = rng.Next(n + 1);
                T value = list[k];
                list[k] = list[n];
                list[n] = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static float MathFloor(float f)
        {
            // The int cast truncates toward zero, so negative values with a fraction need one
            // subtracted: -2.5 truncates to -2 and returns -3, while 2.7 returns 2 and -3.0
            // returns -3.
            return f < 0 && f != (int)f ? (int)f - 1 : (int)f;
        }


        /// <summary>
        /// Opens the image, reports its size and, for pixel formats with an alpha channel, scans
        /// every pixel. It decides whether any pixel is transparent and whether transparency is
        /// mostly cut-out rather than blended. A missing file or a format without alpha returns
        /// true with both flags false; the method returns false only when loading or scanning
        /// throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetImageAlphaInformationa(string file, out int height, out int width, out bool bHasAlphaPixel, out bool bHasOnlyAlphaTestPixel)
        {
            height = width = 0;
            try
            {
                bool bHasAlphaPixelLocal = false, bIsOnlyAlphaTestLocal = true;
                // A missing file skips the scan and falls through to the defaults below, with
                // height and width left at 0.
                if (File.Exists(file))
                {
                    using (Bitmap image = new Bitmap(file))
                    {
                        height = image.Height;
                        width = image.Width;
                        bool bCheckAlphaPixel = false;

                        // Only these formats store per-pixel alpha; any other format counts as
                        // fully opaque without any pixels being read.
                        switch (image.PixelFormat)
                        {
                            case System.Drawing.Imaging.PixelFormat.Format64bppPArgb:
                            case System.Drawing.Imaging.PixelFormat.Format64bppArgb:
                            case System.Drawing.Imaging.PixelFormat.Format32bppArgb:
                            case System.Drawing.Imaging.PixelFormat.Format16bppArgb1555:
                            case System.Drawing.Imaging.PixelFormat.Alpha:
                            case System.Drawing.Imaging.PixelFormat.PAlpha:
                                bCheckAlphaPixel = true;
                                break;
                        }
                        if (bCheckAlphaPixel)
                        {
                            // Each pixel falls into one of three counts: alpha 255 is opaque,
                            // alpha 0 is fully clear and anything between is partly transparent.
                            int nFullPixels = 0, nHalfPixels = 0, nNoPixels = 0;
                            for (int x = 0; x < width; x++)
                                for (int y = 0; y < height; y++)
                                {
                                    Color col = image.GetPixel(x, y);
                                    if (col.A < 255)
                                    {
                                        bHasAlphaPixelLocal = true;
                                        if (col.A > 0)
                                        {
                                            bIsOnlyAlphaTestLocal = false;
                                            nHalfPixels++;
                                        }
                                        else
                                            nNoPixels++;
                                    }
                                    else
                                        nFullPixels++;
                                }
                            //set the out params
                            bHasAlphaPixel = bHasAlphaPixelLocal = nNoPixels > 0 || nHalfPixels > 0;

                            // Cut-out alpha means partly transparent pixels number fewer than half
                            // of the opaque ones. For example, 100 opaque and 30 partial pixels
                            // give 0.3 and true, while 100 and 60 give 0.6 and false. With no
                            // opaque pixels the ratio is forced to 1, so the flag is false.
                            float percentage = nFullPixels > 0 ? ((float)nHalfPixels / (float)nFullPixels) : 1;
                            bHasOnlyAlphaTestPixel = bHasAlphaPixelLocal && percentage < 0.5f;

                            return true;
                        }
                    }
                }
                //no alpha, default
                bHasAlphaPixel = bHasAlphaPixelLocal;
                // Reached for missing files and for formats without alpha; bHasAlphaPixelLocal is
                // still false here, so both flags end false.
                bHasOnlyAlphaTestPixel = bHasAlphaPixelLocal && bIsOnlyAlphaTestLocal;

            }
            catch (Exception)
            {
                // Pauses in an attached debugger when loading or scanning fails; without a
                // debugger the failure shows only as the false return. height and width keep
                // whatever was set before the throw.
                if (Debugger.IsAttached)
                    Debugger.Break();
                bHasAlphaPixel = bHasOnlyAlphaTestPixel = false;
                return false;
            }

            return true;
        }


        /// <summary>
        /// Same flow as GetImageAlphaInformationa with two differences. Indexed formats of 1, 4 and
        /// 8 bits are scanned too, since GetPixel returns each palette entry's alpha. The
        /// thresholds also keep a margin of five values at each end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GetImageAlphaInformation(string file, out int height, out int width, out bool bHasAlphaPixel, out bool bHasOnlyAlphaTestPixel)
        {
            height = width = 0;
            try
            {
                bool bHasAlphaPixelLocal = false, bIsOnlyAlphaTestLocal = true;
                if (File.Exists(file))
                {
                    using (Bitmap image = new Bitmap(file))
                    {
                        height = image.Height;
                        width = image.Width;
                        bool bCheckAlphaPixel = false;

                        switch (image.PixelFormat)
                        {
                            case System.Drawing.Imaging.PixelFormat.Format64bppPArgb:
                            case System.Drawing.Imaging.PixelFormat.Format64bppArgb:
                            case System.Drawing.Imaging.PixelFormat.Format32bppArgb:
                            case System.Drawing.Imaging.PixelFormat.Format16bppArgb1555:
                            case System.Drawing.Imaging.PixelFormat.Alpha:
                            case System.Drawing.Imaging.PixelFormat.PAlpha:
                            case System.Drawing.Imaging.PixelFormat.Format1bppIndexed:
                            case System.Drawing.Imaging.PixelFormat.Format4bppIndexed:
                            case System.Drawing.Imaging.PixelFormat.Format8bppIndexed:
                                bCheckAlphaPixel = true;
                                break;
                        }
                        if (bCheckAlphaPixel)
                        {
                            int nFullPixels = 0, nHalfPixels = 0, nNoPixels = 0;
                            for (int x = 0; x < width; x++)
                                for (int y = 0; y < height; y++)
                                {
                                    Color col = image.GetPixel(x, y);
                                    // Alpha 250 to 255 counts as opaque and 0 to 5 as fully clear,
                                    // so values within five of either end are not counted as
                                    // blended.
                                    if (col.A < 250)
                                    {
                                        bHasAlphaPixelLocal = true;
                                        if (col.A > 5)
                                        {
                                            bIsOnlyAlphaTestLocal = false;
                                            nHalfPixels++;
                                        }
                                        else
                                            nNoPixels++;
                                    }
                                    else
                                        nFullPixels++;
                                }
                            //set the out params
                            bHasAlphaPixel = bHasAlphaPixelLocal = nNoPixels > 0 || nHalfPixels > 0;

                            // Same ratio rule as the other variant: partly transparent pixels must
                            // number fewer than half of the opaque ones.
                            float percentage = nFullPixels > 0 ? ((float)nHalfPixels / (float)nFullPixels) : 1;
                            bHasOnlyAlphaTestPixel = bHasAlphaPixelLocal && percentage < 0.5f;

                            return true;
                        }
                    }
                }
                //no alpha, default
                bHasAlphaPixel = bHasAlphaPixelLocal;
                bHasOnlyAlphaTestPixel = bHasAlphaPixelLocal && bIsOnlyAlphaTestLocal;

            }
            catch (Exception)
            {
                if (Debugger.IsAttached)
                    Debugger.Break();
                bHasAlphaPixel = bHasOnlyAlphaTestPixel = false;
                return false;
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Base64Encode(string plainText)
        {
            // The text is encoded as UTF-8 before Base64, so Base64Decode must use UTF-8 as well
            // to get the same string back.
            var plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Base64Decode(string base64EncodedData)
        {
            // Convert.FromBase64String throws FormatException on input that is not valid Base64,
            // and nothing here catches it.
            var base64EncodedBytes = Convert.FromBase64String(base64EncodedData);
            return System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
        }

        /// <summary>
        /// Renders an exception and its chain of inner exceptions as text, with each nested level
        /// indented one tab deeper than the last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FlattenException(Exception exception)
        {
            StringBuilder sb = new StringBuilder();
            FlattenException(sb, exception, 0);
            return sb.ToString();
        }

        /// <summary>
        /// count is the nesting depth and sets the number of leading tabs on every line this level
        /// writes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void FlattenException(StringBuilder sb, Exception exception, int count)
        {
            StringBuilder tabsb = new StringBuilder();
            for (int i = 0; i < count; i++)
                tabsb.Append('\t');
            string strTabs = tabsb.ToString();
            //start appending messages
            sb.Append(strTabs).AppendLine(exception.GetType() + ": " + exception.Message);
            if (exception.StackTrace != null)
            {
                sb.Append(strTabs).AppendLine("StackTrace");
                // The stack trace is split on line breaks so that every frame gets this level's
                // indent, not only the first frame.
                foreach (string s in exception.StackTrace.Split('\n'))
                    sb.Append(strTabs).AppendLine(s);
            }
            if (!string.IsNullOrEmpty(exception.Source))
            {
                sb.Append(strTabs).AppendLine();
                sb.Append(strTabs).Append("Source: ").AppendLine(exception.Source);
            }
            if (exception.TargetSite != null)
            {
                sb.Append(strTabs).AppendLine();
                sb.Append(strTabs).Append("TargetSite: ").AppendLine(exception.TargetSite.ToString());
            }
            // Each Data entry is written as [key] = value, one per line.
            if (exception.Data != null && exception.Data.Count > 0)
            {
                sb.Append(strTabs).AppendLine();
                sb.Append(strTabs).AppendLine("Data: ");
                foreach (DictionaryEntry dictionaryEntry in exception.Data)
                    sb.Append(strTabs).Append('[').Append(dictionaryEntry.Key).Append("] = ").AppendLine(dictionaryEntry.Value.ToString());
            }
            if (!string.IsNullOrEmpty(exception.HelpLink))
            {
                sb.Append(strTabs).AppendLine();
                sb.Append(strTabs).Append("HelpLink: ").AppendLine(exception.HelpLink);
            }
            // The inner exception's header lines take one extra tab, then the recursive call
            // writes its body at depth count + 1.
            if (exception.InnerException != null)
            {
                count++;
                sb.Append(strTabs).Append('\t').AppendLine();
                sb.Append(strTabs).Append('\t').AppendLine("InnerException").Append(count);
                sb.Append(strTabs).Append('\t').AppendLine("----------------");
                FlattenException(sb, exception.InnerException, count);
            }
        }



        /// <summary>
        /// Checks for design-time use in two ways. LicenseManager.UsageMode covers code running in
        /// the designer before the control is sited. The parent walk finds any sited ancestor in
        /// design mode, since a nested control may have no Site of its own. A null control skips
        /// the walk.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsDesignMode(Control c)
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return true;
            while (c != null)
            {
                if (c.Site != null && c.Site.DesignMode) return true;
                c = c.Parent;
            }
            return false;
        }

        /// <summary>
        /// Wraps enum T as an int bit mask so that flag values can be combined, removed and tested.
        /// T must be an enum type whose values fit in an int, because EnumValue rebuilds T with
        /// Enum.ToObject. For example, with A=1, B=2 and C=4, starting from A and adding C gives 5,
        /// IsTypeSet(B) is false, and Remove(A) leaves 4.
        /// </summary>
        public class Enum<T> : IConvertible where T : IConvertible
        {
            protected T EnumValue { [MethodImpl(MethodImplOptions.NoInlining)] get { return (T)Enum.ToObject(typeof(T), bitmsk); } }
            /// <summary>
            /// The mask is the only state; every comparison, hash and conversion goes through it.
            /// </summary>
            protected int bitmsk;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public Enum() { }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public Enum(T value) { bitmsk = Convert.ToInt32(value); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public Enum(int value) { bitmsk = value; }

            /// <summary>
            /// A null source gives an empty mask instead of throwing.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Enum(Enum<T> copy) { if (copy != null) bitmsk = copy.bitmsk; else bitmsk = 0; }

            /// <summary>
            /// Two nulls count as equal and a single null as unequal; otherwise Equals decides.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static bool operator ==(Enum<T> a, Enum<T> b)
            {
                if (a is null && b is null) return true;
                if (a is null) return false;
                if (b is null) return false;
                return a.Equals(b);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static bool operator !=(Enum<T> a, Enum<T> b)
            {
                if (a is null && b is null) return false;
                if (a is null) return true;
                if (b is null) return true;
                return !a.Equals(b);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public override bool Equals(object obj)
            {
                // Another wrapper is compared by mask, a raw T by enum value, and anything else
                // falls back to reference equality.
                Enum<T> e = obj as Enum<T>;
                if (e != null) return e.bitmsk.Equals(bitmsk);
                if (obj is T) return EnumValue.Equals((T)obj);
                return base.Equals(obj);
            }

            /// <summary>
            /// Hashes the mask, which matches Equals for comparisons between two wrappers.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override int GetHashCode() { return bitmsk.GetHashCode(); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public T GetEnum() { return EnumValue; }

            /// <summary>
            /// OR adds the value's bits; adding a value that is already set changes nothing.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Add(T type) { bitmsk = (bitmsk | Convert.ToInt32(type)); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Add(int bitmask) { bitmsk = (bitmsk | bitmask); }

            /// <summary>
            /// AND with the complement clears only that value's bits; clearing an unset value
            /// changes nothing.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Remove(T type) { bitmsk = (bitmsk & ~Convert.ToInt32(type)); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Reset() { bitmsk = 0; }

            /// <summary>
            /// True when any bit of type is set, so a multi-bit value counts as set on partial
            /// overlap, and a zero value never counts as set.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public virtual bool IsTypeSet(T type) { return ((bitmsk & Convert.ToInt32(type)) != 0); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                // The "g" format gives the single name when one matches, comma-separated names for
                // a [Flags] enum, and otherwise the number.
                return Enum.Format(typeof(T), bitmsk, "g");
            }

            /// <summary>
            /// Each IConvertible member rebuilds T from the mask and delegates to it.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public TypeCode GetTypeCode() { return EnumValue.GetTypeCode(); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool ToBoolean(IFormatProvider provider) { return EnumValue.ToBoolean(provider); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public char ToChar(IFormatProvider provider) { return EnumValue.ToChar(provider); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public sbyte ToSByte(IFormatProvider provider) { return EnumValue.ToSByte(provider); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public byte ToByte(IFormatProvider provider) { return EnumValue.ToByte(provider); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public short ToInt16(IFormatProvider provider) { return EnumValue.ToInt16(provider); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ushort ToUInt16(IFormatProvider provider) { return EnumValue.ToUInt16(provider); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public int ToInt32(IFormatProvider provider) { return EnumValue.ToInt32(provider); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public uint ToUInt32(IFormatProvider provider) { return EnumValue.ToUInt32(provider); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public long ToInt64(IFormatProvider provider) { return EnumValue.ToInt64(provider); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ulong ToUInt64(IFormatProvider provider) { return EnumValue.ToUInt64(provider); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public float ToSingle(IFormatProvider provider) { return EnumValue.ToSingle(provider); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public double ToDouble(IFormatProvider provider) { return EnumValue.ToDouble(provider); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public decimal ToDecimal(IFormatProvider provider) { return EnumValue.ToDecimal(provider); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public DateTime ToDateTime(IFormatProvider provider) { return EnumValue.ToDateTime(provider); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public string ToString(IFormatProvider provider) { return EnumValue.ToString(provider); }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public object ToType(Type conversionType, IFormatProvider provider) { return EnumValue.ToType(conversionType, provider); }
        }

        /// <summary>
        /// Hashes bytes, streams or ASCII text with MD5 and returns the digest as 32 uppercase hex
        /// digits without separators.
        /// </summary>
        public static class MD5Hash
        {
            /// <summary>
            /// ThreadStatic gives each thread its own hasher and encoder. The fields start null on
            /// every thread, so the getters below create them lazily instead of relying on field
            /// initializers.
            /// </summary>
            [ThreadStatic]
            private static MD5CryptoServiceProvider _MD5;
            [ThreadStatic]
            private static ASCIIEncoding _Encoding;

            private static MD5CryptoServiceProvider MD5 { [MethodImpl(MethodImplOptions.NoInlining)] get { if (_MD5 == null) _MD5 = new MD5CryptoServiceProvider(); return _MD5; } }
            private static ASCIIEncoding Encoding { [MethodImpl(MethodImplOptions.NoInlining)] get { if (_Encoding == null) _Encoding = new ASCIIEncoding(); return _Encoding; } }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public static string ComputeHash(byte[] arrBytes)
            {
                // BitConverter.ToString writes pairs such as AB-01; removing the dashes leaves
                // AB01.
                return BitConverter.ToString(MD5.ComputeHash(arrBytes)).Replace("-", "");
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static string ComputeHash(Stream stream)
            {
                // The hash covers the stream from its current position to the end.
                return BitConverter.ToString(MD5.ComputeHash(stream)).Replace("-", "");
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static string ComputeHash(string strText)
            {
                // ASCII encoding turns characters outside 0–127 into '?', so different non-ASCII
                // strings can produce the same hash.
                return ComputeHash(Encoding.GetBytes(strText)).Replace("-", "");
            }

        }

        public static class Geometry
        {
            /// <summary>
            /// Builds an axis-aligned rectangle from the bounds as a closed ring with corners
            /// (minx,miny), (maxx,miny), (maxx,maxy) and (minx,maxy). The ring then returns to the
            /// first corner, since a LinearRing must end where it starts.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static IPolygon GetPolygon(double minx, double miny, double maxx, double maxy, double minz = 0, double maxz = 0)
            {
                // Z values are used only when minz and maxz are both non-zero; then the miny edge
                // gets minz and the maxy edge gets maxz. If either is 0 the polygon is 2D.
                bool bIncludeZs = minz != 0 && maxz != 0;
                Coordinate c1 = bIncludeZs ? new CoordinateZ(minx, miny, minz) : new Coordinate(minx, miny);
                Coordinate c2 = bIncludeZs ? new CoordinateZ(maxx, miny, minz) : new Coordinate(maxx, miny);
                Coordinate c3 = bIncludeZs ? new CoordinateZ(maxx, maxy, maxz) : new Coordinate(maxx, maxy);
                Coordinate c4 = bIncludeZs ? new CoordinateZ(minx, maxy, maxz) : new Coordinate(minx, maxy);
                Polygon p = new Polygon(new LinearRing(new Coordinate[] { c1, c2, c3, c4, c1 }));
                p.SRID = -1;
                return p;
            }
        }




        [MethodImpl(MethodImplOptions.NoInlining)]
        public PANOTools()
        {
        }

    }
}
