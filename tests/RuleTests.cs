/*
 * Tests for the rules under the client. They check how the resource editor turns typed label text
 * into typed label bytes and shows it again, and how MARCUpdate records and values encode, decode
 * and fail on truncation or a changed signature. They also cover the ownership, expiry and
 * transfer checks that decide who may update or delete a held record, the main form's import
 * decisions, and the Functions hex and label helpers. The UI tests start a main form through the
 * shared helpers, drive controls by their names and quit the form at the end. The record tests
 * sign with OtherKey and use ThirdKey as a second party.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static ARClient.Tests.Helpers;

namespace ARClient.Tests
{
    /// <summary>
    /// The rules under the jobs: label parsing, the record format, ownership and Functions.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// A type byte of 4 followed by the UTF-8 text, the same domain form that GetNameForLabel
        /// prints as "Domain:" in the last test.
        /// </summary>
        static readonly byte[] DomainLabel = new byte[] { 4 }.Concat(System.Text.Encoding.UTF8.GetBytes("example.ano")).ToArray();

        /// <summary>
        /// Each row gives the radio button to check, the typed text, the expected label bytes as
        /// hex (null when the text must be refused) and the text shown after reloading. The rows
        /// fix the normalisation: a mixed-case domain comes back lowercased, odd-length hex gains a
        /// leading zero, and prefixes over 32 or 128 are refused. An AS number one past
        /// uint.MaxValue (4294967296 = 2^32) is also refused.
        /// </summary>
        [Theory]
        [InlineData("radTypeDomain", "Example.ANO", "046578616d706c652e616e6f", "example.ano")]
        [InlineData("radTypeIPv4", "10.1.2.0/24", "010a01020018", "10.1.2.0/24")]
        [InlineData("radTypeIPv4", "10.1.2.0/33", null, null)]
        [InlineData("radTypeIPv4", "10.1.2/24", null, null)]
        [InlineData("radTypeIPv4", "10.1.256.0/24", null, null)]
        [InlineData("radTypeIPv6", "fd63:1e39:6f73:1b::/64", "02fd631e396f73001b000000000000000040", "fd63:1e39:6f73:1b::/64")]
        [InlineData("radTypeIPv6", "10.0.0.1/24", null, null)]
        [InlineData("radTypeIPv6", "fd63::/129", null, null)]
        [InlineData("radTypeASNumber", "4294967295", "03ffffffff", "4294967295")]
        [InlineData("radTypeASNumber", "4294967296", null, null)]
        [InlineData("radTypeOtherHex", "abc", "0abc", "0abc")]
        [InlineData("radTypeOtherHex", "0g", null, null)]
        public void LabelTextParsesByTypeAndShowsAgainFromTheTypeByte(string type, string text, string hex, string shown)
        {
            Form1 main = StartIn();
            frmEditResource editor = OpenEditor(main);
            Find<RadioButton>(editor, type).Checked = true;
            Find<TextBox>(editor, "txtLabelValue").Text = text;
            // A null Label means the editor refused the text, and the next button's visibility
            // must follow that same outcome.
            Assert.Equal(hex, editor.Label == null ? null : Functions.bin2hex(editor.Label));
            Assert.Equal(hex != null, Find<Button>(editor, "btnLabelNext").Visible);
            editor.Close();
            if (hex != null)
            {
                // reopened as Edit opens a held record, then back on the label tab
                frmEditResource reopened = new frmEditResource();
                reopened.MainForm = main;
                reopened.Label = Functions.hex2bin(hex);
                reopened.ImportData();
                reopened.Show(main);
                ShowTab(reopened, 0);
                Assert.True(Find<RadioButton>(reopened, type).Checked);
                Assert.Equal(shown, Find<TextBox>(reopened, "txtLabelValue").Text);
                reopened.Close();
            }
            Quit(main);
        }

        [Fact]
        public void RecordRoundTripsWithExtensionsAndNestedValue()
        {
            // A list holding a string and a byte array, nested in a hashtable. After decoding, the
            // byte array comes back as a BinaryString and the strings are compared through
            // ToString.
            Hashtable value = new Hashtable { { "list", new ArrayList { "a", new byte[] { 1, 200 } } }, { "s", "x" } };
            // Arguments are the signing key, serial, label, value, expiration and transfer key, so
            // every optional extension is present in the encoded record.
            MARCUpdate made = MARCUpdate.Create(OtherKey, 1234567, DomainLabel, value, 2000000000u, ThirdKey.PublicKey);
            MARCUpdate read = MARCUpdate.Decode(made.UpdateMessage);
            Assert.True(read.VerifySignature());
            Assert.Equal(2, read.Version);
            Assert.Equal(new MARCKey(OtherKey.PublicKey), read.Key);
            Assert.Equal(1234567u, read.Serial);
            Assert.Equal(new MARCLabel(DomainLabel), read.Label);
            Assert.Equal(2000000000u, read.Expiration);
            Assert.Equal(new MARCKey(ThirdKey.PublicKey), read.Transfer);
            IDictionary v = (IDictionary)read.Value;
            Assert.Equal("x", v["s"].ToString());
            IList list = (IList)v["list"];
            Assert.Equal("a", list[0].ToString());
            Assert.Equal(new byte[] { 1, 200 }, ((BinaryString)list[1]).Bytes);
        }

        /// <summary>
        /// Each length keeps only that many leading bytes of a record with a label, expiration and
        /// transfer key. Any exception type passes, but its message must say "Truncated" wherever
        /// the cut falls.
        /// </summary>
        [Theory]
        [InlineData(96)]  // inside the signature
        [InlineData(101)] // before the label length
        [InlineData(110)] // inside the label
        [InlineData(116)] // inside the transfer extension's header
        [InlineData(120)] // inside the transfer key
        public void TruncatedRecordThrows(int length)
        {
            byte[] data = MARCUpdate.Create(OtherKey, 1, DomainLabel, null, 5u, ThirdKey.PublicKey).UpdateMessage;
            Exception ex = Assert.ThrowsAny<Exception>(() => MARCUpdate.Decode(data.Take(length).ToArray()));
            Assert.Contains("Truncated", ex.Message);
        }

        [Theory]
        [InlineData(1)]  // inside the list item
        [InlineData(8)]  // inside the list item's length
        [InlineData(13)] // inside the dictionary key
        public void TruncatedValueThrows(int cut)
        {
            // cut counts bytes dropped from the end of the encoded value; for example, a cut of 1
            // removes only the last byte, which falls inside "item".
            byte[] data = MARCUpdate.EncodeValue(new Hashtable { { "key", new ArrayList { "item" } } });
            Exception ex = Assert.ThrowsAny<Exception>(() => MARCUpdate.DecodeValue(data.Take(data.Length - cut).ToArray()));
            Assert.Contains("Truncated", ex.Message);
        }

        [Fact]
        public void ListItemLengthWithTheTopBitSetIsRefused()
        {
            // A List type byte followed by bytes whose first one, 0x80, sets the top bit of the
            // length. The decoder must report this as "Truncated".
            byte[] data = { (byte)MARCUpdateType.List, 0x80, 0, 0, 0, 1 };
            Exception ex = Assert.ThrowsAny<Exception>(() => MARCUpdate.DecodeValue(data));
            Assert.Contains("Truncated", ex.Message);
        }

        [Fact]
        public void ChangedByteFailsTheSignature()
        {
            byte[] data = MARCUpdate.Create(OtherKey, 1, DomainLabel, "value", null, null).UpdateMessage;
            // Flipping the lowest bit of the last byte still decodes, so Decode does not check the
            // signature itself; only VerifySignature catches the change.
            data[data.Length - 1] ^= 1;
            Assert.False(MARCUpdate.Decode(data).VerifySignature());
        }

        /// <summary>
        /// Signs a held.ano record under OtherKey and decodes it again, so the tests check the
        /// record as read from bytes.
        /// </summary>
        static MARCUpdate Received(uint serial, uint? expiration = null, byte[] transfer = null)
        {
            return MARCUpdate.Decode(Sign(OtherKey, "held.ano", serial, expiration, transfer).UpdateMessage);
        }

        [Fact]
        public void OnlyTheOwnerMayUpdateAFreshRecord()
        {
            // The serial is the current time here. With no expiration and a fresh serial, only the
            // signing key may update.
            MARCUpdate held = Received(Now);
            Assert.False(held.Expired);
            Assert.True(held.CanUpdate(new MARCKey(OtherKey.PublicKey)));
            Assert.False(held.CanUpdate(new MARCKey(ThirdKey.PublicKey)));
        }

        [Fact]
        public void ExpiredRecordsMayBeTakenAndOldOnesDeleted()
        {
            MARCKey third = new MARCKey(ThirdKey.PublicKey);
            // A record past its explicit expiration is open to any key, ThirdKey included.
            MARCUpdate pastExpiration = Received(Now, Now - 10);
            Assert.True(pastExpiration.Expired);
            Assert.True(pastExpiration.CanUpdate(third));
            Assert.False(Received(Now, Now + 1000).Expired);

            // 366 days is 31,622,400 seconds: a record with that old a serial counts as expired
            // but is not yet deletable. Six years, 189,216,000 seconds, makes it deletable.
            MARCUpdate notRenewed = Received(Now - 366u * 24 * 3600);
            Assert.True(notRenewed.Expired);
            Assert.False(notRenewed.CanDelete);
            Assert.True(Received(Now - 6u * 365 * 24 * 3600).CanDelete);
        }

        [Fact]
        public void TransferOpensTheRecordToAnyOrToTheNamedKey()
        {
            MARCKey third = new MARCKey(ThirdKey.PublicKey);
            MARCKey fourth = new MARCKey(Enumerable.Repeat((byte)4, 32).ToArray());
            // An empty transfer value opens the record to every key. A non-empty one admits the
            // named key but not an unrelated one.
            MARCUpdate open = Received(Now, null, new byte[0]);
            Assert.Empty(open.Transfer.Value.Bytes);
            Assert.True(open.CanUpdate(fourth));
            MARCUpdate named = Received(Now, null, ThirdKey.PublicKey);
            Assert.True(named.CanUpdate(third));
            Assert.False(named.CanUpdate(fourth));
        }

        [Fact]
        public void ImportKeepsTheHeldRecordAgainstOlderForeignOrForgedUpdates()
        {
            Form1 main = StartIn();
            uint now = Now;
            // ImportUpdate returns true only when it takes the update. A repeated serial, an older
            // serial, a newer record signed by a different key and a forged one are all turned
            // down, and the held serial stays at now.
            Assert.True(main.ImportUpdate(Sign(OtherKey, "held.ano", now).UpdateMessage, false));
            Assert.False(main.ImportUpdate(Sign(OtherKey, "held.ano", now).UpdateMessage, false));
            Assert.False(main.ImportUpdate(Sign(OtherKey, "held.ano", now - 10).UpdateMessage, false));
            Assert.False(main.ImportUpdate(Sign(ThirdKey, "held.ano", now + 10).UpdateMessage, false));
            byte[] forged = Sign(OtherKey, "held.ano", now + 10).UpdateMessage;
            // Flipping a bit inside the serial makes the signature check fail, so the higher
            // serial must not win.
            forged[100] ^= 1; // in the serial
            Assert.False(main.ImportUpdate(forged, false));
            Assert.Equal(now, main.Resources.Values.Single().Serial);

            // A genuine newer update replaces the held record in place, leaving one entry in
            // Resources and in the list box.
            Assert.True(main.ImportUpdate(Sign(OtherKey, "held.ano", now + 10).UpdateMessage, false));
            Assert.Equal(now + 10, main.Resources.Values.Single().Serial);
            Assert.Single(main.lstResources.Items);
            // Ten zero bytes cannot be decoded, so the import throws rather than returning false.
            Assert.ThrowsAny<Exception>(() => main.ImportUpdate(new byte[10], false));
            Quit(main);
        }

        [Theory]
        [InlineData("abc", "0abc")]
        [InlineData("0g", null)]
        public void Hex2BinPadsOddLengthAndRefusesNonHex(string hex, string expected)
        {
            // "abc" is read as "0abc", giving bytes 0a and bc. Non-hex input returns null instead
            // of throwing.
            byte[] bytes = Functions.hex2bin(hex);
            Assert.Equal(expected, bytes == null ? null : Functions.bin2hex(bytes));
        }

        [Fact]
        public void Int16EncodesToTwoBigEndianBytes()
        {
            // The high byte comes first: 0x0102 gives 1, 2.
            Assert.Equal(new byte[] { 1, 2 }, Functions.EncodeInt16BigEndian(0x0102));
        }

        [Theory]
        [InlineData("000101010101010101010101010101010101010101010101010101010101010101", "Key: 0101010101010101010101010101010101010101010101010101010101010101")]
        [InlineData("010a01020018", "IPv4: 10.1.2.0/24")]
        [InlineData("02fd631e396f73001b000000000000000040", "IPv6: fd63:1e39:6f73:1b::/64")]
        [InlineData("03ffffffff", "AS Number: 4294967295")]
        [InlineData("04612e616e6f", "Domain: a.ano")]
        [InlineData("010a0102", "010a0102")]
        [InlineData("", "")]
        public void GetNameForLabelReadsTheTypeByte(string hex, string name)
        {
            // The first byte picks the prefix. A type-1 label without the prefix-length byte of
            // the row above, and the empty label, fall back to their raw hex.
            Assert.Equal(name, Functions.GetNameForLabel(Functions.hex2bin(hex)));
        }
    }
}
