/*
 * Defines four MoneyData document classes that differ only in the wrapper and item element names
 * XmlSerializer uses for their shared BaseDokladList. Each inherits the root attributes from
 * MoneyDataAttributes, and all four declare the same root and contract name, so the class chosen
 * decides which list element appears.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace TorroDex.Objects.MoneyS3
{
    [DataContract(Name = "MoneyData")]
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "MoneyData")]
    public class PrijemkaMoneyData : MoneyDataAttributes
    {
        /// <summary>
        /// XmlArray and XmlArrayItem write the list as one SeznamPrijemka element that contains a
        /// Prijemka element for each BaseDoklad.
        /// </summary>
        [DataMember]
        [XmlArray("SeznamPrijemka")]
        [XmlArrayItem("Prijemka")]
        public BaseDokladList DokladList = new BaseDokladList();
    }

    [DataContract(Name = "MoneyData")]
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "MoneyData")]
    public class VydajkaMoneyData : MoneyDataAttributes
    {
        [DataMember]
        [XmlArray("SeznamVydejka")]
        [XmlArrayItem("Vydejka")]
        public BaseDokladList DokladList = new BaseDokladList();
    }

    [DataContract(Name = "MoneyData")]
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "MoneyData")]
    public class DodaciListVydanyMoneyData : MoneyDataAttributes
    {
        [DataMember]
        [XmlArray("SeznamDLVyd")]
        [XmlArrayItem("DLVyd")]
        public BaseDokladList DokladList = new BaseDokladList();
    }

    [DataContract(Name = "MoneyData")]
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "MoneyData")]
    public class DodaciListPrijatyMoneyData : MoneyDataAttributes
    {
        [DataMember]
        [XmlArray("SeznamDLPrij")]
        [XmlArrayItem("DLPrij")]
        public BaseDokladList DokladList = new BaseDokladList();
    }
}
