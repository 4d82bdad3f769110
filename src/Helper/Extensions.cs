using System;
using System.Collections.Generic;

namespace 문서생성기.Helper
{
    public static class Extensions
    {
        /// <summary>
        /// Splits on the whole separator; empty pieces are kept.
        /// </summary>
        public static string[] strSplit(this string str, string separator)
        {
            return str.Split(new[] { separator }, StringSplitOptions.None);
        }

        /// <summary>
        /// A new list holding the same items.
        /// </summary>
        public static List<T> Clone<T>(this List<T> list)
        {
            return new List<T>(list);
        }
    }
}
