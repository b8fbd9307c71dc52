/*
 * Extends WhDocHeader with the item list and keeps header and items consistent. It copies the
 * document number onto every item, gives all items the sign of the document direction, and
 * recomputes the price total from the item subtotals.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TorroDex.Objects
{
    [DataContract(Name = "wh_document", Namespace = "")]
    public class WhDocument : WhDocHeader
    {
        [DataMember]
        public List<WhDocItem> wh_doc_items { get; set; } = new List<WhDocItem>();

        /// <summary>
        /// Parsing happens before the loop, so an id that is not a valid int leaves the document
        /// and all its items untouched.
        /// </summary>
        public void PutMissingId(string id)
        {
            try
            {
                this.doc_number = int.Parse(id);
                foreach (var item in this.wh_doc_items)
                {
                    item.doc_number = this.doc_number;
                }
            }
            catch (Exception)
            {
            }
        }

        public void PutMissingDirectionSigns()
        {
            // Any direction other than DIRECTION_OUT, including stocktaking or null, gives the
            // items the IN sign.
            if (this.direction == Constants.DIRECTION_OUT)
            {
                foreach (var item in this.wh_doc_items)
                {
                    item.direction_sign = Constants.SIGN_DIRECTION_OUT;
                }
                return;
            }
            
            foreach (var item in this.wh_doc_items)
            {
                item.direction_sign = Constants.SIGN_DIRECTION_IN;
            }
        }

        /// <summary>
        /// Recomputes the total from scratch on each call, and reads auth only when currency is
        /// null or empty. For example, subtotals of 10 and 5 give 15 for in, -15 for out and 0 for
        /// stocktaking.
        /// </summary>
        public void UpdatePriceOverview(Auth auth)
        {
            if(this.price_overview == null)
            {
                this.price_overview = new PriceOverview();
            }
            if(this.price_overview.currency == null || this.price_overview.currency == string.Empty)
            {
                this.price_overview.currency = auth.currency;
            }
            decimal directionSign = 1.0m;
            if (this.direction == Constants.DIRECTION_OUT)
            {
                directionSign = -1.0m;
            }
            else if(this.direction == Constants.DIRECTION_STOCKTACKING)
            {
                directionSign = 0.0m;
            }
            decimal newTotal = 0.0m;
            foreach (WhDocItem it in this.wh_doc_items)
            {
                newTotal += it.GetSubtotalPrice();
            }
            this.price_overview.total = newTotal * directionSign;
        }

        /// <summary>
        /// A null transfer_id_warehouse makes the lifted comparison false, so both transfer fields
        /// must be set.
        /// </summary>
        public bool IsTransferDoc()
        {
            return this.transfer_doc_number != null && this.transfer_id_warehouse > 0;
        }
    }
}
