/*
 * Supplies the attributes written on each MoneyData root element. XmlAttribute places every field
 * on the root element rather than in child elements, and the derived document classes inherit
 * them. The date and time defaults are computed from local DateTime.Now when the object is
 * constructed.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TorroDex.Objects.MoneyS3
{
    [DataContract]
    public class MoneyDataAttributes
    {
        [DataMember]
        [XmlAttribute]
        public string ICAgendy = "";

        [DataMember]
        [XmlAttribute]
        public string KodAgendy = "";

        /// <summary>
        /// The two year bounds default to January 1 and December 31 of the year current at
        /// construction, as yyyy-MM-dd strings.
        /// </summary>
        [DataMember]
        [XmlAttribute]
        public string HospRokOd = DateTime.Now.ToString("yyyy") + "-01-01";

        [DataMember]
        [XmlAttribute]
        public string HospRokDo = DateTime.Now.ToString("yyyy") + "-12-31";

        [DataMember]
        [XmlAttribute]
        public string description = "všetky skladové doklady";

        [DataMember]
        [XmlAttribute]
        public string ExpZkratka = "_S";

        [DataMember]
        [XmlAttribute]
        public string ExpDate = DateTime.Now.ToString("yyyy-MM-dd");

        [DataMember]
        [XmlAttribute]
        public string ExpTime = DateTime.Now.ToString("HH:mm:ss");

        [DataMember]
        [XmlAttribute]
        public string VyberZaznamu = "0";

        [DataMember]
        [XmlAttribute]
        public string GUID = "{BF7443EC-4C97-4608-B012-8721F93A276A}";
    }
}
