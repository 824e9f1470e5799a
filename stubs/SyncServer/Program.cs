// Stands in for a sync server, which can't be had here: it keeps in memory, for each label, the
// newest record that decodes, verifies and may replace the one it holds, and answers every GET
// and PUT with all the records it holds, in the framing that ARClient's frmSync reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using ARClient;

namespace SyncServer
{
    public static class Program
    {
        private const byte ProtocolVersion = 3;

        private static readonly Dictionary<MARCLabel, MARCUpdate> Records = new Dictionary<MARCLabel, MARCUpdate>();

        /// <summary>
        /// Listens on the address given as the only argument, e.g. http://127.0.0.1:8080/.
        /// </summary>
        public static void Main(string[] args)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine("Listening on " + args[0]);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Serve(context);
                }
                catch (Exception ex) { Console.Error.WriteLine(ex.ToString()); }
                context.Response.Close();
            }
        }

        private static void Serve(HttpListenerContext context)
        {
            if (context.Request.HttpMethod == "PUT")
            {
                using (BinaryReader reader = new BinaryReader(context.Request.InputStream))
                    for (byte[] length = reader.ReadBytes(4); length.Length == 4; length = reader.ReadBytes(4))
                        Store(reader.ReadBytes((int)Functions.DecodeInt32BigEndian(length, 0)));
            }
            Stream output = context.Response.OutputStream;
            // protocol version, then no header entries
            output.WriteByte(ProtocolVersion);
            output.WriteByte(0);
            lock (Records)
                foreach (MARCUpdate update in Records.Values)
                {
                    output.Write(Functions.EncodeInt32BigEndian((uint)update.UpdateMessage.Length), 0, 4);
                    output.Write(update.UpdateMessage, 0, update.UpdateMessage.Length);
                }
        }

        private static void Store(byte[] data)
        {
            MARCUpdate update;
            try
            {
                update = MARCUpdate.Decode(data);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Refused a record that does not decode: " + ex.Message);
                return;
            }
            lock (Records)
            {
                MARCUpdate held;
                if (!update.VerifySignature())
                    Console.WriteLine("Refused " + update + ": bad signature");
                else if (Records.TryGetValue(update.Label, out held) && (held.Serial >= update.Serial || !held.CanUpdate(update.Key)))
                    Console.WriteLine("Kept the held record for " + held);
                else
                {
                    Records[update.Label] = update;
                    Console.WriteLine("Stored " + update + ", serial " + update.Serial + ", key " + update.Key);
                }
            }
        }
    }
}
