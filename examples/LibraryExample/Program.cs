using System;
using System.Collections.Generic;
using TorroDex;
using TorroDex.Objects;

// A batch scanned in a warehouse becomes a warehouse document: lines with the same lot,
// product and price are merged, and the document's total is worked out from them.
class Program
{
    static void Main()
    {
        var batch = new Batch
        {
            batch_settings = new BatchSettings { id_warehouse = 1, direction = Constants.DIRECTION_IN },
            batch_items = new List<BatchItem>
            {
                new BatchItem { product_code = "P001", lot = "20270630", amount_base_unit = 100, unit_price = new BasePriceObject(0.12m) },
                new BatchItem { product_code = "P001", lot = "20270630", amount_base_unit = 20, unit_price = new BasePriceObject(0.12m) },
                new BatchItem { product_code = "P002", amount_base_unit = 250, unit_price = new BasePriceObject(0.05m) },
            }
        };
        batch.PutMissingDirectionSigns();

        WhDocument doc = batch.ToDocument();
        doc.PutMissingDirectionSigns();
        doc.UpdatePriceOverview(new Auth { currency = "EUR" });

        foreach (WhDocItem item in doc.wh_doc_items)
            Console.WriteLine("{0} lot {1} ({2}): {3} x {4}", item.product_code, item.lot, Batch.RecognizeLotDate(item.lot ?? ""), item.amount_base_unit, item.GetUnitBasePrice());
        Console.WriteLine("Total: {0} {1}", doc.price_overview.total, Currency.GetCurrencySymbol(doc.price_overview.currency));
    }
}
