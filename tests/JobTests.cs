/*
 * One test per job. Each test starts Form1 in its own folder, works the main window and the
 * resource editor through named controls, then checks Resources, the list box text, DatabaseSaved
 * and the files. A dialog that ShowDialog would block on is answered by a timer that is set up
 * before the click that opens it. Each test closes its windows at the end, so no prompt is left
 * open for the next one.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static ARClient.Tests.Helpers;

namespace ARClient.Tests
{
    /// <summary>
    /// One test a job of shared/JOBS.md, driven through the windows as a user would.
    /// </summary>
    public class JobTests
    {
        static string[] Listed(Form1 main)
        {
            // List items are MARCUpdate objects, and their ToString is the text the user sees,
            // such as "Domain: example.ano".
            return main.lstResources.Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        [Fact]
        public void J1_StartMakesTheKeyOnceAndListsTheDatabase()
        {
            // A fresh folder has no key.dat, so this start makes a random 32-byte seed and writes
            // it.
            Form1 first = StartIn();
            string folder = Environment.CurrentDirectory;
            byte[] seed = File.ReadAllBytes("key.dat");
            Assert.Equal(32, seed.Length);
            Quit(first);

            byte[] record = Sign(OtherKey, "example.ano", Now).UpdateMessage;
            // One framed record, a 4-byte big-endian length followed by the signed message, as
            // LoadDatabase reads it.
            File.WriteAllBytes("database.dat", Functions.EncodeInt32BigEndian((uint)record.Length).Concat(record).ToArray());
            Form1 second = StartIn(folder);
            // The second start reads the same seed, so the public key and the file bytes are
            // unchanged.
            Assert.Equal(first.PublicKey, second.PublicKey);
            Assert.Equal(seed, File.ReadAllBytes("key.dat"));
            Assert.Equal(new[] { "Domain: example.ano" }, Listed(second));
            // Importing marks the database unsaved, but LoadDatabase sets the flag back once every
            // record is read.
            Assert.True(second.DatabaseSaved);
            Quit(second);
        }

        [Fact]
        public void J2_LabelTextTurnsIntoLabelBytesOrIsRefused()
        {
            Form1 main = StartIn();
            frmEditResource editor = OpenEditor(main);
            TextBox text = Find<TextBox>(editor, "txtLabelValue");
            // The bytes checked below are type byte 4 then lower-case text, so mixed-case input is
            // expected to be folded.
            text.Text = "Example.ano";
            Assert.Equal(new byte[] { 4 }.Concat(System.Text.Encoding.UTF8.GetBytes("example.ano")), editor.Label);
            Assert.True(Find<Button>(editor, "btnLabelNext").Visible);
            Assert.False(Find<Label>(editor, "lblLabelValid").Visible);

            // Empty text is refused: Label becomes null, the Next button hides and the warning
            // shows.
            text.Text = "";
            Assert.Null(editor.Label);
            Assert.False(Find<Button>(editor, "btnLabelNext").Visible);
            Assert.True(Find<Label>(editor, "lblLabelValid").Visible);
            Assert.Equal("The label is not valid.", Find<Label>(editor, "lblLabelValid").Text);
            editor.Close();
            Quit(main);
        }

        static TreeNode Node(frmEditResource editor, string path)
        {
            // Walks the tree one path segment at a time by node text, as in "extra: Dictionary/k:
            // v". Single throws if a segment is missing or repeated.
            TreeNodeCollection nodes = Find<TreeView>(editor, "lvwData").Nodes;
            TreeNode node = null;
            foreach (string text in path.Split('/'))
            {
                node = nodes.Cast<TreeNode>().Single(n => n.Text == text);
                nodes = node.Nodes;
            }
            return node;
        }

        static void Select(frmEditResource editor, string path)
        {
            Find<TreeView>(editor, "lvwData").SelectedNode = Node(editor, path);
        }

        [Fact]
        public void J3_DataButtonsChangeTheTreeAndTheSignedValue()
        {
            Form1 main = StartIn();
            frmEditResource editor = OpenEditor(main);
            Find<TextBox>(editor, "txtLabelValue").Text = "example.ano";
            ShowTab(editor, 1);
            // Answers are used in click order. Owner and description take one each, and the DNS
            // button takes three: server name, address and an empty answer. After that come the
            // new dictionary's key, the string's key and value, the edited value, the collection's
            // key and its item.
            WhenShown<frmTextInput>(Answer("Alice"), Answer("A test"), Answer("ns1"), Answer("10.0.0.1"), Answer(""),
                Answer("extra"), Answer("k"), Answer("v"), Answer("w"), Answer("list"), Answer("item"));
            Click(editor, "btnDataSetOwner");
            Click(editor, "btnDataSetDescription");
            Click(editor, "btnDataAddDNS");
            Click(editor, "btnDataAddDictionary");
            // The selected node is the container that the next added entry goes into.
            Select(editor, "extra: Dictionary");
            Click(editor, "btnDataAddString");
            Select(editor, "extra: Dictionary/k: v");
            Click(editor, "btnDataEditString");
            Select(editor, "extra: Dictionary");
            Click(editor, "btnDataAddCollection");
            Select(editor, "extra: Dictionary/list: Collection");
            Click(editor, "btnDataAddString");
            Assert.NotNull(Node(editor, "extra: Dictionary/list: Collection/item"));
            Assert.NotNull(Node(editor, "ns: Dictionary/ns1: Collection/10.0.0.1"));
            Select(editor, "extra: Dictionary/k: w");
            // Deleting the edited string leaves only "list" in extra, as checked below.
            Click(editor, "btnDataDelete");

            ShowTab(editor, 2);
            // Signing stores the edited value in main.Resources, which held nothing before, so
            // Single finds the one record.
            Click(editor, "btnUpdateNow");
            IDictionary value = (IDictionary)main.Resources.Values.Single().Value;
            Assert.Equal("Alice", value["owner"].ToString());
            Assert.Equal("A test", value["descr"].ToString());
            Assert.Equal("10.0.0.1", ((IList)((IDictionary)value["ns"])["ns1"]).Cast<object>().Single().ToString());
            IDictionary extra = (IDictionary)value["extra"];
            Assert.Equal(new[] { "list" }, extra.Keys.Cast<string>());
            Assert.Equal("item", ((IList)extra["list"])[0].ToString());

            ShowTab(editor, 1);
            // Delete all sets the value to null, shown as one Null node. Signing that stores a
            // record whose value is null.
            Click(editor, "btnDataDeleteAll");
            Assert.Null(editor.Value);
            Assert.Equal("Null", Find<TreeView>(editor, "lvwData").Nodes.Cast<TreeNode>().Single().Text);
            ShowTab(editor, 2);
            Click(editor, "btnUpdateNow");
            Assert.Null(main.Resources.Values.Single().Value);
            editor.Close();
            Quit(main);
        }

        [Fact]
        public void J4_UpdateSignsWithTheUsersKeyAboveTheHeldSerial()
        {
            Form1 main = StartIn();
            frmEditResource editor = OpenEditor(main);
            Find<TextBox>(editor, "txtLabelValue").Text = "example.ano";
            ShowTab(editor, 2);
            // Nothing is held for the label, so the status reads Free.
            Assert.Equal("Free", Find<TextBox>(editor, "txtUpdateCurrentStatus").Text);

            // The serial lies far above Now, so the next signature must take the held serial plus
            // one rather than the clock.
            main.ReplaceOrAddResource(Sign(main.SecretKey, "example.ano", Now + 1000));
            main.DatabaseSaved = true;
            // Leaving and reentering the update tab makes the editor read the newly held record.
            ShowTab(editor, 0);
            ShowTab(editor, 2);
            Assert.Equal("Registered", Find<TextBox>(editor, "txtUpdateCurrentStatus").Text);
            DateTimePicker expiration = Find<DateTimePicker>(editor, "dtpUpdateExpiration");
            expiration.Checked = true;
            // The picker works in local time. A UTC midnight is converted to it, so the signed
            // expiration is the fixed Unix value checked below.
            expiration.Value = new DateTime(2030, 1, 1, 0, 0, 0, DateTimeKind.Utc).ToLocalTime();
            Find<CheckBox>(editor, "chkUpdateTransferEnabled").Checked = true;
            TextBox transfer = Find<TextBox>(editor, "txtUpdateTransfer");
            transfer.Text = "not hex";
            string refusal = null;
            // Text that is not hex is refused with a message box before signing, so nothing is
            // stored and the database stays saved.
            WhenShown<Form>(f => { refusal = f.Text; f.Close(); });
            Click(editor, "btnUpdateNow");
            Assert.Equal("MARC - Invalid transfer key", refusal);
            Assert.True(main.DatabaseSaved);

            transfer.Text = Functions.bin2hex(OtherKey.PublicKey);
            Click(editor, "btnUpdateNow");

            MARCUpdate signed = main.Resources.Values.Single();
            Assert.Equal(main.PublicKey, signed.Key);
            Assert.True(signed.VerifySignature());
            // Held serial plus one, within 1, because Now may tick over between the two reads.
            Assert.Equal(Now + 1001, signed.Serial, 1u);
            Assert.Equal(1893456000u, signed.Expiration);
            Assert.Equal(new MARCKey(OtherKey.PublicKey), signed.Transfer);
            // Still one list entry: ResourceHasChanged removes the old update before adding the
            // new one.
            Assert.Equal(new[] { "Domain: example.ano" }, Listed(main));
            Assert.False(main.DatabaseSaved);
            editor.Close();
            Quit(main);
        }

        [Fact]
        public void J5_EditOpensTheSelectedRecordOnTheDataTab()
        {
            Form1 main = StartIn();
            byte[] label = Sign(main.SecretKey, "example.ano", Now).Label.Bytes;
            main.ReplaceOrAddResource(MARCUpdate.Create(main.SecretKey, Now, label, new Hashtable { { "owner", "Alice" } }, null, null));
            main.lstResources.SelectedIndex = 0;
            int tab = -1;
            byte[] openedLabel = null;
            IDictionary openedValue = null;
            // Edit opens the editor modally, so its state is read inside the dialog and the dialog
            // is closed there.
            WhenShown<frmEditResource>(f =>
            {
                tab = Find<TabControl>(f, "tabControl1").SelectedIndex;
                openedLabel = f.Label;
                openedValue = f.Value;
                f.Close();
            });
            Click(main, "btnEdit");
            // btnEdit sets Label and Value before ShowDialog, and the editor is expected to open
            // on the data tab.
            Assert.Equal(1, tab);
            Assert.Equal(label, openedLabel);
            Assert.Equal("Alice", openedValue["owner"].ToString());
            Quit(main);
        }

        [Fact]
        public void J6_ResourceHeldByAnotherKeyCanBeDeletedLocally()
        {
            Form1 main = StartIn();
            // Accepted although signed by another key, because nothing was held for the label yet.
            Assert.True(main.ImportUpdate(Sign(OtherKey, "taken.ano", Now).UpdateMessage, false));
            frmEditResource editor = OpenEditor(main);
            Find<TextBox>(editor, "txtLabelValue").Text = "taken.ano";
            ShowTab(editor, 2);
            Assert.Equal("Not available", Find<TextBox>(editor, "txtUpdateCurrentStatus").Text);
            Assert.True(Find<GroupBox>(editor, "grpUpdateConflict").Visible);
            Assert.False(Find<GroupBox>(editor, "grpUpdateExport").Visible);

            // Delete removes only the local copy: the dictionary and the list empty, and the label
            // reads Free again.
            Click(editor, "btnUpdateDelete");
            Assert.Empty(main.Resources);
            Assert.Empty(main.lstResources.Items);
            Assert.Equal("Free", Find<TextBox>(editor, "txtUpdateCurrentStatus").Text);
            // The hidden button keeps the focus, so a key press clicks it again on a free label.
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Button>(editor, "btnUpdateDelete"), new object[] { EventArgs.Empty });
            Assert.Equal("Free", Find<TextBox>(editor, "txtUpdateCurrentStatus").Text);
            editor.Close();
            Quit(main);
        }

        [Fact]
        public void J7_SynchronizeUploadsAndImportsPastAFailingServer()
        {
            string url = StartSyncServer();
            Form1 a = StartIn();
            // a's record is added but not saved; a's sync is expected to put it on the server,
            // since b later finds it there.
            a.ReplaceOrAddResource(Sign(a.SecretKey, "shared.ano", Now));
            File.WriteAllText("hosts.txt", url + "\n");
            Click(a, "btnSync");

            Form1 b = StartIn();
            b.DatabaseSaved = true;
            // This hosts.txt lands in b's folder, because StartIn changed the current directory.
            // The first host has no listener, so it gives one error box. The get: line only
            // downloads from the working server.
            File.WriteAllText("hosts.txt", "http://127.0.0.1:" + FreePort() + "/\nget:" + url + "\n");
            int errors = 0;
            // Closes each error box, and closes the sync window once its activity label reads
            // "Finished.", so ShowDialog returns.
            Timer closer = new Timer();
            closer.Interval = 50;
            closer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    if (f.Text == "MARC - Synchronization error") { errors++; f.Close(); }
                    else if (f is frmSync && Find<Label>(f, "lblActivity").Text == "Finished.") f.Close();
            };
            closer.Start();
            Click(b, "btnSync");
            closer.Dispose();

            Assert.Equal(1, errors);
            // b holds the exact signed bytes that a made.
            Assert.Equal(a.Resources.Values.Single().UpdateMessage, b.Resources.Values.Single().UpdateMessage);
            Assert.Equal(new[] { "Domain: shared.ano" }, Listed(b));
            // Importing during sync marks b's database unsaved.
            Assert.False(b.DatabaseSaved);
            Quit(a);
            Quit(b);
        }

        [Fact]
        public void J8_SavedDatabaseIsListedOnTheNextStart()
        {
            Form1 main = StartIn();
            string folder = Environment.CurrentDirectory;
            main.ReplaceOrAddResource(Sign(main.SecretKey, "first.ano", Now));
            // Only first.ano is written here. second.ano, added after, leaves the database
            // unsaved, so closing asks.
            Click(main, "btnSave");
            Assert.True(main.DatabaseSaved);
            main.ReplaceOrAddResource(Sign(main.SecretKey, "second.ano", Now));
            bool asked = false;
            // The close prompt is answered Yes, so FormClosing saves both records before the
            // window goes.
            WhenShown<Form>(f => { asked = true; f.DialogResult = DialogResult.Yes; });
            main.Close();
            Assert.True(asked);

            Form1 next = StartIn(folder);
            // The list box is sorted, so the records are listed in alphabetical order whatever
            // their order in the file.
            Assert.Equal(new[] { "Domain: first.ano", "Domain: second.ano" }, Listed(next));
            Quit(next);
        }
    }
}
