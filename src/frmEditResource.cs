/*
 * Edits one resource across three tabs: pick a type and type a label, which TryParseLabel encodes
 * into Label (byte 0 is the ResourceType); build the Value tree of dictionaries, lists and
 * strings; then create and store a signed update. The tab handler drives the flow. Tab 0 restores
 * the radio choice from Label, tabs 1 and 2 are refused while Label is null or empty, tab 1
 * rebuilds the tree and tab 2 recomputes status and UpdateSerial. Tree nodes carry the live Value
 * objects in Tag, so edit and delete handlers find an entry in its parent by reference. MainForm
 * has to be assigned before tab 2 is shown, because the status and update code read its Resources,
 * PublicKey and SecretKey.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Sockets;

namespace ARClient
{
    partial class frmEditResource : Form
    {
        public frmEditResource()
        {
            InitializeComponent();
            // Checking this radio raises radType_CheckedChanged. With Label still null, that
            // validates the empty text box, so the form opens showing "not valid" with Next
            // hidden.
            radTypeDomain.Checked = true;
        }

        public Form1 MainForm { get; set; }

        /// <summary>
        /// Byte 0 is the ResourceType and the rest depends on the type. TryParseLabel sets this to
        /// null at the start of every parse, so after any failed parse it stays null.
        /// </summary>
        public byte[] Label;
        /// <summary>
        /// Handlers treat a null Value as "no data" and recreate a Hashtable only in Set owner, Set
        /// description and Add DNS server.
        /// </summary>
        public IDictionary Value = new System.Collections.Hashtable();

        /// <summary>
        /// Set by UpdateResourceStatus and read by btnUpdateNow_Click, so it always reflects the
        /// last status refresh.
        /// </summary>
        public uint UpdateSerial;

        private void frmEditResource_Load(object sender, EventArgs e)
        {
            // Runs the tab-0 branch once so the radio choice, hint and validity display match any
            // Label assigned before the form was shown.
            tabControl1_SelectedIndexChanged(null, null);
        }

        public void ImportData()
        {
            // Selecting tab 1 raises the tab handler. It bounces back to tab 0 with an error if
            // Label is null or empty, so Label and Value should be set before calling this.
            tabControl1.SelectedIndex = 1;
        }

        /// <summary>
        /// Runs for the radio being unchecked as well as the one being checked, so the if chain
        /// acts on whichever is checked. If the current Label already has the matching type byte
        /// and length, it is decoded into the text box, which re-validates through TextChanged.
        /// Otherwise the existing text is re-validated against the new type.
        /// </summary>
        private void radType_CheckedChanged(object sender, EventArgs e)
        {
            if (radTypeDomain.Checked)
            {
                lblLabelHint.Text = "Enter the domain name including the top level component. For an Anonet domain, your domain name must end in '.ano'.";
                // Needs at least one name byte after the type byte; the rest is the UTF-8 name.
                if ((null != Label) && (Label.Length > 1) && (Label[0] == (byte)ResourceType.DNSName))
                    txtLabelValue.Text = Encoding.UTF8.GetString(Label, 1, Label.Length - 1);
                else
                    txtLabelValue_TextChanged(sender, e);
                return;
            }

            if (radTypeIPv4.Checked)
            {
                lblLabelHint.Text = "Enter the IPv4 network in CIDR notation, e.g. '1.2.3.0/24'.";
                if ((null != Label) && (Label.Length == 6) && (Label[0] == (byte)ResourceType.IPv4Network))
                    txtLabelValue.Text = Label[1].ToString() + "." + Label[2].ToString() + "." + Label[3].ToString() + "." + Label[4].ToString() + "/" + Label[5].ToString();
                else
                    txtLabelValue_TextChanged(sender, e);
                return;
            }

            if (radTypeIPv6.Checked)
            {
                lblLabelHint.Text = "Enter the IPv6 network in CIDR notation, e.g. 'fd63:1e39:6f73:001b::/64'.";
                // An 18-byte label is the type, 16 address bytes and the prefix length at index
                // 17.
                if ((null != Label) && (Label.Length == 18) && (Label[0] == (byte)ResourceType.IPv6Network))
                {
                    var ip = new byte[16];
                    Buffer.BlockCopy(Label, 1, ip, 0, 16);
                    txtLabelValue.Text = new IPAddress(ip).ToString() + "/" + Label[1 + 16];
                }
                else
                    txtLabelValue_TextChanged(sender, e);
                return;
            }

            if (radTypeASNumber.Checked)
            {
                lblLabelHint.Text = "Enter the AS number.";
                // A five-byte label is the type followed by the four-byte AS number starting at
                // offset 1.
                if ((null != Label) && (Label.Length == 5) && (Label[0] == (byte)ResourceType.ASNumber))
                    txtLabelValue.Text = Functions.DecodeInt32BigEndian(Label, 1).ToString();
                else
                    txtLabelValue_TextChanged(sender, e);
                return;
            }

            if (radTypeOtherHex.Checked)
            {
                lblLabelHint.Text = "Expert usage! Enter the raw label value in hexadecimal notation.";
                // The hex view includes the type byte, so any Label, whatever its type, can be
                // shown and edited here.
                if (null != Label)
                    txtLabelValue.Text = Functions.bin2hex(Label);
                else
                    txtLabelValue_TextChanged(sender, e);
                return;
            }

            // Reached only when no type radio is checked.
            lblLabelHint.Text = "Select a resource type.";
        }

        /// <summary>
        /// Returns true only after storing a freshly encoded Label. Every false return leaves Label
        /// null, which is what the tab handler checks before allowing tabs 1 and 2.
        /// </summary>
        private bool TryParseLabel()
        {
            Label = null;

            if (radTypeDomain.Checked)
            {
                var dom = txtLabelValue.Text;
                if (dom.Length < 1)
                    return false;
                // Lowercasing first makes "Example.ANO" and "example.ano" encode to the same
                // label. Any non-empty text is accepted.
                var namedat = Encoding.UTF8.GetBytes(dom.ToLowerInvariant());
                Label = new byte[namedat.Length + 1];
                Label[0] = (byte)ResourceType.DNSName;
                namedat.CopyTo(Label, 1);
                return true;
            }

            if (radTypeIPv4.Checked)
            {
                var pfsplit = txtLabelValue.Text.Split('/');
                if (pfsplit.Length != 2)
                    return false;
                var oct = pfsplit[0].Split('.');
                if (oct.Length != 4)
                    return false;
                var label = new byte[6];
                label[0] = (byte)ResourceType.IPv4Network;
                for (int i = 0; i < 4; i++)
                    if (!byte.TryParse(oct[i], out label[i + 1]))
                        return false;
                if (!byte.TryParse(pfsplit[1], out label[5]))
                    return false;
                // byte.TryParse already rejects negative or over-255 prefixes; this narrows the
                // range to 0–32.
                if (label[5] > 32)
                    return false;
                Label = label;
                return true;
            }

            if (radTypeIPv6.Checked)
            {
                var pfsplit = txtLabelValue.Text.Split('/');
                if (pfsplit.Length != 2)
                    return false;
                IPAddress ip;
                if (!IPAddress.TryParse(pfsplit[0], out ip))
                    return false;
                if (ip.AddressFamily != System.Net.Sockets.AddressFamily.InterNetworkV6)
                    return false;
                byte pf;
                if (!byte.TryParse(pfsplit[1], out pf))
                    return false;
                if (pf > 128)
                    return false;
                var label = new byte[18];
                label[0] = (byte)ResourceType.IPv6Network;
                // An IPv6 address yields 16 bytes, filling label[1] to label[16].
                ip.GetAddressBytes().CopyTo(label, 1);
                label[1 + 16] = pf;
                Label = label;
                return true;
            }

            if (radTypeASNumber.Checked)
            {
                uint asn;
                // Accepts 0 to 4294967295. For example, 64512 (0xFC00) is stored as type, 00, 00,
                // FC, 00.
                if (!uint.TryParse(txtLabelValue.Text, out asn))
                    return false;
                var label = new byte[5];
                label[0] = (byte)ResourceType.ASNumber;
                Functions.EncodeInt32BigEndian(asn).CopyTo(label, 1);
                Label = label;
                return true;
            }

            if (radTypeOtherHex.Checked)
            {
                // The hex text supplies the whole label, type byte included. A null result from
                // hex2bin means the text was rejected.
                Label = Functions.hex2bin(txtLabelValue.Text);
                return (null != Label);
            }

            return false;
        }
    
        /// <summary>
        /// Called on every keystroke and directly by the radio and tab handlers. Hiding Next keeps
        /// the wizard path closed until a label parses.
        /// </summary>
        private void txtLabelValue_TextChanged(object sender, EventArgs e)
        {
            if (TryParseLabel())
            {
                lblLabelValid.Visible = false;
                btnLabelNext.Visible = true;
            }
            else
            {
                lblLabelValid.Visible = true;
                btnLabelNext.Visible = false;
            }
        }

        private void btnLabelNext_Click(object sender, EventArgs e)
        {
            // Moving to tab 1 raises the tab handler, which validates Label and fills the tree.
            tabControl1.SelectedIndex = tabControl1.SelectedIndex + 1;
        }

        /// <summary>
        /// Rebuilds the whole tree from Value, so every edit recreates all nodes and the previous
        /// selection is lost. Root dictionary entries show as "key: value" rows and root list items
        /// have no prefix.
        /// </summary>
        private void UpdateValueTree()
        {
            lvwData.SuspendLayout();
            lvwData.Nodes.Clear();
            if (Value is IDictionary)
            {
                var dict = (IDictionary)Value;
                foreach (DictionaryEntry de in dict)
                    lvwData.Nodes.Add(AddResourceValueInTree(de.Key.ToString() + ": ", de.Value));
            }
            else
                if (Value is IList)
                {
                    foreach (var obj in (IList)Value)
                        lvwData.Nodes.Add(AddResourceValueInTree(string.Empty, obj));
                }
                else
                    if (null == Value)
                    {
                        // The null Tag makes edit and delete ignore this node. Every add handler
                        // also finds no container here, so data can only be re-added through the
                        // three buttons that recreate a Hashtable.
                        lvwData.Nodes.Add("Null").Tag = null;
                    }
                    else
                    {
                        lvwData.Nodes.Add(Value.ToString()).Tag = Value;
                    }
            lvwData.ResumeLayout();
        }

        /// <summary>
        /// Builds one node and its subtree recursively. IDictionary is tested before ICollection
        /// because a dictionary is also a collection. Strings are neither, so they fall through to
        /// the ToString branch.
        /// </summary>
        private TreeNode AddResourceValueInTree(string prefix, object value)
        {
            var ret = new TreeNode();
            if (value is IDictionary)
            {
                ret.Text = prefix + "Dictionary";
                foreach (DictionaryEntry de in (IDictionary)value)
                    ret.Nodes.Add(AddResourceValueInTree(de.Key.ToString() + ": ", de.Value));
            }
            else
                if (value is ICollection)
                {
                    ret.Text = prefix + "Collection";
                    foreach (var obj in (ICollection)value)
                        ret.Nodes.Add(AddResourceValueInTree(string.Empty, obj));
                }
                else
                    if (null == value)
                    {
                        ret.Text = prefix + "Null";
                    }
                    else
                    {
                        ret.Text = prefix + value.ToString();
                    }
            // Tag holds the object itself, not a copy, so the edit and delete handlers can match
            // it against the parent's entries by reference.
            ret.Tag = value;
            ret.Expand();
            return ret;
        }

        /// <summary>
        /// Writes the dialog text under the "owner" key of the root dictionary, overwriting any
        /// earlier owner. A cancelled dialog leaves Value unchanged apart from a possibly new empty
        /// Hashtable.
        /// </summary>
        private void btnDataSetOwner_Click(object sender, EventArgs e)
        {
            var txt = new frmTextInput();
            txt.Text = "MARC - Resource data";
            txt.Description = "Enter the owner name:";
            if (null == Value)
                Value = new Hashtable();
            // Pre-fills the dialog with the current owner so it can be edited rather than retyped.
            if (Value.Contains("owner"))
                txt.Value = Value["owner"].ToString();
            if (txt.ShowDialog(this) != DialogResult.OK)
                return;
            Value["owner"] = txt.Value;
            UpdateValueTree();
        }

        /// <summary>
        /// Same flow as Set owner, but under the "descr" key.
        /// </summary>
        private void btnDataSetDescription_Click(object sender, EventArgs e)
        {
            var txt = new frmTextInput();
            txt.Text = "MARC - Resource data";
            txt.Description = "Enter the resource description:";
            if (null == Value)
                Value = new Hashtable();
            if (Value.Contains("descr"))
                txt.Value = Value["descr"].ToString();
            if (txt.ShowDialog(this) != DialogResult.OK)
                return;
            Value["descr"] = txt.Value;
            UpdateValueTree();
        }

        private void btnDataAddDNS_Click(object sender, EventArgs e)
        {
            var txt = new frmTextInput();
            txt.Text = "MARC - Resource data";
            // A trailing dot marks a server outside the zone. For such a name the address prompts
            // are skipped and its list stays empty.
            txt.Description = "Enter the nameserver name in the current zone, or add a dot ad the end to use a nameserver in another zone:";
            txt.Value = "ns1";
            if (txt.ShowDialog(this) != DialogResult.OK)
                return;
            var nsname = txt.Value;
            string ip4 = null, ip6 = null;
            if (!nsname.EndsWith("."))
            {
                txt.Description = "Enter the nameserver IPv4 address, if any:";
                txt.Value = "";
                // Cancelling an address dialog just leaves that address out. Empty text is skipped
                // further down.
                if (txt.ShowDialog(this) == DialogResult.OK)
                    ip4 = txt.Value;
                txt.Description = "Enter the nameserver IPv6 address, if any:";
                txt.Value = "";
                if (txt.ShowDialog(this) == DialogResult.OK)
                    ip6 = txt.Value;
            }
            if (null == Value)
                Value = new Hashtable();
            // A missing or non-dictionary "ns" entry is replaced with an empty Hashtable before
            // servers are added.
            if ((null == Value["ns"]) || !(Value["ns"] is IDictionary))
                Value["ns"] = new Hashtable();
            var ns = (IDictionary)Value["ns"];
            var ips = new ArrayList();
            ns[nsname] = ips;
            if ((null != ip4) && (ip4.Length > 0))
                ips.Add(ip4);
            if ((null != ip6) && (ip6.Length > 0))
                ips.Add(ip6);
            UpdateValueTree();
        }

        /// <summary>
        /// Replaces the selected entry with the entered string, whatever the entry held before, a
        /// nested dictionary or list included. The dialog is pre-filled from the entry's ToString.
        /// </summary>
        private void btnDataEditString_Click(object sender, EventArgs e)
        {
            if ((null == lvwData.SelectedNode) || (null == lvwData.SelectedNode.Tag))
                return;
            var txt = new frmTextInput();
            txt.Text = "MARC - Resource data";
            txt.Description = "Enter the new value:";
            txt.Value = lvwData.SelectedNode.Tag.ToString();
            if (txt.ShowDialog(this) != DialogResult.OK)
                return;

            // Top-level nodes have no parent node, so their container is Value itself.
            var parent = lvwData.SelectedNode.Parent == null ? Value : lvwData.SelectedNode.Parent.Tag;
            if (null == parent)
                return;
            if (parent is IDictionary)
            {
                // Matches by reference and rewrites only the first entry found. The break is
                // needed because an enumeration cannot continue once the dictionary has changed.
                foreach (DictionaryEntry de in (IDictionary)parent)
                    if (lvwData.SelectedNode.Tag == de.Value)
                    {
                        ((IDictionary)parent)[de.Key] = txt.Value;
                        break;
                    }
            }
            else
                if (parent is IList)
                {
                    // Unlike the dictionary branch, every list slot holding the same object
                    // reference is replaced.
                    for (int i = 0; i < ((IList)parent).Count; i++)
                        if (((IList)parent)[i] == lvwData.SelectedNode.Tag)
                            ((IList)parent)[i] = txt.Value;
                }

            UpdateValueTree();
        }

        /// <summary>
        /// With nothing selected, the target is Value; otherwise it is the selected node's object.
        /// Only a dictionary or list can receive the string, so a selected leaf does nothing.
        /// Dictionaries ask for the key first.
        /// </summary>
        private void btnDataAddString_Click(object sender, EventArgs e)
        {
            object target = (lvwData.SelectedNode == null) ? Value : lvwData.SelectedNode.Tag;
            if (!(target is IDictionary) && !(target is IList))
                return;
            var txt = new frmTextInput();
            txt.Text = "MARC - Resource data";
            string key = null;
            if (target is IDictionary)
            {
                txt.Description = "Enter the dictionary key:";
                if (txt.ShowDialog(this) != DialogResult.OK)
                    return;
                key = txt.Value;
            }

            // The same dialog is reused, so the key text is cleared to avoid pre-filling it as the
            // value.
            txt.Value = string.Empty;
            txt.Description = "Enter the value:";
            if (txt.ShowDialog(this) != DialogResult.OK)
                return;

            // Indexer assignment overwrites any existing entry with the same key.
            if (target is IDictionary)
                ((IDictionary)target)[key] = txt.Value;
            else
                if (target is IList)
                    ((IList)target).Add(txt.Value);
            UpdateValueTree();
        }

        /// <summary>
        /// Adds an empty ArrayList to the selected dictionary (under a prompted key) or list. Any
        /// other target adds nothing, but the tree is still rebuilt.
        /// </summary>
        private void btnDataAddCollection_Click(object sender, EventArgs e)
        {
            object target = (lvwData.SelectedNode == null) ? Value : lvwData.SelectedNode.Tag;
            if (target is IDictionary)
            {
                var txt = new frmTextInput();
                txt.Text = "MARC - Resource data";
                txt.Description = "Enter the dictionary key:";
                if (txt.ShowDialog(this) != DialogResult.OK)
                    return;
                ((IDictionary)target)[txt.Value] = new ArrayList();
            }
            else
                if (target is IList)
                    ((IList)target).Add(new ArrayList());
            UpdateValueTree();
        }

        /// <summary>
        /// Same as Add collection, but the new child is an empty Hashtable.
        /// </summary>
        private void btnDataAddDictionary_Click(object sender, EventArgs e)
        {
            object target = (lvwData.SelectedNode == null) ? Value : lvwData.SelectedNode.Tag;
            if (target is IDictionary)
            {
                var txt = new frmTextInput();
                txt.Text = "MARC - Resource data";
                txt.Description = "Enter the dictionary key:";
                if (txt.ShowDialog(this) != DialogResult.OK)
                    return;
                ((IDictionary)target)[txt.Value] = new Hashtable();
            }
            else
                if (target is IList)
                    ((IList)target).Add(new Hashtable());
            UpdateValueTree();
        }

        /// <summary>
        /// Removes the selected entry from its parent container. Nodes with a null Tag, including
        /// the "Null" root, are ignored.
        /// </summary>
        private void btnDataDelete_Click(object sender, EventArgs e)
        {
            if ((null == lvwData.SelectedNode) || (null == lvwData.SelectedNode.Tag))
                return;
            var parent = lvwData.SelectedNode.Parent == null ? Value : lvwData.SelectedNode.Parent.Tag;
            if (null == parent)
                return;
            if (parent is IDictionary)
            {
                foreach (DictionaryEntry de in (IDictionary)parent)
                    if (lvwData.SelectedNode.Tag == de.Value)
                    {
                        ((IDictionary)parent).Remove(de.Key);
                        // Stops right after Remove, since the changed dictionary cannot be
                        // enumerated further.
                        break;
                    }
            }
            else
                if (parent is IList)
                {
                    ((IList)parent).Remove(lvwData.SelectedNode.Tag);
                }
            UpdateValueTree();
        }

        private void btnDataDeleteAll_Click(object sender, EventArgs e)
        {
            // Sets Value to null rather than emptying it, so the tree shows one "Null" node and an
            // update made now carries null data.
            Value = null;
            UpdateValueTree();
        }

        /// <summary>
        /// Updates update status based on Label field
        /// </summary>
        private void UpdateResourceStatus()
        {
            // Starts from the "can export" layout. It then proposes a serial from the current Unix
            // time (the checked cast throws if that does not fit a uint) and compares against any
            // stored update for this label.
            grpUpdateConflict.Visible = false;
            grpUpdateExport.Visible = true;

            txtUpdateLabel.Text = Functions.GetNameForLabel(Label);

            // Determine next serial number
            UpdateSerial = checked((uint)MARCUpdate.DateTimeToUnix(DateTime.Now));

            // Get current update
            MARCUpdate m;
            // The lookup key wraps the current Label bytes.
            if (MainForm.Resources.TryGetValue(new MARCLabel(Label), out m))
            {
                txtUpdateCurrentOwner.Text = Functions.bin2hex(m.Key.Bytes);
                txtUpdateCurrentTransfer.Text = !m.Transfer.HasValue ? "None" : Functions.bin2hex(m.Transfer.Value.Bytes);
                txtUpdateCurrentSerial.Text = m.Serial.ToString() + " (" + m.UpdateTimestamp.ToShortDateString() + ")";
                txtUpdateCurrentExpiration.Text = !m.Expiration.HasValue ? "None" : m.Expiration.Value.ToString() + " (" + m.ExpirationTimestamp.ToShortDateString() + ")";

                // If our public key may not update the stored resource, the conflict group
                // replaces the export group and the method returns early. The owner, expiration
                // and transfer defaults are then left as they were.
                if (!m.CanUpdate(MainForm.PublicKey))
                {
                    // Conflict
                    txtUpdateCurrentStatus.Text = "Not available";
                    grpUpdateConflict.Visible = true;
                    grpUpdateExport.Visible = false;
                    return;
                }
                else
                {
                    txtUpdateCurrentStatus.Text = "Registered";

                    // The new serial must exceed the stored one. For example, with a stored serial
                    // of 500 and a time-based proposal of 450, it becomes 501.
                    if (UpdateSerial <= m.Serial)
                        UpdateSerial = m.Serial + 1;


                    txtUpdateCurrentSize.Text = m.UpdateMessage.Length.ToString();
                }
            }
            else
            {
                // No stored update exists, so the label is shown as free and every field gets a
                // placeholder.
                txtUpdateCurrentOwner.Text = "None";
                txtUpdateCurrentTransfer.Text = "None";
                txtUpdateCurrentSerial.Text = string.Empty;
                txtUpdateCurrentExpiration.Text = string.Empty;
                txtUpdateCurrentStatus.Text = "Free";
                txtUpdateCurrentSize.Text = "N/A";
            }

            // Each refresh proposes our own key as owner and turns off both the expiration and the
            // transfer. The date is preset one year ahead but is only used if its checkbox is
            // ticked.
            txtUpdateOwner.Text = MainForm.PublicKey.ToString();
            dtpUpdateExpiration.Value = DateTime.Now.AddYears(1);
            dtpUpdateExpiration.Checked = false;
            chkUpdateTransferEnabled.Checked = false;
        }

        /// <summary>
        /// Also called directly from Load with null arguments. Tab 0 restores the UI from Label,
        /// and the other tabs first require a non-empty Label.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (0 == tabControl1.SelectedIndex)
            {
                // Setting a radio raises radType_CheckedChanged, which decodes Label into the text
                // box. An unknown type byte falls back to the hex view.
                if ((Label != null) && (Label.Length > 0))
                    switch (Label[0])
                    {
                        case (byte)ResourceType.IPv4Network:
                            radTypeIPv4.Checked = true;
                            break;
                        case (byte)ResourceType.IPv6Network:
                            radTypeIPv6.Checked = true;
                            break;
                        case (byte)ResourceType.ASNumber:
                            radTypeASNumber.Checked = true;
                            break;
                        case (byte)ResourceType.DNSName:
                            radTypeDomain.Checked = true;
                            break;
                        default:
                            radTypeOtherHex.Checked = true;
                            break;
                    }
                // Called explicitly because no CheckedChanged fires when the chosen radio was
                // already checked. The validity display is then refreshed as well.
                radType_CheckedChanged(sender, e);
                txtLabelValue_TextChanged(sender, e);
                return;
            }

            // Guards tabs 1 and 2. Jumping back to tab 0 re-enters this handler through its first
            // branch.
            if ((null == Label) || (0 == Label.Length))
            {
                MessageBox.Show("The selected label is not valid. Please correct the label and try again.", "MARC - Invalid label", MessageBoxButtons.OK, MessageBoxIcon.Error);
                tabControl1.SelectedIndex = 0;
                return;
            }

            if (1 == tabControl1.SelectedIndex)
            {
                UpdateValueTree();
                return;
            }

            if (2 == tabControl1.SelectedIndex)
                UpdateResourceStatus();
        }

        private void btnUpdateDelete_Click(object sender, EventArgs e)
        {
            // The same wrapped label is used for both the lookup and the removal.
            var label = new MARCLabel(Label);
            // The change notification is raised before removal, while the entry is still present.
            // The button can still take a key press once hidden, when the label is already free.
            MARCUpdate m;
            if (MainForm.Resources.TryGetValue(label, out m)) MainForm.ResourceHasChanged(null, m);
            MainForm.Resources.Remove(label);
            // Refreshes the status tab; after the removal it normally shows "Free" with export
            // enabled again.
            UpdateResourceStatus();
        }

        /// <summary>
        /// Creates an update from the current Label, Value and the UpdateSerial computed at the
        /// last status refresh. It stores the update in MainForm, marks the database unsaved and
        /// refreshes, and that refresh raises the serial past the stored one so a second click
        /// yields a newer update.
        /// </summary>
        private void btnUpdateNow_Click(object sender, EventArgs e)
        {
            uint? expiration = default(uint?);
            if (dtpUpdateExpiration.Checked)
            {
                // Seconds from MARCUpdate.UnixEpoch to the picked time in UTC; 86400 seconds after
                // the epoch gives 86400. The checked cast throws OverflowException for times
                // before the epoch or beyond the uint range.
                expiration = checked((uint)(dtpUpdateExpiration.Value.ToUniversalTime() - MARCUpdate.UnixEpoch).TotalSeconds);
            }
            byte[] transfer = null;
            if (chkUpdateTransferEnabled.Checked)
            {
                // Invalid hex aborts with a message before anything is created or stored.
                transfer = Functions.hex2bin(txtUpdateTransfer.Text);
                if (transfer == null)
                {
                    MessageBox.Show("The transfer key is not valid. Please correct the key and try again.", "MARC - Invalid transfer key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // MainForm.SecretKey signs the update in MARCUpdate.Create. A null expiration or
            // transfer means the update carries none.
            var m = MARCUpdate.Create(MainForm.SecretKey, UpdateSerial, Label, Value, expiration, transfer);
            txtUpdateCurrentSize.Text = m.UpdateMessage.Length.ToString() + " bytes";
            MainForm.ReplaceOrAddResource(m);
            MainForm.DatabaseSaved = false;
            UpdateResourceStatus();
        }
    }
}
