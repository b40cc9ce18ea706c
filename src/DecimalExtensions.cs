/*
 * Decimal helpers for null handling, rounding, truncation, splitting fractional hours and the
 * integer text produced by ValorSiltra.
 */
using System;
using System.Collections.Generic;

namespace Ralrolio.Core.Infraestructure.Utils
{
    public static class DecimalExtensions
    {
        public static decimal Safe(this decimal? valor)
        {
            return valor == null ? decimal.Zero : valor.Value;
        }

        public static decimal? SafeEmpty(this decimal valor)
        {
            // Maps zero to null, the reverse of Safe.
            return valor == decimal.Zero ? null : (decimal?)valor;
        }

        public static decimal? SafeEmpty(this decimal? valor)
        {
            return valor == null || valor.Value == decimal.Zero ? null : valor;
        }

        public static decimal? ValueOrNull(this decimal? valor)
        {
            return valor == null ? null : (decimal?)valor.Value;
        }

        public static decimal ValueOrZero(this decimal? valor)
        {
            return valor == null ? decimal.Zero : valor.Value;
        }

        public static decimal Redondear(this decimal valor)
        {
            return valor.Redondear(2);
        }

        public static decimal Redondear(this decimal valor, int decimals)
        {
            // Midpoints round away from zero: 2.345 gives 2.35 and -2.345 gives -2.35, not the
            // even digit.
            return Math.Round(valor, decimals, MidpointRounding.AwayFromZero);
        }

        public static decimal TruncateDecimal(this decimal valor, int decimals)
        {
            // Scales, cuts the fraction toward zero and scales back: 2.349 with 2 decimals goes
            // 234.9 → 234 → 2.34, and -2.349 gives -2.34.
            decimal myMultiplier = (decimal)Math.Pow(10, decimals);
            return Math.Truncate(myMultiplier * valor) / myMultiplier;
        }

        public static decimal TruncateDecimal(this decimal valor)
        {
            return valor.TruncateDecimal(2);
        }

        public static decimal RedondearCeiling(this decimal valor)
        {
            return Math.Ceiling(valor);
        }

        public static decimal Truncate(this decimal valor)
        {
            return Math.Truncate(valor);
        }

        /// <summary>
        /// Fraction times 100 with no rounding: 12.345 gives 34.5 and -1.25 gives -25.
        /// </summary>
        public static decimal PartDecimal(this decimal valor)
        {
            var trunc = valor.Truncate();
            var result = valor - trunc;
            return result * 100;
        }

        public static string ValorSiltra(this decimal? value)
        {
            // Null counts as zero. The value is rounded to cents and written in hundredths:
            // 123.456 → 123.46 → "12346". decimal.ToInt32 throws OverflowException outside the int
            // range.
            return Convert.ToString(decimal.ToInt32((value.HasValue ? value.Value : decimal.Zero).Redondear() * 100));
        }

        public static string ValorSiltra(this decimal value, int decimals = 2)
        {
            if (decimals == 3)
            {
                return Convert.ToString(decimal.ToInt32(value.Redondear(3) * 1000));
            }

            return Convert.ToString(decimal.ToInt32(value.Redondear() * 100));
        }

        public static decimal GetMinutes(this decimal value)
        {
            // Only the minute component of fractional hours: 1.5 gives 30, 2.75 gives 45; whole
            // hours are dropped.
            TimeSpan t = TimeSpan.FromHours(Convert.ToDouble(value));
            return t.Minutes;
        }

        public static decimal GetHours(this decimal value)
        {
            return value.Truncate();
        }

        public static bool IsBetween(this decimal item, decimal start, decimal end)
        {
            // Inclusive at both ends; when start exceeds end, no value is between.
            return Comparer<decimal>.Default.Compare(item, start) >= 0
                && Comparer<decimal>.Default.Compare(item, end) <= 0;
        }
    }
}
