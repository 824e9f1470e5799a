using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.IO;
using UCIS.Util;

namespace ARClient
{
    /// <summary>
    /// A MARC update message.
    /// </summary>
    public class MARCUpdate
    {
        /// <summary>
        /// 1970-01-01 00:00 UTC.
        /// </summary>
        public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Calculates the UNIX timestamp for a given DateTime.
        /// </summary>
        /// <param name="value">The DateTime value to convert to a UNIX timestamp.</param>
        /// <returns>Seconds elapsed since <see cref="UnixEpoch"/>.</returns>
        public static long DateTimeToUnix(DateTime value)
        {
            return (long)(value.ToUniversalTime() - UnixEpoch).TotalSeconds;
        }

        /// <summary>
        /// Calculates a DateTime for the specified seconds since Unix epoch.
        /// </summary>
        /// <param name="seconds">Seconds elapsed since <see cref="UnixEpoch"/>.</param>
        /// <returns>The DateTime value for the specified time.</returns>
        public static DateTime DateTimeFromUnix(long seconds)
        {
            return UnixEpoch.AddSeconds(seconds);
        }

        /// <summary>
        /// Protocol version.
        /// </summary>
        public byte Version { get; private set; }
        /// <summary>
        /// Ed25519 long-term key.
        /// </summary>
        public MARCKey Key { get; private set; }
        /// <summary>
        /// UNIX timestamp of update publication.
        /// </summary>
        public uint Serial { get; private set; }
        /// <summary>
        /// Label name for this update.
        /// </summary>
        public MARCLabel Label { get; private set; }

        /// <summary>
        /// Key used to transfer ownership of this label to, or null.
        /// Version 0 always sets this to null.
        /// </summary>
        public MARCKey? Transfer { get; private set; }
        /// <summary>
        /// UNIX timestamp of expiration of this update, or null.
        /// Version 0 always sets this to null.
        /// </summary>
        public uint? Expiration { get; private set; }
        /// <summary>
        /// Raw bytes of serialized update message, which is signed by <see cref="Key"/> to provide integrity and non-repudiation of origin.
        /// </summary>
        public byte[] UpdateMessage { get; private set; }

        // Value as a lazily-decoded object
        public object Value
        {
            // Decoded on first access from the bytes after the extensions. A value that decodes to
            // null is decoded again on each access.
            get
            {
                if (mValue == null) mValue = DecodeValue(this.UpdateMessage, this.ValueOffset, this.UpdateMessage.Length - this.ValueOffset);
                return mValue;
            }
            private set
            {
                mValue = value;
            }
        }
        private object mValue;
        private int ValueOffset = -1;

        private MARCUpdate() {}

        /// <summary>
        /// Builds and signs a version-2 message: version, 32-byte key, 64-byte signature, 4-byte
        /// serial, label length and label, extension count, extensions, value. The signature covers
        /// everything from the serial on.
        /// </summary>
        public static MARCUpdate Create(UCIS.NaCl.v2.ed25519keypair key, uint serial, byte[] label,
            object value, uint? expiration, byte[] transfer)
        {
            MARCUpdate ret = new MARCUpdate();
            ret.Version = 2;
            ret.Key = new MARCKey(key.PublicKey);
            ret.Serial = serial;
            // Checked here as well as in MARCLabel, because the label length must fit in one byte.
            if (label.Length > 255) throw new ArgumentException("label");
            ret.Label = new MARCLabel(label);
            ret.Value = value;
            ret.Expiration = expiration;
            ret.Transfer = transfer == null ? default(MARCKey?) : new MARCKey(transfer);
            // This is only the starting capacity; the stream grows as the extensions and value are
            // written.
            MemoryStream stream = new MemoryStream(1 + 32 + 64 + 4 + 1 + ret.Label.Bytes.Length + 1);
            // version
            stream.WriteByte(ret.Version);
            // key
            stream.Write(key.PublicKey, 0, 32);
            // signature, write a zero block and come back later
            stream.Write(new byte[64], 0, 64);
            // serial and label
            stream.Write(Functions.EncodeInt32BigEndian(ret.Serial), 0, 4);
            stream.WriteByte(checked((byte)ret.Label.Bytes.Length));
            stream.Write(ret.Label.Bytes, 0, ret.Label.Bytes.Length);
            // extension header begin
            {
                int num = 0;
                if (ret.Transfer != null) ++num;
                if (ret.Expiration != null) ++num;
                // The count has to match the extensions written below, or Decode will read value
                // bytes as extension headers.
                stream.WriteByte((byte)num);
            }
            // transfer
            if (ret.Transfer != null)
            {
                stream.WriteByte(1);
                stream.Write(Functions.EncodeInt16BigEndian(checked((ushort)ret.Transfer.Value.Bytes.Length)), 0, 2);
                stream.Write(ret.Transfer.Value.Bytes, 0, ret.Transfer.Value.Bytes.Length);
            }
            // expiration
            if (ret.Expiration != null)
            {
                stream.WriteByte(4);
                stream.Write(Functions.EncodeInt16BigEndian(4), 0, 2);
                stream.Write(Functions.EncodeInt32BigEndian(ret.Expiration.Value), 0, 4);
            }
            // A null value writes nothing, and the lazy getter would read UpdateMessage, which is
            // not set yet; the offset lets the getter decode the empty remainder to null later.
            ret.ValueOffset = (int)stream.Position;
            if (value != null)
                EncodeValue(stream, value);
            // 97 = 1 + 32 + 64: the signature covers the bytes after the version, key and
            // signature slot. GetBuffer can be longer than the data, so the length comes from
            // stream.Length.
            byte[] sig = key.GetSignature(stream.GetBuffer(), 97, (int)stream.Length - 1 - 32 - 64);
            stream.Seek(1 + 32, SeekOrigin.Begin);
            stream.Write(sig, 0, 64);
            ret.UpdateMessage = stream.ToArray();
            // Checking the finished message catches a key pair whose public half does not match
            // the private half.
            if (!ret.VerifySignature()) throw new Exception("Key pair does not match");
            return ret;
        }

        /// <summary>
        /// Deserializes an update message.
        /// </summary>
        /// <param name="data">The serialized update message.</param>
        /// <returns>The decoded update.</returns>
        public static MARCUpdate Decode(byte[] data)
        {
            int p = 0, l = data.Length;
            // 97 bytes is only enough for the fixed head; the length check before each field below
            // covers the rest.
            if (l < 1 + 32 + 64) // minimum size
                throw new Exception("Truncated data");
            // version
            MARCUpdate ret = new MARCUpdate();
            ret.Version = data[p++];
            if (ret.Version != 2)
                throw new Exception(string.Format("Unexpected version number {0}", ret.Version));
            // key
            ret.Key = new MARCKey(data, p, 32);
            p += 32;
            // signature
            p += 64;
            // verify remaining length: at least serial, label length, extension header
            if (data.Length < p + 4 + 1 + 1) throw new Exception("Truncated data");
            // serial
            ret.Serial = Functions.DecodeInt32BigEndian(data, p);
            p += 4;
            // label
            int lwidth = data[p++];
            // The + 1 makes sure the extension count byte exists.
            if (data.Length < p + lwidth + 1) throw new Exception("Truncated data");
            ret.Label = new MARCLabel(data, p, lwidth);
            p += lwidth;
            // extensions
            {
                // Extensions are type, 2-byte width, data. Unknown types are skipped by width, so
                // newer extensions do not break decoding.
                for (int i = data[p++]; i > 0; i--)
                {
                    if (data.Length < p + 3) throw new Exception("Truncated data");
                    // read extension header: 1 byte type, 2 bytes width
                    int type = data[p++];
                    int width = Functions.DecodeInt16BigEndian(data, p);
                    p += 2;
                    if (data.Length < p + width) throw new Exception("Truncated data");
                    switch (type)
                    {
                        case 1: // transfer
                            // A zero width means a transfer to an empty key; a width of 32 or more
                            // uses the first 32 bytes, and anything between is ignored.
                            if (width != 0 && width < 32) break; // ignore invalid key length
                            ret.Transfer = new MARCKey(data, p, Math.Min(width, 32));
                            break;
                        case 4: // expiration
                            if (width >= 4)
                                ret.Expiration = Functions.DecodeInt32BigEndian(data, p);
                            break;
                    }
                    p += width;
                }
            }
            // remainder is update value
            ret.ValueOffset = p;
            // save message
            ret.UpdateMessage = data;
            return ret;
        }

        /// <summary>
        /// Verifies the Ed25519 signature on <see cref="UpdateMessage"/>.
        /// </summary>
        /// <returns>True if the signature is valid, false if it is not.</returns>
        public bool VerifySignature()
        {
            if (this.UpdateMessage == null) return false;
            if (this.UpdateMessage.Length < 1 + 32 + 64)
                return false;
            // Same span as the one signed in Create, starting at offset 97.
            return UCIS.NaCl.v2.ed25519.VerifySignature(
                new ArraySegment<byte>(this.UpdateMessage, 97, this.UpdateMessage.Length - 1 - 32 - 64),
                new ArraySegment<byte>(this.UpdateMessage, 1 + 32, 64),
                this.UpdateMessage.Slice<byte>(1, 32));
        }

        // Encode a value into a memory stream
        public static byte[] EncodeValue(object value)
        {
            using (MemoryStream to = new MemoryStream())
            {
                EncodeValue(to, value);
                return to.ToArray();
            }
        }
        // Write encoded value to memory stream
        private static void EncodeValue(MemoryStream to, object value)
        {
            if (value == null)
            {
                to.WriteByte((byte)MARCUpdateType.Null);
                return;
            }
            if (value is byte[])
            {
                byte[] val = (byte[])value;
                to.WriteByte((byte)MARCUpdateType.RawData);
                to.Write(val, 0, val.Length);
                return;
            }
            if (value is IDictionary)
            {
                to.WriteByte((byte)MARCUpdateType.Dictionary);
                IDictionary dict = (IDictionary)value;
                foreach (DictionaryEntry kvp in dict)
                {
                    byte[] enckey = Encoding.UTF8.GetBytes(kvp.Key.ToString());
                    to.WriteByte(checked((byte)enckey.Length));
                    to.Write(enckey, 0, enckey.Length);
                    long l = to.Position;
                    // write a stub at the start, which we fill in later (after calculating it)
                    to.Write(new byte[4], 0, 4);
                    // Each entry is a key length byte, the UTF-8 key, a 4-byte length and the
                    // nested value; the length slot is written after the value so its size is
                    // known.
                    EncodeValue(to, kvp.Value);
                    uint l2 = (uint)(to.Position - l - 4);
                    to.Seek(l, SeekOrigin.Begin);
                    to.Write(Functions.EncodeInt32BigEndian(l2), 0, 4);
                    // Returns to the end of the value just written, so the next entry is appended
                    // after it.
                    to.Seek(l2, SeekOrigin.Current);
                }
                return;
            }
            if (value is IList)
            {
                to.WriteByte((byte)MARCUpdateType.List);
                IList list = (IList)value;
                foreach (object item in list)
                {
                    long l = to.Position;
                    to.Write(new byte[4], 0, 4);
                    EncodeValue(to, item);
                    uint l2 = (uint)(to.Position - l - 4);
                    to.Seek(l, SeekOrigin.Begin);
                    to.Write(Functions.EncodeInt32BigEndian(l2), 0, 4);
                    to.Seek(l2, SeekOrigin.Current);
                }
                return;
            }
            // other (BinaryString, or something to convert toString())
            to.WriteByte((byte)MARCUpdateType.RawData);
            byte[] valu;
            if (value is BinaryString)
                valu = ((BinaryString)value).Bytes;
            else if (value is byte[])
                valu = (byte[])value;
            else
                valu = Encoding.UTF8.GetBytes(value.ToString());
            to.Write(valu, 0, valu.Length);
        }

        // Decode an encoded value
        public static object DecodeValue(byte[] data)
        {
            return DecodeValue(data, 0, data.Length);
        }
        // Decode an encoded value, part of a contiguous array of bytes
        private static object DecodeValue(byte[] data, int i, int l)
        {
            // An empty value decodes to null, the same as the Null type.
            if (l < 1) return null;
            byte type = data[i++];
            l--;
            switch ((MARCUpdateType)type)
            {
                case MARCUpdateType.Null:
                    return null;
                case MARCUpdateType.RawData:
                    return new BinaryString(data, i, l);
                case MARCUpdateType.List:
                    {
                        ArrayList ret = new ArrayList();
                        while (l > 0)
                        {
                            if (l < 4) throw new Exception("Truncated");
                            int v;
                            v = (int)Functions.DecodeInt32BigEndian(data, i);
                            i += 4;
                            l -= 4;
                            // A length with the top bit set reads as negative and is refused too.
                            if (v < 0 || l < v) throw new Exception("Truncated");
                            ret.Add(DecodeValue(data, i, v));
                            i += v;
                            l -= v;
                        }
                        return ret;
                    }
                case MARCUpdateType.Dictionary:
                    {
                        Hashtable ret = new Hashtable();
                        while (l > 0)
                        {
                            // 5 is the least an entry can take: a key length byte and a 4-byte
                            // length, with an empty key.
                            if (l < 5) throw new Exception("Truncated");
                            int kl;
                            kl = data[i];
                            i++;
                            l--;
                            if (l < 4 + kl) throw new Exception("Truncated");
                            string key = Encoding.UTF8.GetString(data, i, kl);
                            i += kl;
                            l -= kl;
                            int v;
                            v = (int)Functions.DecodeInt32BigEndian(data, i);
                            i += 4;
                            l -= 4;
                            if (v < 0 || l < v) throw new Exception("Truncated");
                            // A key that appears twice makes Hashtable.Add throw, so the whole
                            // value fails to decode.
                            ret.Add(key, DecodeValue(data, i, v));
                            i += v;
                            l -= v;
                        }
                        return ret;
                    }
            }
            // An unknown type byte decodes to null rather than throwing.
            return null;
        }

        public override string ToString()
        {
            return this.Label.ToString();
        }

        /// <summary>
        /// Returns true if this has expired or defaulted. No new updates may be accepted.
        /// </summary>
        public bool Expired
        {
            get
            {
                long tx = DateTimeToUnix(DateTime.UtcNow);
                // An update not renewed within 365 days counts as expired, whatever its Expiration
                // says.
                if (this.Serial < tx - 365*24*3600) return true;
                return (this.Expiration ?? long.MaxValue) < tx;
            }
        }

        /// <summary>
        /// Returns true if this update can be deleted by a third party. [Currently defined as not having updated within 5 years.]
        /// </summary>
        public bool CanDelete
        {
            get
            {
                long tx = DateTimeToUnix(DateTime.UtcNow);
                return (this.Serial < tx - 5*365 * 24 * 3600);
            }
        }

        /// <summary>
        /// Returns true if there is no server conflict for this key.
        /// </summary>
        public bool CanUpdate(MARCKey key)
        {
            // The owner may always update; otherwise only when the record has expired or names a
            // transfer target.
            if (key == this.Key) return true;
            if (this.Expired) return true;
            if (this.Transfer != null &&
                (this.Transfer.Value.Bytes.Length == 0 || this.Transfer.Value == key))
                return true;
            return false;
        }

        public DateTime UpdateTimestamp { get { return DateTimeFromUnix(this.Serial); } }
        public DateTime ExpirationTimestamp
        {
            get
            {
                if (this.Expiration != null)
                    return DateTimeFromUnix(this.Expiration.Value);
                return DateTime.MaxValue;
            }
        }
    }
}
