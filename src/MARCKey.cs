using System;
using UCIS.Util;

namespace ARClient
{
    /// <summary>
    /// Represents an Ed25519 key, as used by MARC.
    /// </summary>
    public struct MARCKey : IComparable
    {
        /// <summary>
        /// Raw key data.
        /// </summary>
        public byte[] Bytes { get; private set; }

        public MARCKey(byte[] key)
            : this()
        {
            if (key == null)
                throw new ArgumentNullException("key");
            // Zero length is allowed for the open transfer key; any length but 0 or 32 is refused.
            if (key.Length != 32 && key.Length != 0)
                throw new ArgumentException("Incorrect key length", "key");
            Bytes = key;
        }
        /// <summary>
        /// Goes through the checking constructor, so a slice of the wrong length throws.
        /// </summary>
        public MARCKey(byte[] key, int offset, int len) : this(key.Slice(offset, len)) { }

        /// <summary>
        /// Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
        /// </summary>
        /// <param name="otherobj">An object to compare with this instance.</param>
        /// <returns>A value that indicates the relative order of the objects being compared.</returns>
        public int CompareTo(object otherobj)
        {
            // Comparing against a raw byte array returns 1, never equal; wrap it in a MARCKey
            // first.
            if (otherobj == null || !(otherobj is MARCKey))
                return 1;
            return Functions.CompareByteArrays(Bytes, ((MARCKey)otherobj).Bytes);
        }

        /// <summary>
        /// Indicates whether this instance and an object are equal.
        /// </summary>
        /// <param name="obj">Another object to compare to.</param>
        /// <returns>true if obj and this instance are the same type and represent the same value; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }

        /// <summary>
        /// Indicates whether a specified object and another object are equal.
        /// </summary>
        /// <param name="a">A reference or value type.</param>
        /// <param name="b">Another reference or value type.</param>
        /// <returns>true if a and b are the same type and represent the same value; otherwise, false.</returns>
        public static bool operator ==(MARCKey a, object b)
        {
            return a.Equals(b);
        }

        /// <summary>
        /// Indicates whether a specified object and another object are unequal
        /// </summary>
        /// <param name="a">A reference or value type.</param>
        /// <param name="b">Another reference or value type.</param>
        /// <returns>true if a and b are unequal; otherwise, false.</returns>
        public static bool operator !=(MARCKey a, object b)
        {
            return !a.Equals(b);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Length plus the sum of the bytes: cheap, and it collides for keys with the same
            // bytes in another order.
            int ret = Bytes.Length;
            foreach (byte b in Bytes) ret += b;
            return ret;
        }

        /// <summary>
        /// Returns a string that represents this instance.
        /// </summary>
        /// <returns>The hexadecimal string representation of the key.</returns>
        public override string ToString()
        {
            return Functions.bin2hex(Bytes);
        }
    }
}
