/*
 * Defines the BaseDoklad document, its BasePolozka lines, and their VyrobniCislo, Dodavka and
 * SkladType parts used by the MoneyData document classes. XmlSerializer writes every public field,
 * so fields without DataMember, such as Fiskal, UcetMD and UcetD, still appear in the XML. Datum,
 * DatSkPoh and DatExp are plain strings, so no date format is enforced here.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace TorroDex.Objects.MoneyS3
{
    /// <summary>
    /// Adds no members to List&lt;BaseDoklad&gt;; the document classes serialize it as a wrapped
    /// array.
    /// </summary>
    public class BaseDokladList : List<BaseDoklad>
    {
    }
    public class BaseDoklad
    {
        [DataMember]
        public string CisloDokladu;

        [DataMember]
        public byte KPFromOdb;

        [DataMember]
        public string Datum;

        [DataMember]
        public decimal Celkem;

        [DataMember]
        public string DRada;

        [DataMember]
        public string Nadpis;

        [DataMember]
        public string PopisX;
        public byte Fiskal;
        public decimal FisDoklad;

        [DataMember]
        public string DatSkPoh;

        [DataMember]
        public decimal DopravTuz;

        [DataMember]
        public decimal DopravZahr;
        public decimal Sleva;

        /// <summary>
        /// XmlElement writes each line as a repeated Polozka element directly under the document,
        /// with no wrapper.
        /// </summary>
        [XmlElement("Polozka")]
        [DataMember]
        public List<BasePolozka> Polozka = new List<BasePolozka>();
    }

    public class BasePolozka
    {
        [DataMember]
        public string Nazev;

        [DataMember]
        public decimal PocetMJ;

        [DataMember]
        public decimal Valuty;

        [DataMember]
        public string DPH;

        [DataMember]
        public decimal CenaTyp;

        [DataMember]
        public decimal Sleva;

        [DataMember]
        public string Cinnost;

        [DataMember]
        public byte Vratka;
        public string UcetMD;
        public string UcetD;

        [DataMember]
        public decimal Hmotnost;

        [DataMember]
        public byte CenaPoSleve;

        /// <summary>
        /// Stays null unless assigned. XmlSerializer omits null lists, so the SeznamVC wrapper of
        /// VyrobniCislo items appears only once a list is set, and the same holds for
        /// SeznamDodavek.
        /// </summary>
        [XmlArrayItem("VyrobniCislo")]
        [DataMember]
        public List<VyrobniCislo> SeznamVC;

        [XmlArrayItem("Dodavka")]
        [DataMember]
        public List<Dodavka> SeznamDodavek;

        /// <summary>
        /// Sklad and KmKarta are written as nested elements, and XmlSerializer omits them when
        /// null.
        /// </summary>
        [DataMember]
        public SkladType Sklad;

        [DataMember]
        public KmKarta KmKarta;
    }

    public class VyrobniCislo
    {
        [DataMember]
        public string VyrobniCis;

        [DataMember]
        public string DatumVyrob;

        [DataMember]
        public string CarovyKod;
    }

    public class Dodavka
    {
        [DataMember]
        public string Oznaceni; //lot1-2

        [DataMember]
        public string DatExp;

        [DataMember]
        public decimal PocetMJ;

        [DataMember]
        public decimal Cena;
    }

    public class SkladType
    {
        [DataMember]
        public string KodSkladu;

        [DataMember]
        public string GUID;
    }

    public class Valuty
    {
        [DataMember]
        public decimal Zaklad_MJ;

        [DataMember]
        public decimal DPH_MJ;

        [DataMember]
        public decimal Zaklad;

        [DataMember]
        public decimal DPH;
    }
}
