// Stand-in for a HART field device, which can't be had here. It answers command 0 with the identity of
// the device description (manufacturer id, device type), command 13 with tag, descriptor and date, and
// the other commands of the description's records from a table of stored bytes: a write stores its
// bytes and puts each field into the read commands that carry the same field, a read returns what is
// stored. Command 31 carries an expanded command (the WirelessHART records): the 2-byte command number leads
// its request and answer data and keys its table entry. Response code and device status are 0, unless
// FailNextResponseCode is set for the next answer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace FdtFrame
{
    public sealed class HartDevice
    {
        private const int CommandNotImplemented = 64;
        private const int ExpandedCommand = 31;

        private sealed class Record
        {
            public int Command;
            public bool Write;
            public int Length;
            public readonly List<KeyValuePair<string, int>> Fields = new List<KeyValuePair<string, int>>();
        }

        private readonly object sync = new object();
        private readonly List<Record> records = new List<Record>();
        private readonly Dictionary<int, byte[]> stored = new Dictionary<int, byte[]>();

        public int ManufacturerId { get; set; }
        public int DeviceType { get; set; }
        public int DeviceIdNumber { get; set; } = 1;
        private readonly int swRevision;
        private readonly int hwRevision;

        // Response code of the next answer only (0: answer normally); that answer carries no data.
        public int FailNextResponseCode { get; set; }

        public HartDevice(string descriptionFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(descriptionFile);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            ns.AddNamespace("svd", "SVD-XMLSchema.xsd");

            ManufacturerId = Number(General(doc, ns, "VendorId"));
            DeviceType = Number(General(doc, ns, "DeviceId"));
            swRevision = Number(General(doc, ns, "SWRelease"));
            hwRevision = Number(General(doc, ns, "HWRelease"));

            List<byte> identification = new List<byte>();
            identification.AddRange(PackAscii(General(doc, ns, "DefaultTag"), 8));
            identification.AddRange(PackAscii(General(doc, ns, "Nickname"), 16));
            identification.AddRange(new byte[] { 1, 1, 100 }); // 1 January 2000
            stored[13] = identification.ToArray();

            foreach (XmlElement element in doc.SelectNodes("//svd:RECORDS/svd:Record", ns))
            {
                XmlNode request = element.SelectSingleNode("svd:WriteRequest", ns);
                Record record = new Record { Write = request != null };
                if (request == null)
                    request = element.SelectSingleNode("svd:ReadRequest", ns);
                if (request == null)
                    continue;
                string[] bytes = request.InnerText.Trim().Split(' ');
                record.Command = Number(bytes[0]);
                if (record.Command == ExpandedCommand)
                    record.Command = Number(bytes[2]) << 8 | Number(bytes[3]);
                record.Length = Number(element.SelectSingleNode("svd:DataLength", ns)?.InnerText);
                foreach (XmlElement field in element.SelectNodes("svd:Fields/svd:Field", ns))
                    record.Fields.Add(new KeyValuePair<string, int>(field.GetAttribute("Identifier"), Number(field.GetAttribute("ByteOffset"))));
                record.Fields.Sort((a, b) => a.Value.CompareTo(b.Value));
                records.Add(record);
                if (!record.Write && record.Command != 0 && !stored.ContainsKey(record.Command))
                {
                    stored[record.Command] = new byte[record.Length];
                    if (record.Command > 255)
                        Array.Copy(new[] { (byte)(record.Command >> 8), (byte)record.Command }, stored[record.Command], 2);
                }
            }
        }

        // The bytes the device holds for a command (null when it holds none).
        public byte[] Stored(int command)
        {
            lock (sync)
            {
                byte[] bytes;
                return stored.TryGetValue(command, out bytes) ? (byte[])bytes.Clone() : null;
            }
        }

        public byte[] Answer(int command, byte[] data, out int responseCode)
        {
            lock (sync)
            {
                responseCode = FailNextResponseCode;
                FailNextResponseCode = 0;
                if (responseCode != 0)
                    return new byte[0];
                if (command == 0)
                    return Identity();
                int offset = 0;
                if (command == ExpandedCommand && data.Length >= 2)
                {
                    command = data[0] << 8 | data[1];
                    offset = 2;
                }

                Record write = records.Find(r => r.Write && r.Command == command);
                if (write != null)
                {
                    Store(write, data, offset);
                    return data;
                }
                byte[] bytes;
                if (stored.TryGetValue(command, out bytes))
                    return (byte[])bytes.Clone();
                responseCode = CommandNotImplemented;
                return new byte[0];
            }
        }

        // HART 5 layout of the command 0 answer.
        private byte[] Identity()
        {
            return new byte[] { 254, (byte)ManufacturerId, (byte)DeviceType, 5, 5, 1, (byte)swRevision, (byte)(hwRevision << 3), 0,
                (byte)(DeviceIdNumber >> 16), (byte)(DeviceIdNumber >> 8), (byte)DeviceIdNumber };
        }

        // A field of the written record runs up to the next field (or the end of the data); its offset counts
        // from the first byte after the expanded command number (offset 2) or from the start (offset 0).
        private void Store(Record write, byte[] data, int offset)
        {
            stored[write.Command] = (byte[])data.Clone();
            for (int i = 0; i < write.Fields.Count; i++)
            {
                int from = write.Fields[i].Value + offset;
                int to = i + 1 < write.Fields.Count ? write.Fields[i + 1].Value + offset : data.Length;
                foreach (Record read in records)
                {
                    if (read.Write || !stored.ContainsKey(read.Command))
                        continue;
                    foreach (KeyValuePair<string, int> field in read.Fields)
                    {
                        if (field.Key != write.Fields[i].Key)
                            continue;
                        byte[] target = stored[read.Command];
                        int count = Math.Min(Math.Min(to, data.Length) - from, target.Length - field.Value);
                        if (count > 0)
                            Array.Copy(data, from, target, field.Value, count);
                    }
                }
            }
        }

        private static string General(XmlDocument doc, XmlNamespaceManager ns, string name)
        {
            XmlNode node = doc.SelectSingleNode("//svd:GENERAL/svd:" + name, ns);
            return node == null ? string.Empty : node.InnerText.Trim();
        }

        private static int Number(string text)
        {
            if (string.IsNullOrEmpty(text))
                return 0;
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return int.Parse(text, CultureInfo.InvariantCulture);
        }

        // HART packed ASCII: 6 bits per character, 4 characters in 3 bytes, padded with spaces.
        private static byte[] PackAscii(string text, int characters)
        {
            text = text.ToUpperInvariant().PadRight(characters).Substring(0, characters);
            byte[] packed = new byte[characters * 3 / 4];
            for (int i = 0, j = 0; i < characters; i += 4, j += 3)
            {
                int bits = ((text[i] & 0x3F) << 18) | ((text[i + 1] & 0x3F) << 12) | ((text[i + 2] & 0x3F) << 6) | (text[i + 3] & 0x3F);
                packed[j] = (byte)(bits >> 16);
                packed[j + 1] = (byte)(bits >> 8);
                packed[j + 2] = (byte)bits;
            }
            return packed;
        }
    }
}
