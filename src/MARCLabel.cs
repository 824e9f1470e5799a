using System;

namespace ARClient
{
    /// <summary>
    /// Represents the name of a MARC label, which is a short string of bytes.
    /// </summary>
    public struct MARCLabel : IComparable
    {
        /// <summary>
        /// Raw label data. Never null.
        /// </summary>
        public byte[] Bytes { get; private set; }

        public MARCLabel(byte[] label)
            : this()
        {
            if (label == null)
                throw new ArgumentNullException("label");
            if (label.Length > 255)
                throw new ArgumentException("Parameter label is too long", "label");
            Bytes = label;
        }
        /// <summary>
        /// Copies the bytes without the null or 255-byte checks of the other constructor; Decode's
        /// length byte keeps it at 255 or less.
        /// </summary>
        public MARCLabel(byte[] label, int offset, int len)
            : this()
        {
            Bytes = new byte[len];
            Buffer.BlockCopy(label, offset, Bytes, 0, len);
        }

        /// <summary>
        /// Compares the current instance with another object of the same type and returns an integer that indicates whether the current instance precedes, follows, or occurs in the same position in the sort order as the other object.
        /// </summary>
        /// <param name="otherobj">An object to compare with this instance.</param>
        /// <returns>A value that indicates the relative order of the objects being compared.</returns>
        public int CompareTo(object otherobj)
        {
            // Only other MARCLabels compare equal; byte arrays and strings sort after.
            if (otherobj == null || !(otherobj is MARCLabel))
                return 1;
            return Functions.CompareByteArrays(Bytes, ((MARCLabel)otherobj).Bytes);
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
        public static bool operator ==(MARCLabel a, object b)
        {
            return a.Equals(b);
        }

        /// <summary>
        /// Indicates whether a specified object and another object are unequal
        /// </summary>
        /// <param name="a">A reference or value type.</param>
        /// <param name="b">Another reference or value type.</param>
        /// <returns>true if a and b are unequal; otherwise, false.</returns>
        public static bool operator !=(MARCLabel a, object b)
        {
            return !a.Equals(b);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Same additive hash as BinaryString and MARCKey: the length plus the sum of the
            // bytes.
            int ret = Bytes.Length;
            foreach (byte b in Bytes) ret += b;
            return ret;
        }

        /// <summary>
        /// Returns a string that represents this instance.
        /// </summary>
        /// <returns>A readable representation of the label.</returns>
        public override string ToString()
        {
            return Functions.GetNameForLabel(Bytes);
        }
    }
}
