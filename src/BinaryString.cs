using System;
using System.Linq;
using System.Text;
using UCIS.Util;

namespace ARClient
{
    /// <summary>
    /// Represents binary data in a string-like semantical context.
    /// </summary>
    public struct BinaryString : IComparable
    {
        /// <summary>
        /// Raw byte data. Never null.
        /// </summary>
        public byte[] Bytes { get; private set; }

        /// <summary>
        /// Initializes a new instance of the BinaryString structure to the specified array.
        /// </summary>
        /// <param name="bytes">The byte array to use as the underlying data.</param>
        public BinaryString(byte[] bytes)
            : this()
        {
            if (bytes == null)
                throw new ArgumentNullException("bytes");
            Bytes = bytes;
        }

        /// <summary>
        /// Initializes a new instance of the BinaryString structure to a slice of the specified array.
        /// </summary>
        /// <param name="bytes">The byte array to use as the underlying data.</param>
        /// <param name="offset">Amount of bytes to skip from the start of the array.</param>
        /// <param name="length">Amount of bytes in string, or -1 for the remainder of the array.</param>
        public BinaryString(byte[] bytes, int offset, int length) : this(bytes.Slice(offset, length)) { }

        /// <summary>
        /// Converts this BinaryString to its string representation.
        /// </summary>
        /// <returns>The underlying data encoded in UTF-8.</returns>
        public override string ToString()
        {
            return Encoding.UTF8.GetString(Bytes);
        }

        /// <summary>
        /// Converts this BinaryString to the underlying byte array.
        /// </summary>
        /// <returns>The underlying byte array.</returns>
        public static explicit operator byte[](BinaryString bs)
        {
            return bs.Bytes;
        }

        /// <summary>
        /// Converts this BinaryString to its string representation.
        /// </summary>
        /// <returns>The underlying data encoded in UTF-8.</returns>
        public static explicit operator string(BinaryString bs)
        {
            return bs.ToString();
        }

        /// <summary>
        /// Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
        /// </summary>
        /// <param name="otherobj">An object to compare with this instance.</param>
        /// <returns>A value that indicates the relative order of the objects being compared.</returns>
        public int CompareTo(object otherobj)
        {
            if (otherobj == null) return 1;
            if (otherobj is BinaryString)
                return Functions.CompareByteArrays(Bytes, ((BinaryString)otherobj).Bytes);
            if (otherobj is byte[])
                return Functions.CompareByteArrays(Bytes, (byte[])otherobj);
            // Strings are compared by their UTF-8 text, with the culture-aware string comparison,
            // and not byte by byte.
            if (otherobj is string)
                return ToString().CompareTo(otherobj);
            // Any other type sorts after, so it is never equal.
            return 1;
        }

        /// <summary>
        /// Indicates whether this instance and an object are equal.
        /// </summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns>true if obj and this instance are the same type and represent the same value; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            return this.CompareTo(obj) == 0;
        }

        /// <summary>
        /// Indicates whether a specified object and another object are equal.
        /// </summary>
        /// <param name="a">A reference or value type.</param>
        /// <param name="b">Another reference or value type.</param>
        /// <returns>true if a and b are the same type and represent the same value; otherwise, false.</returns>
        public static bool operator ==(BinaryString a, object b)
        {
            return a.Equals(b);
        }

        /// <summary>
        /// Indicates whether a specified object and another object are unequal.
        /// </summary>
        /// <param name="a">A reference or value type.</param>
        /// <param name="b">Another reference or value type.</param>
        /// <returns>true if a and b are unequal; otherwise, false.</returns>
        public static bool operator !=(BinaryString a, object b)
        {
            return !a.Equals(b);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Length plus the sum of the bytes: 01 02 gives 2+1+2 = 5. Arrays with the same bytes
            // in any order collide.
            int ret = Bytes.Length;
            foreach (byte b in Bytes) ret += b;
            return ret;
        }
    }
}
