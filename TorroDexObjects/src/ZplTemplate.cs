/*
 * Label template holding ZPL text and a size given both in inches and in millimetres. UpdateSize
 * derives one pair from the other. Deserialization starts id_template at -1 and creates a fresh
 * meta.
 */
using System;
using System.Runtime.Serialization;

namespace TorroDex.Objects {
    public class ZplTemplate {
        /// <summary>
        /// Millimetres per inch.
        /// </summary>
        private const double INCH_TO_MM_COEF = 25.4; // This is a constant value for conversion

        public int cid { get; set; }

        [DataMember(Order = 1)]
        public int id_template { get; set; }

        [DataMember(Order = 2)]
        public string name { get; set; }

        [DataMember(Order = 3)]
        public double height { get; set; }

        [DataMember(Order = 4)]
        public double width { get; set; }

        [DataMember(Order = 5)]
        public double height_mm { get; set; }

        [DataMember(Order = 6)]
        public double width_mm { get; set; }

        [DataMember(Order = 5)]
        public string zpl { get; set; }

        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; } = new TableMetadata();


        [OnDeserializing]
        void OnDeserializing(StreamingContext c) {
            id_template = -1;
            meta = new TableMetadata();
        }

        /// <summary>
        /// Unparsable or null input makes Int32.Parse throw; the exception is swallowed and
        /// id_template keeps its value.
        /// </summary>
        public void PutMissingId(string id) {
            try {
                id_template = Int32.Parse(id);
            } catch (Exception e) { }
        }

        /// <summary>
        /// Inches win when both are positive: width 4 and height 6 give 101.6 and 152.4 mm.
        /// Otherwise both inch values are recomputed from mm, so width 4 with height 0 and a size
        /// of 50.8 by 25.4 mm yields 2 by 1, overwriting the 4.
        /// </summary>
        public void UpdateSize() {
            if (width > 0 && height > 0) {
                width_mm = width * INCH_TO_MM_COEF;
                height_mm = height * INCH_TO_MM_COEF;
            } else {
                width = width_mm / INCH_TO_MM_COEF;
                height = height_mm / INCH_TO_MM_COEF;
            }
        }
    }
}
