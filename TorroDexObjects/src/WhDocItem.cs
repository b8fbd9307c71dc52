/*
 * Represents one warehouse document line whose stored amount is signed by direction_sign, a value
 * kept outside the data contract. Callers set direction_sign after deserialization, for example
 * through WhDocument.PutMissingDirectionSigns, before using Merge or the signed amount methods.
 * Item numbers use -1 as the not-set marker; deserialization assigns it and IsValidItemNumber
 * tests for it.
 */
using System;
using System.Runtime.Serialization;
using TorroDex.Interfaces;

namespace TorroDex.Objects
{
    [DataContract(Name = "wh_doc_item", Namespace = "")]
    public class WhDocItem : ICloneable, IUnitPrice
    {
        public const int ITEM_NUMBER_NOT_SET = -1;

        [DataMember]
        public int item_number { get; set; }

        [DataMember]
        public int lot_level { get; set; }

        [DataMember]
        public string lot { get; set; }

        [DataMember]
        public string product_code { get; set; }

        [DataMember]
        public long doc_number { get; set; }

        [DataMember]
        public string date_exp { get; set; }

        [DataMember]
        public string name { get; set; }

        [DataMember]
        public string timestamp_from_client { get; set; }

        [DataMember]
        public decimal amount_base_unit { get; set; }

        [DataMember]
        public int user_visible_item_number { get; set; }

        /// <summary>
        /// direction_sign lacks DataMember, so after deserialization it is 0 and GetAmountBaseUnits
        /// returns 0 until the sign is set.
        /// </summary>
        public int cid;

        public int direction_sign { get; set; }

        [DataMember]
        public string direction { get; set; }

        [DataMember]
        public string doc_created_date { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string base_unit { get; set; }

        [DataMember]
        public BasePriceObject unit_price { get; set; }

        [DataMember]
        public int id_warehouse { get; set; }

        [DataMember(Order = 99)]
        public Objects.TableMetadataCanModify meta { get; set; } = new TableMetadataCanModify();

        /// <summary>
        /// MemberwiseClone copies every field shallowly, then unit_price is replaced by its own
        /// Clone, so price edits on the copy do not reach the original. meta stays shared by both
        /// objects.
        /// </summary>
        public object Clone()
        {
            var clonedObject = (WhDocItem)this.MemberwiseClone();
            if (this.unit_price != null)
            {
                clonedObject.unit_price = (BasePriceObject)this.unit_price.Clone();
            }
            return clonedObject;
        }

        public decimal GetUnitBasePrice()
        {
            if (this.unit_price != null)
            {
                return this.unit_price.base_price;
            }

            return 0.0m;
        }

        public bool IsValidItemNumber()
        {
            if (this.item_number == ITEM_NUMBER_NOT_SET)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ignores direction_sign: base_price 2.50 and amount_base_unit 4 give 10.00, and a null
        /// unit_price gives 0.
        /// </summary>
        public decimal GetSubtotalPrice()
        {
            if (this.unit_price != null)
            {
                return this.unit_price.base_price * this.amount_base_unit;
            }
            return 0.0m;
        }

        [OnDeserializing]
        private void OnDeserializing(StreamingContext c)
        {
            this.meta = new TableMetadataCanModify();
            this.item_number = ITEM_NUMBER_NOT_SET;
        }

        /// <summary>
        /// Keeps any existing non-empty name and timestamp, then adds the batch amount scaled by
        /// the product of both signs. With this sign -1 and item sign 1, an item amount of 3 lowers
        /// amount_base_unit by 3, while equal signs add it.
        /// </summary>
        internal void Merge(BatchItem item)
        {
            if (this.name == null || this.name.Length == 0)
            {
                this.name = item.name;
            }
            if (this.timestamp_from_client == null || this.timestamp_from_client.Length == 0)
            {
                this.timestamp_from_client = item.timestamp_client;
            }

            this.amount_base_unit += this.direction_sign * item.direction_sign * item.amount_base_unit;
        }

        public void ResetItemNumber()
        {
            this.item_number = ITEM_NUMBER_NOT_SET;
        }

        /// <summary>
        /// A non-numeric or out-of-range id makes int.Parse throw, and the exception is caught,
        /// leaving item_number unchanged.
        /// </summary>
        public void PutMissingId(string id)
        {
            try
            {
                this.item_number = int.Parse(id);
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// Tests the signed amount, so an amount of 5 with direction_sign -1 counts as negative. A
        /// zero sign makes both checks false.
        /// </summary>
        public bool IsNegativeAmount()
        {
            return this.amount_base_unit * this.direction_sign < 0;
        }

        public bool IsPositiveAmount()
        {
            return this.amount_base_unit * this.direction_sign > 0;
        }

        public decimal GetAmountBaseUnits()
        {
            return this.amount_base_unit * this.direction_sign;
        }
    }
}
