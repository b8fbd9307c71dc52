/*
 * Holds per-document-type numbering settings and resolves one of them by type code.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;


namespace TorroDex.Objects.MoneyS3
{
    public class MoneyS3params
    {
        [DataMember]
        public List<MoneyS3numbering> doc_numbering { get; set; }

        /// <summary>
        /// Returns "" when the list or the prefix is null, or when nothing matches. Otherwise the
        /// first entry whose doc_type equals the prefix, ignoring case, wins: "prj" finds "PRJ",
        /// and later duplicates are ignored.
        /// </summary>
        public string GetDokNumbering(string dokPrefix)
        {
            if (this.doc_numbering == null)
            {
                return "";
            }

            if (dokPrefix == null)
            {
                return "";
            }

            dokPrefix = dokPrefix.ToLower();

            foreach (MoneyS3numbering doc in this.doc_numbering)
            {
                if (doc.doc_type != null && doc.doc_type.ToLower().Equals(dokPrefix))
                {
                    return doc.doc_numbering;
                }
            }

            return "";
        }
    }
}
