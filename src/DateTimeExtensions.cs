/*
 * Extension and static helpers for DateTime values. They snap dates to day, month, quarter and
 * year boundaries, check ranges where a missing bound is left open, and count days, months and
 * weekdays between dates. They also write dates in fixed text patterns. Upper bounds are built
 * with EndOfDay at 23:59:59, and the range helpers rely on that to include the last day. Boundary
 * values come from the DateTime constructor, so they carry DateTimeKind.Unspecified whatever the
 * input's kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralrolio.Core.Infraestructure.Utils
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Convierte un valor nullable datetime en un string en formato corto, si es null lo devuelve vacio.
        /// </summary>
        /// <param name="valor"></param>
        /// <returns></returns>
        public static string SafeString(this DateTime? valor)
        {
            // Null gives an empty string; otherwise the value is written in the current culture's
            // short date pattern.
            if (!valor.HasValue)
            {
                return string.Empty;
            }
            return valor.Value.ToShortDateString();
        }

        public static DateTime? ValueOrNull(this DateTime? valor)
        {
            if (!valor.HasValue)
            {
                return null;
            }
            return valor.Value;
        }
        
        /// <summary>
        /// Puts the day number into the given year and month, capped at that month's length: day 31
        /// moved into a 30-day month gives day 30. The time of day is dropped, and an invalid year
        /// or month makes DaysInMonth throw ArgumentOutOfRangeException.
        /// </summary>
        public static DateTime ObtenerReferencia(this DateTime fecha, int anyo, int mes)
        {
            int diasMes = DateTime.DaysInMonth(anyo, mes);
            if (fecha.Day <= diasMes) return new DateTime(anyo, mes, fecha.Day);
            return new DateTime(anyo, mes, diasMes);
        }

        public static DateTime StartOfDay(this DateTime fecha)
        {
            return new DateTime(fecha.Year, fecha.Month, fecha.Day, 0, 0, 0);
        }

        public static DateTime StartOfMonth(this DateTime fecha)
        {
            return new DateTime(fecha.Year, fecha.Month, 1, 0, 0, 0);
        }

        public static DateTime EndOfMonth(this DateTime fecha)
        {
            var firstDay = new DateTime(fecha.Year, fecha.Month, 1, 0, 0, 0);
            // Going to the first of the next month and back one day lands on the last day whatever
            // the month's length; EndOfDay then moves it to 23:59:59.
            return firstDay.AddMonths(1).AddDays(-1).EndOfDay() ;
        }

        public static DateTime StartOfYear(this int year)
        {
            return new DateTime(year, 1, 1, 0, 0, 0).StartOfDay();
        }

        public static DateTime StartOfYear(this DateTime fecha)
        {
            return new DateTime(fecha.Year, 1, 1, 0, 0, 0).StartOfDay();
        }

        public static DateTime EndOfYear(this int year)
        {
            return new DateTime(year, 12, 31, 0, 0, 0).EndOfDay();
        }

        public static DateTime EndOfYear(this DateTime fecha)
        {
            return new DateTime(fecha.Year, 12, 31, 0, 0, 0).EndOfDay();
        }
        
        public static DateTime FirstDayOfMonth(this DateTime fecha)
        {
            return new DateTime(fecha.Year, fecha.Month, 1, 0, 0, 0).StartOfDay();                 
        }

        public static DateTime EndOfDay(this DateTime fecha)
        {
            // Midnight of the next day minus one second gives 23:59:59 with no fractional seconds,
            // so a later moment within that final second falls past this bound.
            return fecha.StartOfDay().AddDays(1).AddSeconds(-1);
        }

        public static bool Between(this DateTime fecha, DateTime desde, DateTime hasta)
        {
            if (fecha >= desde && fecha <= hasta) { return true; }
            return false;
        }

        public static bool Between(this DateTime fecha, DateTime? inicio, DateTime? fin)
        {
            // A missing bound is replaced by DateTime.MinValue or MaxValue so it excludes nothing;
            // with both missing, every date is in range.
            if (inicio != null && fin != null)
            {
                return fecha.Between(inicio.Value, fin.Value);
            }

            if (inicio != null && fin == null)
            {
                return fecha.Between(inicio.Value, DateTime.MaxValue);
            }

            if (inicio == null && fin != null) { return fecha.Between(DateTime.MinValue, fin.Value); }

            return true;
        }
        
        public static bool BetweenMesCompleto(this DateTime fecha, DateTime? inicio, DateTime? fin)
        {
            // Widens the bounds to whole months before the inclusive check: inicio moves to the
            // first of its month and fin to the last second of its month's final day.
            if (inicio != null && fin != null)
            {
                return fecha.Between(inicio.Value.StartOfMonth(), fin.Value.EndOfMonth());
            }

            if (inicio != null && fin == null)
            {
                return fecha.Between(inicio.Value.StartOfMonth(), DateTime.MaxValue);
            }

            if (inicio == null && fin != null) { return fecha.Between(DateTime.MinValue, fin.Value.EndOfMonth()); }

            return true;
        }
        
        public static decimal TotalDays(this DateTime desde, DateTime hasta)
        {
            var duration = hasta - desde;            
            // The tick counts are divided as long integers before the cast, so the fraction is
            // lost: a 36-hour span yields 1. When hasta precedes desde the result is 0.
            var daysDuration = (decimal)(duration.Ticks / UnDia);

            return (daysDuration < 0) ? 0 : daysDuration;
        }
        
        public static decimal DaysInMonth(this DateTime date)
        {
            return Convert.ToDecimal(DateTime.DaysInMonth(date.Year, date.Month));
        }

        public static int TotalMonths(this DateTime desde, DateTime hasta)
        {
            // Counts the calendar months touched, both ends included. From the 15th of January to
            // the 10th of March, from starts at January 1 and to at March 31 23:59:59. The counter
            // starts at 1 and reaches 3 because February 1 and March 1 both fall before to. If
            // desde is in a later month than hasta, it starts at 0 and the single pass of the do
            // loop adds nothing.
            var from = desde.StartOfMonth();
            var to = hasta.EndOfMonth();
            var day = (from <= to) ? 1 : 0;
            do
            {
                from = from.AddMonths(1);
                if (from < to) { day++; }
            } while (from < to);

            return day;
        }

        public static IEnumerable<DateTime> EachDay(DateTime from, DateTime to)
        {
            // Lazily yields each midnight from from's date to to's date inclusive, ignoring times;
            // nothing is yielded when from's date is later.
            for (var day = from.Date; day.Date <= to.Date; day = day.AddDays(1))
            {
                yield return day;
            }
        }
        public static long UnDia
        {
            get
            {
                // Ticks from a day's start to one second before the next day: 86,399 seconds, or
                // 863,990,000,000 ticks.
                DateTime date = new DateTime(1984, 02, 04);
                return (date.AddDays(1).AddSeconds(-1) - date).Ticks;
            }
        }

        public static int NumDias(DateTime desde, DateTime hasta, DayOfWeek dia)
        {
            // The loop walks forward day by day from desde's midnight and counts each date with a
            // matching weekday. Hasta's own date is counted because its midnight is not after
            // hasta.
            if (desde > hasta) { return 0; }
            int numDias = 0;
            DateTime fecha = new DateTime(desde.Year, desde.Month, desde.Day, 0, 0, 0);
            do
            {
                if (fecha.DayOfWeek == dia) { numDias++; }
                fecha = fecha.AddDays(1);
            }
            while (fecha <= hasta);
            return numDias;
        }

        #region "Formatos"

        public static string ValorSiltra(this DateTime fecha)
        {
            return fecha.ToString("yyyyMMdd");

        }

        /// <summary>
        /// Devuelve la fecha en formato yyyyMMdd o rellena de 0s ("00000000") si es null
        /// </summary>
        /// <returns>String con el formato yyyyMMdd</returns>
        public static string ValorSiltra(this DateTime? fecha)
        {
            string val = string.Empty.PadLeft(8, '0');
            if (fecha.HasValue) val = fecha.Value.ValorSiltra();
            return val;
        }

        /// <summary>
        /// Devuelve la fecha en formato ddMMyyyy o rellena de 0s ("00000000") si es null
        /// </summary>
        /// <returns>String con el formato ddMMyyyy</returns>
        public static string ValorAEAT(this DateTime? fecha)
        {
            string val = string.Empty.PadLeft(8, '0');
            if (fecha.HasValue) val = fecha.Value.ValorAEAT();
            return val;
        }

        public static DateTime ValueOrMin(this DateTime? fecha)
        {
            // Null becomes DateTime.MinValue here and DateTime.MaxValue in ValueOrMax, the same
            // open bounds that Between uses.
            if(fecha.HasValue)
            {
                return fecha.Value;
            }

            return DateTime.MinValue;
        }

        public static DateTime ValueOrMax(this DateTime? fecha)
        {
            if (fecha.HasValue)
            {
                return fecha.Value;
            }

            return DateTime.MaxValue;
        }

        public static string ValorAEAT(this DateTime fecha)
        {
            return fecha.ToString("ddMMyyyy");

        }

        /// <summary>
        /// Devuelve el mes con formato MMMM yyyy
        /// </summary>
        /// <returns>String con el formato Mes Año</returns>
        public static string MonthYear(this DateTime date)
        {
            // Month names come from the current culture, so the text changes with the thread's
            // culture.
            return date.ToString("MMMM yyyy");
        }

        /// <summary>
        /// Devuelve el nombre del mes
        /// </summary>
        /// <returns>String con el nombre del mes</returns>
        public static string MonthName(this DateTime date)
        {
            return date.ToString("MMMM");
        }

        public static string ValorHoraSiltra(this DateTime fecha)
        {
            return fecha.ToString("HHmm");
        }

        #endregion

        public static int GetNumDaysPeriodInPeriod (DateTime fechaIni, DateTime fechaFin, DateTime periodoIni, DateTime periodoFin)
        {
            int numDays = 0;
            // Walks each midnight from periodoIni's date through periodoFin's date and counts
            // those inside fechaIni–fechaFin. A period of days 1–10 and a range of days 5–20 in
            // the same month give 6. Because each day is tested at midnight, a fechaIni later than
            // 00:00 leaves out its own day.
            for (DateTime date = periodoIni.StartOfDay(); date < periodoFin.EndOfDay(); date = date.AddDays(1))
            {
                if (date.Between(fechaIni, fechaFin))
                    numDays++;
            }

            return numDays;
        }

        public static bool IsLastMonthQuarter(this DateTime date)
        {
            var trimestre = new[] { 3, 6, 9, 12 };
            // True for months 3, 6, 9 and 12, the closing month of each calendar quarter.
            return trimestre.Contains(date.Month);
        }

        public static DateTime GetFirstDateQuarter(this DateTime date) 
        {
            DateTime firstDate = date;
            // The month is always 1–12, so a case always matches and the value is the quarter's
            // first day at midnight.
            switch (date.Month)
            {
                case 1:
                case 2:
                case 3:
                    firstDate = new DateTime(date.Year, 1, 1);
                    break;
                case 4:
                case 5:
                case 6:
                    firstDate = new DateTime(date.Year, 4, 1);
                    break;
                case 7:
                case 8:
                case 9:
                    firstDate = new DateTime(date.Year, 7, 1);
                    break;
                case 10:
                case 11:
                case 12:
                    firstDate = new DateTime(date.Year, 10, 1);
                    break;    
            }            

            return firstDate;
        }

        public static DateTime GetLastDateQuarter(this DateTime date)
        {
            DateTime lastDate = date;
            // The quarter's last day comes back at midnight, not at EndOfDay, so a Between check
            // against it leaves out later times on that day.
            switch (date.Month)
            {
                case 1:
                case 2:
                case 3:
                    lastDate = new DateTime(date.Year, 3, 31);
                    break;
                case 4:
                case 5:
                case 6:
                    lastDate = new DateTime(date.Year, 6, 30);
                    break;
                case 7:
                case 8:
                case 9:
                    lastDate = new DateTime(date.Year, 9, 30);
                    break;
                case 10:
                case 11:
                case 12:
                    lastDate = new DateTime(date.Year, 12, 31);
                    break;
            }

            return lastDate;
        }
    }
}
