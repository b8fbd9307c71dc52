/*
 * Price contract that WhDocItem implements, with the subtotal equal to the unit base price times
 * the base-unit amount.
 */
namespace TorroDex.Interfaces
{
    public interface IUnitPrice
    {
        decimal GetUnitBasePrice();

        decimal GetSubtotalPrice();
    }
}
