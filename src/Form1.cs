using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using UCIS.Util;

namespace ARClient
{
    /// <summary>
    /// Main window: lists the local database and keeps the user's key. The key, the database and
    /// the server list are files in the folder the program starts in.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// The 32-byte Ed25519 seed, made on first start.
        /// </summary>
        private const string KeyFile = "key.dat";
        /// <summary>
        /// Records framed as on synchronization: a 4-byte big-endian length, then the signed message.
        /// </summary>
        private const string DatabaseFile = "database.dat";
        /// <summary>
        /// One server address a line, with the get:, put: or post: prefix that frmSync reads.
        /// </summary>
        private const string HostsFile = "hosts.txt";

        public Dictionary<MARCLabel, MARCUpdate> Resources = new Dictionary<MARCLabel, MARCUpdate>();
        public MARCKey PublicKey { get; private set; }
        public UCIS.NaCl.v2.ed25519keypair SecretKey { get; private set; }
        /// <summary>
        /// False once anything changed since the database was last loaded or saved.
        /// </summary>
        public bool DatabaseSaved = true;

        public Form1()
        {
            InitializeComponent();
            LoadKey();
            LoadDatabase();
        }

        private void LoadKey()
        {
            byte[] seed;
            if (File.Exists(KeyFile))
                seed = File.ReadAllBytes(KeyFile);
            else
            {
                seed = new byte[32];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                    rng.GetBytes(seed);
                File.WriteAllBytes(KeyFile, seed);
            }
            SecretKey = new UCIS.NaCl.v2.ed25519keypair(seed);
            PublicKey = new MARCKey(SecretKey.PublicKey);
        }

        private void LoadDatabase()
        {
            if (!File.Exists(DatabaseFile)) return;
            byte[] data = File.ReadAllBytes(DatabaseFile);
            for (int p = 0; p + 4 <= data.Length; )
            {
                int l = (int)Functions.DecodeInt32BigEndian(data, p);
                // A record that fails to load is only logged, so the others are still listed.
                try
                {
                    ImportUpdate(data.Slice(p + 4, l), false);
                }
                catch (Exception ex) { Console.Error.WriteLine(ex.ToString()); }
                p += 4 + l;
            }
            DatabaseSaved = true;
        }

        public void SaveDatabase()
        {
            using (FileStream s = File.Create(DatabaseFile))
                foreach (MARCUpdate update in Resources.Values)
                {
                    s.Write(Functions.EncodeInt32BigEndian((uint)update.UpdateMessage.Length), 0, 4);
                    s.Write(update.UpdateMessage, 0, update.UpdateMessage.Length);
                }
            DatabaseSaved = true;
        }

        /// <summary>
        /// Makes the list follow a change: oldUpdate leaves it and newUpdate, unless null, comes in.
        /// Called from frmSync's worker thread too, so the list is changed on the window's own thread.
        /// </summary>
        public void ResourceHasChanged(MARCUpdate newUpdate, MARCUpdate oldUpdate)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<MARCUpdate, MARCUpdate>(ResourceHasChanged), newUpdate, oldUpdate);
                return;
            }
            if (oldUpdate != null) lstResources.Items.Remove(oldUpdate);
            if (newUpdate != null) lstResources.Items.Add(newUpdate);
            DatabaseSaved = false;
        }

        public void ReplaceOrAddResource(MARCUpdate update)
        {
            MARCUpdate old;
            Resources.TryGetValue(update.Label, out old);
            Resources[update.Label] = update;
            ResourceHasChanged(update, old);
        }

        /// <summary>
        /// Decodes a signed record and stores it unless its signature fails, the held record for its
        /// label has the same or a higher serial, or the held record cannot be updated by its key.
        /// Bad data throws.
        /// </summary>
        /// <param name="tellUser">Whether a refusal is shown to the user.</param>
        /// <returns>True when the record was stored.</returns>
        public bool ImportUpdate(byte[] data, bool tellUser)
        {
            MARCUpdate update = MARCUpdate.Decode(data);
            MARCUpdate held;
            string refusal = null;
            if (!update.VerifySignature())
                refusal = "The signature of the update for " + update + " is not valid.";
            else if (Resources.TryGetValue(update.Label, out held))
            {
                if (held.Serial >= update.Serial)
                    refusal = "The local database already holds the same or a newer update for " + held + ".";
                else if (!held.CanUpdate(update.Key))
                    refusal = held + " is held by another key.";
            }
            if (refusal == null)
            {
                ReplaceOrAddResource(update);
                return true;
            }
            if (tellUser)
                MessageBox.Show(this, refusal, "MARC - Update refused", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            using (frmEditResource frm = new frmEditResource())
            {
                frm.MainForm = this;
                frm.ShowDialog(this);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            MARCUpdate update = lstResources.SelectedItem as MARCUpdate;
            if (update == null) return;
            using (frmEditResource frm = new frmEditResource())
            {
                frm.MainForm = this;
                frm.Label = update.Label.Bytes;
                // Decoded afresh, so edits that are never signed leave the held record as it was.
                frm.Value = MARCUpdate.Decode(update.UpdateMessage).Value as IDictionary;
                frm.ImportData();
                frm.ShowDialog(this);
            }
        }

        private void btnSync_Click(object sender, EventArgs e)
        {
            if (!File.Exists(HostsFile))
            {
                MessageBox.Show(this, "List the servers in " + Path.GetFullPath(HostsFile) + ", one address a line.",
                    "MARC - Synchronization", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (frmSync frm = new frmSync())
            {
                frm.MainForm = this;
                frm.Hosts = File.ReadAllLines(HostsFile).Select(l => l.Trim()).Where(l => l.Length > 0).ToArray();
                frm.ShowDialog(this);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveDatabase();
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DatabaseSaved) return;
            switch (MessageBox.Show(this, "The database has unsaved changes. Save them?", "MARC Resource Manager",
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    SaveDatabase();
                    break;
                case DialogResult.Cancel:
                    e.Cancel = true;
                    break;
            }
        }
    }
}
