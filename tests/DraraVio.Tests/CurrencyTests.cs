/*
 * Checks symbol lookup: a login's CZK gives Kč, a null code gives an empty string and an unknown
 * code comes back unchanged.
 */
using TorroDex.Objects;
using Xunit;

namespace DraraVio.Tests
{
    public class CurrencyTests
    {
        [Fact]
        public void LoginSuccessShowsTheSymbolOfTheUsersCurrency()
        {
            var login = new LoginSuccess { currency = "CZK" };
            login.UpdateCurrencySymbol();
            Assert.Equal("Kč", login.currency_symbol);
        }

        [Fact]
        public void NullOrUnknownCodeDoesNotThrow()
        {
            Assert.Equal("", Currency.GetCurrencySymbol(null));
            Assert.Equal("XYZ", Currency.GetCurrencySymbol("XYZ"));
        }
    }
}
