/*
 * Pairs a document-type code with its numbering string, and MoneyS3params looks these pairs up by
 * type.
 */
using System.Runtime.Serialization;

namespace TorroDex.Objects.MoneyS3
{
    public class MoneyS3numbering
    {
        /// <summary>
        /// GetDokNumbering lowercases both sides before comparing, so the mixed casing of these
        /// codes does not affect lookups.
        /// </summary>
        public const string DOC_TYPE_PRIJEMKA = "PRJ";
        public const string DOC_TYPE_VYDAJKA = "VYD";
        public const string DOC_TYPE_DL_PRIJATY = "DLPrij";
        public const string DOC_TYPE_DL_VYSTAVENY = "DLVYD";

        [DataMember]
        public string doc_type { get; set; }

        [DataMember]
        public string doc_numbering { get; set; }


        public MoneyS3numbering()
        {

        }
        public MoneyS3numbering(string docType, string docNumbering)
        {
            this.doc_numbering = docNumbering;
            this.doc_type = docType;
        }
    }
}
