/*
 * Checks the DateTime extensions under the es-ES culture. It covers day, month, year and quarter
 * boundaries, the nullable helpers, month names, membership in open or closed periods, and day and
 * month counts. The constructor runs before each test because xUnit builds a new instance per
 * test, so every test sees Spanish month names and dd/MM/yyyy formatting.
 */
using System;
using System.Globalization;
using System.Linq;
using Xunit;

namespace Ralrolio.Core.Infraestructure.Utils.Tests
{
    public class DateTimeExtensionsTests
    {
        public DateTimeExtensionsTests()
        {
            CultureInfo.CurrentCulture = new CultureInfo("es-ES");
        }

        [Fact]
        public void CalculaLimitesYRangosDelCalendario()
        {
            // A leap-year February date with a time part, so the end of month must land on the
            // 29th and the start of day must drop 14:25:30.
            var fecha = new DateTime(2024, 2, 10, 14, 25, 30);
            Assert.Equal(new DateTime(2024, 2, 10), fecha.StartOfDay());
            // End boundaries are the last whole second, 23:59:59, not the next midnight, so a
            // later fraction of that second compares as greater.
            Assert.Equal(new DateTime(2024, 2, 10, 23, 59, 59), fecha.EndOfDay());
            Assert.Equal(new DateTime(2024, 2, 1), fecha.StartOfMonth());
            Assert.Equal(new DateTime(2024, 2, 1), fecha.FirstDayOfMonth());
            Assert.Equal(new DateTime(2024, 2, 29, 23, 59, 59), fecha.EndOfMonth());
            Assert.Equal(new DateTime(2024, 1, 1), fecha.StartOfYear());
            // The int overloads treat the number as a year.
            Assert.Equal(new DateTime(2024, 1, 1), 2024.StartOfYear());
            Assert.Equal(new DateTime(2024, 12, 31, 23, 59, 59), fecha.EndOfYear());
            Assert.Equal(new DateTime(2024, 12, 31, 23, 59, 59), 2024.EndOfYear());
            // Keeps the day of the source date in the target year and month, clamped to that
            // month's length: 31 January moved to February 2024 gives the 29th, and the 15th stays
            // the 15th.
            Assert.Equal(new DateTime(2024, 2, 29), new DateTime(2024, 1, 31).ObtenerReferencia(2024, 2));
            Assert.Equal(new DateTime(2024, 4, 15), new DateTime(2024, 1, 15).ObtenerReferencia(2024, 4));
            Assert.False(fecha.IsLastMonthQuarter());
            // June closes a quarter; February does not.
            Assert.True(new DateTime(2024, 6, 1).IsLastMonthQuarter());
            // August falls in the July to September quarter, so the quarter runs from 1 July to 30
            // September.
            Assert.Equal(new DateTime(2024, 7, 1), new DateTime(2024, 8, 20).GetFirstDateQuarter());
            Assert.Equal(new DateTime(2024, 9, 30), new DateTime(2024, 8, 20).GetLastDateQuarter());
            Assert.Equal(new DateTime(2024, 12, 31), new DateTime(2024, 10, 3).GetLastDateQuarter());
            Assert.Equal("febrero 2024", fecha.MonthYear());
            Assert.Equal("febrero", fecha.MonthName());
            // SafeString formats as dd/MM/yyyy under es-ES and gives an empty string for null.
            Assert.Equal("25/11/2024", ((DateTime?)new DateTime(2024, 11, 25)).SafeString());
            Assert.Equal("", ((DateTime?)null).SafeString());
            // Null maps to the chosen extreme, and a present value passes through unchanged.
            Assert.Equal(DateTime.MinValue, ((DateTime?)null).ValueOrMin());
            Assert.Equal(DateTime.MaxValue, ((DateTime?)null).ValueOrMax());
            Assert.Equal(fecha, ((DateTime?)fecha).ValueOrMax());
            Assert.Null(((DateTime?)null).ValueOrNull());
            Assert.Equal(fecha, ((DateTime?)fecha).ValueOrNull());
        }

        /// <summary>
        /// Each row holds a date, an optional start, an optional end, the expected Between and the
        /// expected BetweenMesCompleto; a null bound leaves that side open. BetweenMesCompleto
        /// widens the bounds to whole months. For example, 15 March against 20 March–10 April fails
        /// Between but passes BetweenMesCompleto, because the start month is March.
        /// </summary>
        [Theory]
        [InlineData("2024-03-15", "2024-03-01", "2024-03-31", true, true)]
        [InlineData("2024-03-15", "2024-04-01", "2024-04-30", false, false)]
        [InlineData("2024-03-15", "2024-03-20", "2024-04-10", false, true)]
        [InlineData("2024-03-15", "2024-01-20", "2024-03-10", false, true)]
        [InlineData("2024-03-15", "2024-03-20", null, false, true)]
        [InlineData("2024-03-15", "2024-04-01", null, false, false)]
        [InlineData("2024-03-15", null, "2024-03-10", false, true)]
        [InlineData("2024-03-15", null, "2024-02-28", false, false)]
        [InlineData("2024-03-15", null, null, true, true)]
        public void ComparaFechaConUnPeriodoAbiertoOCerrado(string fecha, string inicio, string fin, bool entre, bool entreMesCompleto)
        {
            // Invariant parsing keeps the ISO strings independent of the es-ES culture set in the
            // constructor.
            var dia = DateTime.Parse(fecha, CultureInfo.InvariantCulture);
            DateTime? desde = inicio == null ? (DateTime?)null : DateTime.Parse(inicio, CultureInfo.InvariantCulture);
            DateTime? hasta = fin == null ? (DateTime?)null : DateTime.Parse(fin, CultureInfo.InvariantCulture);
            Assert.Equal(entre, dia.Between(desde, hasta));
            Assert.Equal(entreMesCompleto, dia.BetweenMesCompleto(desde, hasta));
        }

        [Fact]
        public void CuentaDiasYMesesDeUnPeriodo()
        {
            var enero = new DateTime(2024, 1, 1);
            // A range ending at EndOfMonth counts 31 for January and a one-day step counts 1. A
            // reversed range gives 0 rather than a negative number.
            Assert.Equal(31m, enero.TotalDays(enero.EndOfMonth()));
            Assert.Equal(1m, enero.TotalDays(enero.AddDays(1)));
            Assert.Equal(0m, enero.AddDays(5).TotalDays(enero));
            // Counts calendar months touched, both ends included: 15 January to 10 March is 3, two
            // dates in one month give 1, and 31 December 2023 to 1 December 2024 gives 13.
            Assert.Equal(3, new DateTime(2024, 1, 15).TotalMonths(new DateTime(2024, 3, 10)));
            Assert.Equal(1, new DateTime(2024, 1, 15).TotalMonths(new DateTime(2024, 1, 20)));
            Assert.Equal(13, new DateTime(2023, 12, 31).TotalMonths(new DateTime(2024, 12, 1)));
            Assert.Equal(29m, new DateTime(2024, 2, 10).DaysInMonth());
            // Yields each calendar day from the start's date to the end's date, ignoring times: 28
            // Feb 18:00 to 1 Mar 06:00 gives 28, 29, 1. A start after the end yields nothing.
            Assert.Equal(new[] { 28, 29, 1 }, DateTimeExtensions.EachDay(new DateTime(2024, 2, 28, 18, 0, 0), new DateTime(2024, 3, 1, 6, 0, 0)).Select(d => d.Day).ToArray());
            Assert.Empty(DateTimeExtensions.EachDay(enero.AddDays(1), enero));
            // January 2024 has five Mondays (1, 8, 15, 22, 29); a reversed range gives 0.
            Assert.Equal(5, DateTimeExtensions.NumDias(enero, new DateTime(2024, 1, 31), DayOfWeek.Monday));
            Assert.Equal(0, DateTimeExtensions.NumDias(new DateTime(2024, 1, 31), enero, DayOfWeek.Monday));
            // The overlap of 10–20 March with the whole of March is 11 days with both ends
            // included, and disjoint periods give 0.
            Assert.Equal(11, DateTimeExtensions.GetNumDaysPeriodInPeriod(new DateTime(2024, 3, 10), new DateTime(2024, 3, 20), new DateTime(2024, 3, 1), new DateTime(2024, 3, 31)));
            Assert.Equal(0, DateTimeExtensions.GetNumDaysPeriodInPeriod(new DateTime(2024, 4, 10), new DateTime(2024, 4, 20), new DateTime(2024, 3, 1), new DateTime(2024, 3, 31)));
        }
    }
}
