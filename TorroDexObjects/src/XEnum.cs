/*
 * Keyed enumeration entry with a name and five slots each of string, int, double and bool
 * attributes. Only enum_key, enum_name and meta are data members, so the atr_ values are never
 * serialized. The constructor and PutMissingId both set the key.
 */
using System.Runtime.Serialization;

namespace TorroDex.Objects {
    [DataContract(Name = "xenum", Namespace = "")]
    public class XEnum : System.ICloneable {
        public int cid { get; set; }

        [DataMember(Order = 1)]
        public string enum_key { get; set; }

        [DataMember(Order = 2)]
        public string enum_name { get; set; }

        public string atr_ch1 { get; set; }

        public string atr_ch2 { get; set; }

        public string atr_ch3 { get; set; }

        public string atr_ch4 { get; set; }

        public string atr_ch5 { get; set; }

        public int atr_in1 { get; set; }

        public int atr_in2 { get; set; }

        public int atr_in3 { get; set; }

        public int atr_in4 { get; set; }

        public int atr_in5 { get; set; }

        public double atr_de1 { get; set; }

        public double atr_de2 { get; set; }

        public double atr_de3 { get; set; }

        public double atr_de4 { get; set; }

        public double atr_de5 { get; set; }

        public bool atr_lo1 { get; set; }

        public bool atr_lo2 { get; set; }

        public bool atr_lo3 { get; set; }

        public bool atr_lo4 { get; set; }

        public bool atr_lo5 { get; set; }

        /// <summary>
        /// With no OnDeserializing, this initializer does not run during deserialization, so meta
        /// is null when the payload omits it.
        /// </summary>
        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; } = new TableMetadata();

        public XEnum(string key) {
            this.enum_key = key;
        }

        public void PutMissingId(string key) {
            this.enum_key = key;
        }

        /// <summary>
        /// Shallow copy: the clone shares the same meta instance.
        /// </summary>
        public object Clone() {
            return MemberwiseClone();
        }
    }

}
