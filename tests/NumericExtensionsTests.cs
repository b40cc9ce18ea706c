/*
 * Checks the decimal rounding, truncation and splitting helpers, the null helpers for decimal, int
 * and bool, and the overflow of ValorSiltra beyond the int range.
 */
using System;
using Xunit;

namespace Ralrolio.Core.Infraestructure.Utils.Tests
{
    public class NumericExtensionsTests
    {
        [Fact]
        public void RedondeaTruncaYDescomponeDecimales()
        {
            // Rounds halves away from zero, to two decimals by default: 2.345 gives 2.35 and
            // -2.345 gives -2.35.
            Assert.Equal(2.35m, 2.345m.Redondear());
            Assert.Equal(-2.35m, (-2.345m).Redondear());
            Assert.Equal(2.346m, 2.3455m.Redondear(3));
            // Truncation cuts toward zero without rounding, while RedondearCeiling goes up to the
            // next whole number.
            Assert.Equal(2.34m, 2.349m.TruncateDecimal());
            Assert.Equal(-2.3m, (-2.349m).TruncateDecimal(1));
            Assert.Equal(3m, 2.1m.RedondearCeiling());
            Assert.Equal(-2m, (-2.7m).Truncate());
            // PartDecimal gives the fraction times 100 with its sign (12.345 gives 34.5, -1.25
            // gives -25). GetMinutes turns 0.75 of an hour into 45.
            Assert.Equal(34.5m, 12.345m.PartDecimal());
            Assert.Equal(-25m, (-1.25m).PartDecimal());
            Assert.Equal(45m, 2.75m.GetMinutes());
            Assert.Equal(2m, 2.75m.GetHours());
            // Both bounds are included, and the bounds must be given in order; reversed bounds
            // match nothing.
            Assert.True(10m.IsBetween(1m, 10m));
            Assert.False(5m.IsBetween(10m, 1m));
        }

        [Fact]
        public void TrataLosNulosDeDecimalEnteroYBooleano()
        {
            Assert.Equal(0m, ((decimal?)null).Safe());
            Assert.Equal(0m, ((decimal?)null).ValueOrZero());
            Assert.Equal(3m, ((decimal?)3m).ValueOrZero());
            Assert.Null(((decimal?)null).ValueOrNull());
            // SafeEmpty turns zero and null into null and keeps any other value.
            Assert.Null(0m.SafeEmpty());
            Assert.Equal(3m, 3m.SafeEmpty());
            Assert.Null(((decimal?)0m).SafeEmpty());
            Assert.Null(((decimal?)null).SafeEmpty());
            Assert.Equal(0, ((int?)null).Safe());
            Assert.Equal("", ((int?)null).SafeString());
            Assert.Equal("7", ((int?)7).SafeString());
            Assert.Equal(7, ((int?)7).ValueOrNull());
            Assert.Null(((int?)null).ValueOrNull());
            Assert.False(((bool?)null).Safe());
            Assert.True(((bool?)true).Safe());
            Assert.Null(((bool?)null).ValueOrNull());
            Assert.False(((bool?)false).ValueOrNull());
        }

        [Fact]
        public void ValorSiltraFallaFueraDelRangoEntero()
        {
            // The value is scaled by 100 before the int conversion, so 30,000,000 becomes
            // 3,000,000,000, above Int32.MaxValue, and the call throws OverflowException.
            Assert.Throws<OverflowException>(() => ((decimal?)30000000m).ValorSiltra());
        }
    }
}
