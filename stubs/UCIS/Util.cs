// Stands in for the UCIS library (UCIS.Util), which no registry serves: only the Slice extension
// that ARClient calls.
using System;

namespace UCIS.Util
{
    public static class ArrayUtil
    {
        /// <summary>
        /// Copies count elements from offset on into a new array; a count of -1 takes the rest.
        /// </summary>
        public static T[] Slice<T>(this T[] input, int offset, int count)
        {
            if (count == -1) count = input.Length - offset;
            T[] ret = new T[count];
            Array.Copy(input, offset, ret, 0, count);
            return ret;
        }

        public static T[] Slice<T>(this T[] input, int offset)
        {
            return Slice(input, offset, -1);
        }
    }
}
