/*
 * Runs a modal synchronization pass against each entry in Hosts on a BackgroundWorker, then feeds
 * received update messages into MainForm. An entry may carry a case-insensitive get:, post: or
 * put: prefix that picks the mode; without one it is handled as put. For get and put, the form
 * sends an HTTP request whose query string carries the protocol version. Put also streams every
 * stored update as length-prefixed bytes. The response must open with the same version byte, then
 * header records that are skipped, then length-prefixed updates passed to MainForm.ImportUpdate.
 * Load suspends redrawing and sorting of MainForm.lstResources and FormClosed restores them, so
 * MainForm must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using System.Net;
using System.IO;

namespace ARClient
{
    internal class frmSync : Form
    {
        /// <summary>
        /// Sent as the version query parameter and required as the first response byte; any other
        /// value aborts the current host with an error.
        /// </summary>
        private const byte OurProtocolVersion = 3;

        private IContainer components = null;
        private Label lblActivity;
        private BackgroundWorker backgroundWorker1;
        private Button button1;
        private Label lblAddress;
        private Label lblTotal;

        public frmSync()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblActivity = new System.Windows.Forms.Label();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.button1 = new System.Windows.Forms.Button();
            this.lblAddress = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblActivity
            // 
            this.lblActivity.AutoSize = true;
            this.lblActivity.Location = new System.Drawing.Point(12, 22);
            this.lblActivity.Name = "lblActivity";
            this.lblActivity.Size = new System.Drawing.Size(39, 13);
            this.lblActivity.TabIndex = 0;
            this.lblActivity.Text = "Busy...";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(342, 59);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(12, 9);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(45, 13);
            this.lblAddress.TabIndex = 2;
            this.lblAddress.Text = "Address";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.Location = new System.Drawing.Point(12, 35);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(31, 13);
            this.lblTotal.TabIndex = 3;
            this.lblTotal.Text = "Total";
            // 
            // frmSync
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(429, 94);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.lblActivity);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmSync";
            this.Text = "MARC Resource Manager synchronization";
            this.Load += new System.EventHandler(this.frmSync_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSync_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSync_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public Form1 MainForm { get; set; }
        public IEnumerable<string> Hosts { get; set; }
        /// <summary>
        /// The unprefixed counters are reset for each host, while the Total counters accumulate
        /// over all hosts; the worker thread writes them and ProgressChanged reads them for
        /// display.
        /// </summary>
        int Received, Imported, Exported, TotalReceived, TotalImported, TotalExported;
        int BytesReceived, BytesSent, TotalBytesReceived, TotalBytesSent;

        /// <summary>
        /// Reads exactly count bytes, growing the buffer as data arrives; for count 200000 it
        /// starts at 65536, grows to 131072, then to 200000. It returns null only when the stream
        /// ends before any byte and throweof is false. Ending after a partial read throws, and
        /// count 0 yields an empty array.
        /// </summary>
        private byte[] RealRead(Stream from, int count, bool throweof)
        {
            // Catches lengths that came from a 32-bit field with the top bit set and turned
            // negative when cast to int.
            if (count < 0) throw new InvalidDataException("Invalid length " + count.ToString());
            // grow the buffer as data arrives instead of allocating the announced length up front
            byte[] ret = new byte[Math.Min(count, 65536)];
            int i = 0;
            while (count > 0)
            {
                if (i == ret.Length)
                    Array.Resize(ref ret, (int)Math.Min((long)i + count, (long)i * 2));
                int z = from.Read(ret, i, Math.Min(count, ret.Length - i));
                // On cancellation the loop breaks and returns the buffer with its unread tail
                // still zero, so callers recheck CancellationPending before using it.
                if (this.backgroundWorker1.CancellationPending) break;
                if (z == 0 && i == 0)
                {
                    if (throweof) throw new EndOfStreamException();
                    return null;
                }
                if (z <= 0) throw new EndOfStreamException();
                count -= z;
                i += z;
            }
            return ret;
        }

        /// <summary>
        /// Hosts are processed one after another; each host's exceptions are caught inside the
        /// loop, so a failing host does not stop the later ones.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (string host in this.Hosts)
            {
                Received = Imported = Exported = BytesSent = BytesReceived = 0;
                if (this.backgroundWorker1.CancellationPending) break;
                string url = host;
                int mode = 3;
                if(host.StartsWith("get:", StringComparison.InvariantCultureIgnoreCase))
                {
                    url = host.Substring(4);
                    mode = 1;
                }
                else if(host.StartsWith("post:", StringComparison.InvariantCultureIgnoreCase))
                {
                    url = host.Substring(5);
                    mode = 2;
                }
                else if(host.StartsWith("put:", StringComparison.InvariantCultureIgnoreCase))
                {
                    url = host.Substring(4);
                    mode = 3;
                }
                try
                {
                    this.backgroundWorker1.ReportProgress(0, "Preparing...");
                    // Progress value 1 marks the host text for lblAddress; every other report uses
                    // 0.
                    this.backgroundWorker1.ReportProgress(1, host);

                    switch (mode)
                    {
                        case 1:
                        case 3:
                            {
                                // A new Random value on every request makes each URL differ; get
                                // is always 0.
                                string syncparams = string.Format("version={0}&random={1}&get={2}",
                                    OurProtocolVersion,
                                    new Random().Next(),
                                    0);
                                url += (url.Contains("?") ? "&" : "?") + syncparams;

                                WebRequest req = WebRequest.Create(url);
                                // Any failure while setting the cache policy is ignored and the
                                // request goes ahead without it.
                                try
                                {
                                    req.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);
                                }
                                catch { }
                                if (mode == 3) req.Method = "PUT"; else req.Method = "GET";
                                req.Timeout = 30 * 1000;

                                this.backgroundWorker1.ReportProgress(0, "Preparing data...");

                                // The body must be complete before GetResponse sends the request.
                                // Each message is framed as a 4-byte big-endian length plus its
                                // bytes, so a 150-byte message adds 154 to the byte counters.
                                if (mode == 3) using (Stream s = req.GetRequestStream())
                                {
                                    foreach (MARCUpdate update in this.MainForm.Resources.Values)
                                        if (update.UpdateMessage != null)
                                        {
                                            s.Write(Functions.EncodeInt32BigEndian((uint)update.UpdateMessage.Length), 0, 4);
                                            s.Write(update.UpdateMessage, 0, update.UpdateMessage.Length);
                                            this.BytesSent += 4 + update.UpdateMessage.Length;
                                            this.TotalBytesSent += 4 + update.UpdateMessage.Length;
                                            this.Exported++; this.TotalExported++;
                                        }
                                }

                                this.backgroundWorker1.ReportProgress(0, "Exchanging data...");

                                using (WebResponse resp = req.GetResponse())
                                {
                                    this.backgroundWorker1.ReportProgress(0, "Receiving response...");

                                    using (Stream rdata = resp.GetResponseStream())
                                    {
                                        // ReadByte returns -1 on an empty response, which casts to
                                        // 255 and fails the version check.
                                        byte protocolv = (byte)rdata.ReadByte();
                                        if (protocolv != OurProtocolVersion)
                                            throw new Exception("Unsupported server version " + protocolv.ToString());
                                        this.BytesReceived += 1; this.TotalBytesReceived += 1;
                                        // The next byte counts header records of 1 type byte, a
                                        // 2-byte big-endian length and a payload, all read and
                                        // discarded; -1 at end of stream skips the loop.
                                        for(int i = rdata.ReadByte(); i > 0; i--)
                                        {
                                            byte[] buf = RealRead(rdata, 3, true);
                                            ushort length = Functions.DecodeInt16BigEndian(buf, 1);
                                            RealRead(rdata, length, false);
                                            this.BytesReceived += 3 + length; this.TotalBytesReceived += 3 + length;
                                        }
                                        // A clean end of stream between records ends the loop. A
                                        // truncated record or a length with the top bit set
                                        // throws, which aborts only this host.
                                        while (!this.backgroundWorker1.CancellationPending)
                                        {
                                            // read length
                                            byte[] buf = RealRead(rdata, 4, false);
                                            if(buf == null || this.backgroundWorker1.CancellationPending) break;
                                            int l = (int)Functions.DecodeInt32BigEndian(buf, 0);
                                            buf = RealRead(rdata, l, true);
                                            if (this.backgroundWorker1.CancellationPending) break;
                                            this.BytesReceived += l + 4; this.TotalBytesReceived += l + 4;
                                            this.Received++; this.TotalReceived++;
                                            // An update that fails to import is logged and skipped
                                            // so the rest of the stream is still read; it counts
                                            // as imported only when ImportUpdate returns true.
                                            try
                                            {
                                                // import
                                                if (this.MainForm.ImportUpdate(buf, false))
                                                { this.Imported++; this.TotalImported++; }
                                            }
                                            catch(Exception ex) { Console.Error.WriteLine(ex.ToString()); }
                                            // A null state tells ProgressChanged to refresh both
                                            // counter labels.
                                            this.backgroundWorker1.ReportProgress(0, null);
                                        }
                                    }
                                }
                            }
                            break;
                        // Entries with the post: prefix land here; the exception is caught below
                        // and shown as an error for that host.
                        default:
                            throw new NotImplementedException("The requested method is not implemented");
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex.ToString());
                    // The exception travels to the UI thread, where ProgressChanged shows it in a
                    // message box.
                    this.backgroundWorker1.ReportProgress(0, ex);
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (this.backgroundWorker1.IsBusy)
            {
                this.lblActivity.Text = "Aborting...";
                this.backgroundWorker1.CancelAsync();
            }
            else
                this.Close();
        }

        /// <summary>
        /// Closing while the worker runs is refused and turned into a cancellation request;
        /// RunWorkerCompleted closes the form once the worker has stopped.
        /// </summary>
        private void frmSync_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.backgroundWorker1.IsBusy)
            {
                e.Cancel = true;
                this.lblActivity.Text = "Aborting...";
                this.backgroundWorker1.CancelAsync();
            }
        }

        /// <summary>
        /// Undoes frmSync_Load, ending the BeginUpdate suspension and turning sorting back on, so
        /// the two must stay paired.
        /// </summary>
        private void frmSync_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.MainForm.lstResources.Sorted = true;
            this.MainForm.lstResources.EndUpdate();
        }

        /// <summary>
        /// Reports are dispatched by value and state type: value 1 sets the host label, an
        /// exception shows a dialog, a string sets the activity text, and null refreshes the
        /// counters.
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 1)
            {
                this.lblAddress.Text = e.UserState as string;
            }
            else if (e.UserState is Exception)
            {
                MessageBox.Show(this,
                    "Error: " + (e.UserState as Exception).Message,
                    "MARC - Synchronization error", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else if (e.UserState is string)
            {
                this.lblActivity.Text = e.UserState as string;
            }
            else
            {
                // Kilobytes use integer division by 1000, so 2500 bytes shows as 2.
                this.lblActivity.Text = string.Format(
                    "Busy, exported {0}, received {1}, imported {2}, sent {3} kB, received {4} kB...",
                    this.Exported, this.Received, this.Imported, this.BytesSent / 1000, this.BytesReceived / 1000);
                this.lblTotal.Text = string.Format(
                    "Total exported {0}, received {1}, imported {2}, sent {3} kB, received {4} kB...",
                    this.TotalExported, this.TotalReceived, this.TotalImported, this.TotalBytesSent / 1000, this.TotalBytesReceived / 1000);
            }
        }

        /// <summary>
        /// This also runs after a cancellation and closes the dialog.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.lblActivity.Text = "Finished.";
            this.Close();
        }

        private void frmSync_Load(object sender, EventArgs e)
        {
            this.lblActivity.Text = "Starting...";
            // Sorting and redrawing stay off while imports add items, and FormClosed re-enables
            // them.
            this.MainForm.lstResources.BeginUpdate();
            this.MainForm.lstResources.Sorted = false;
            this.backgroundWorker1.RunWorkerAsync();
        }

    }
}
