/*
 * Models a MoneyData XML root holding InvDoklad entries, each with Polozka lines that reuse
 * SkladType and KmKarta.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorroDex.Objects.MoneyS3
{
    [XmlRoot(ElementName = "MoneyData")]
    public class InventurnyDokladMoneyData : MoneyDataAttributes
    {
        public List<InvDoklad> SeznamInvDokl = new List<InvDoklad>();
    }

    public class InvDoklad
    {
        public long CisloD;

        public long InvID;

        /// <summary>
        /// XmlElement drops the list wrapper, so each line is written as a repeated Polozka element
        /// directly inside InvDoklad.
        /// </summary>
        [XmlElement("Polozka")]
        public List<InventurnyDokladPolozka> Polozka = new List<InventurnyDokladPolozka>();
    }

    public class InventurnyDokladPolozka
    {
        public string Popis;

        public decimal MnInv;

        public string Zkrat;

        public string Slupina;

        public string MJ;

        public SkladType Sklad;

        public KmKarta KmKarta;
    }
}
