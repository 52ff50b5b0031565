/*
 * Builds the records whose fields RsaSignedRecord.Verify checks against the Signature, mainly by
 * parsing tab-separated text. ParseRecord accepts only category 0 and a timestamp that equals, or
 * is matched by, the expected value, and throws otherwise.
 */
using System;

namespace Utilities {
    internal struct SignedRecord {
        internal SignedRecord(RecordCategory a, RecordChannel b, long c, string d, string e, long g, string i, string j) {
            this.Category = a;
            this.Source = d;
            this.Owner = e;
            this.Label = i;
            this.Timestamp = g;
            this.Channel = b;
            this.Sequence = c;
            this.Signature = j;
        }

        // Создание нового экземпляра класса с набором параметров
        public static SignedRecord ParseRecord(string a, long b, string c) {
            string[] strArray = c.Split(new char[]
            {
                '\t'
            });
            if (strArray.Length < 2) {
                throw new Exception();
            }
            RecordCategory category = (RecordCategory)byte.Parse(strArray[0]);
            if ((byte)category != 0) {
                throw new Exception();
            }
            // The sixth field is base64 for at least eight bytes, read by BitConverter in the
            // machine's byte order; fewer than eight bytes throws ArgumentException.
            long timestamp = BitConverter.ToInt64(Convert.FromBase64String(strArray[5]), 0);
            // A timestamp that differs from b is still accepted when the KeyPacket built from b
            // matches it.
            if (timestamp != b && !KeyPacket.Create(b).Matches(timestamp)) {
                throw new StringDecoder.HelperException();
            }
            // Parameter a becomes Label; it does not come from the tab-separated fields.
            return new SignedRecord(category, (RecordChannel)byte.Parse(strArray[1]), long.Parse(strArray[2]), strArray[3], strArray[4], timestamp, a, strArray[6]);
        }

        public long Timestamp;

        public string Label;

        public string Source;

        public RecordChannel Channel;

        public string Owner;

        public RecordCategory Category;

        public long Sequence;

        public string Signature;
    }
}
