/*
 * Models a MoneyData root carrying a list of KmKarta records, each with nested KonfiguraceKarty
 * and DefiniceCenyKarty parts, marked for both XmlSerializer and DataContractSerializer.
 * KonfiguraceKarty maps its Druh_zas letter to an integer code. KmKarta turns its own fields into
 * a Product through GetProductObject, filling defaults where values are missing.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace TorroDex.Objects.MoneyS3 
{
    [DataContract(Namespace = "")]
    [XmlRoot(ElementName = "MoneyData")]
    public class KartyMoneyData : MoneyDataAttributes
    {
        [DataMember]
        public List<KmKarta> SeznamKmKarta = new List<KmKarta>();
    }

    [DataContract(Namespace = "")]
    public class KonfiguraceKarty
    {
        [DataMember]
        public string Druh_zas;

        [DataMember]
        public decimal SDPH_Nakup;

        [DataMember]
        public decimal SDPH_Prod;

        [DataMember]
        public byte Ev_Min;

        [DataMember]
        public byte Ev_Max;

        [DataMember]
        public decimal Minimum;

        [DataMember]
        public decimal Maximum;

        /// <summary>
        /// Compares Druh_zas after ToUpper, so "m" and "M" both give 1, "Z" gives 4, "V" gives 3,
        /// and any other letter or an empty string gives 0. Druh_zas must be non-null, because
        /// ToUpper is called on it before any check.
        /// </summary>
        public int GetProductCategory()
        {
            if (this.Druh_zas.ToUpper() == "M")
            {
                return 1;
            }
            if (this.Druh_zas.ToUpper() == "Z")
            {
                return 4;
            }
            if (this.Druh_zas.ToUpper() == "V")
            {
                return 3;
            }
            return 0;
        }
    }

    [DataContract(Namespace = "")]
    public class DefiniceCenyKarty
    {
        [DataMember]
        public byte SDPH;

        [DataMember]
        public string Zaok;

        [DataMember]
        public string ZpusobZao;

        [DataMember]
        public string VychA;

        [DataMember]
        public string ZpusobZmA;

        [DataMember]
        public string VychB;

        [DataMember]
        public string ZpusobZmB;
        /// <summary>
        /// These five fields have no DataMember, so the data contract skips them, while
        /// XmlSerializer still writes them because they are public fields.
        /// </summary>
        public SlevaDefiniceCenyKarty Sleva1;
        public SlevaDefiniceCenyKarty Sleva2;
        public SlevaDefiniceCenyKarty Sleva3;
        public SlevaDefiniceCenyKarty Sleva4;
        public SlevaDefiniceCenyKarty Sleva5;
    }

    [DataContract(Namespace = "")]
    public class SlevaDefiniceCenyKarty
    {
        [DataMember]
        public decimal Limit;

        [DataMember]
        public decimal Sleva;
    }

    [DataContract(Namespace = "")]
    public class KmKarta
    {
        [DataMember]
        public string Popis;

        [DataMember]
        public string Zkrat;

        [DataMember]
        public string MJ;

        [DataMember]
        public string UzivCode;

        [DataMember]
        public string GUID; //K389AC1FB-7034-D281-05C0-00000000F261

        [DataMember]
        public string Katalog; //O nasholu je ID zboží          

        [DataMember]
        public string BarCode;

        [DataMember]
        public string BCTyp; //CODE128

        [DataMember]
        public string TypZarDoby;

        [DataMember]
        public decimal ZarDoba;

        [DataMember]
        public byte EvDruhy;

        [DataMember]
        public byte EvVyrCis;

        [DataMember]
        public decimal DesMist;

        [DataMember]
        public string Zarovnat;

        [DataMember]
        public string Zarovnat2;

        [DataMember(Name = "konfigurace")]
        public KonfiguraceKarty konfigurace;

        [DataMember(Name = "definiceCeny")]
        public DefiniceCenyKarty definiceCeny;

        [DataMember]
        public string Nastav;

        [DataMember]
        public string Popis1;

        [DataMember]
        public string Jazyk1;

        [DataMember]
        public double Hmotnost;

        [DataMember]
        public decimal Objem;
        
        [DataMember]
        public string TypKarty;

        /// <summary>
        /// Katalog is the only source of the product id, and only null is tested, so an empty
        /// string still counts as present.
        /// </summary>
        public bool HasProductId()
        {
            return this.Katalog != null;
        }

        public string GetProductId()
        {
            return this.Katalog;
        }

        /// <summary>
        /// Builds a new Product on each call. A null MJ becomes "ks", and a null BarCode, Popis or
        /// Zkrat becomes an empty string; Zkrat fills both description and meta.note. Category
        /// compares TypKarty case-sensitively: "sluzba" gives 6, "vyrobek" gives 3, and anything
        /// else, such as "Sluzba" or null, gives 1, regardless of konfigurace. Any non-zero
        /// EvVyrCis gives lot_level 2. Hmotnost fills both weights in kg, and product_code is null
        /// when HasProductId is false.
        /// </summary>
        public Product GetProductObject()
        {
            Product p = new Product()
            {
                active = 1,
                base_unit = this.MJ ?? "ks",
                base_unit_barcode = this.BarCode ?? "",
                category = (this.TypKarty == "sluzba" ? 6 : ((this.TypKarty == "vyrobek") ? 3 : 1)), //1:zbozi 3:výroba 4:vlastni zdroje 6:služby
                default_prices = new ProductPrices()
                {
                    buy = null,
                    sell = null
                },
                name = this.Popis ?? "",
                lot_level = ((this.EvVyrCis == 0) ? 0 : 2), //0:nesleduje se 1:sarze 2:serial
                description = this.Zkrat ?? "",
                product_code = this.GetProductId(),
                weight_unit = "kg",
                weight_brutto = this.Hmotnost,
                weight_netto = this.Hmotnost,
                meta = new TableMetadata()
                {
                    note = this.Zkrat ?? ""
                }
            };

            return p;
        }
    }
}
