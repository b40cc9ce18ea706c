/*
 * Tests the list helpers: batching, MaxBy and DistinctBy, copying of ICloneable items, order
 * statistics and medians with an optional Random, swapping, and CustomSort, which puts numeric
 * codes first in numeric order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Ralrolio.Core.Infraestructure.Utils.Tests
{
    public class ListExtensionsTests
    {
        /// <summary>
        /// Implements ICloneable so the list Clone helper can copy each item; a copy is a new
        /// object with the same values.
        /// </summary>
        private class Nota : ICloneable
        {
            public string Alumno { get; set; }

            public decimal Valor { get; set; }

            public object Clone()
            {
                return new Nota { Alumno = Alumno, Valor = Valor };
            }
        }

        private static List<Nota> Notas()
        {
            // Ana appears twice, and Luis and Ana tie on 9; the MaxBy and DistinctBy checks depend
            // on both.
            return new List<Nota>
            {
                new Nota { Alumno = "Ana", Valor = 7m },
                new Nota { Alumno = "Luis", Valor = 9m },
                new Nota { Alumno = "Ana", Valor = 9m },
                new Nota { Alumno = "Eva", Valor = 5m }
            };
        }

        [Fact]
        public void TroceaBuscaElMayorQuitaRepetidosYClona()
        {
            var notas = Notas();

            // The default batch size is 100, so 250 items give 100, 100 and 50. An empty list
            // gives no batches, and size 0 returns the same list instance as the only batch.
            Assert.Equal(new[] { 100, 100, 50 }, Enumerable.Range(0, 250).ToList().SplitList().Select(x => x.Count));
            Assert.Empty(new List<int>().SplitList(10));
            var entera = new List<int> { 1, 2 };
            Assert.Same(entera, entera.SplitList(0).Single());

            // On the tie at 9 Luis wins as the first in list order, and a reversed comparer makes
            // the lowest mark, Eva's, the maximum. An empty list gives null.
            Assert.Equal("Luis", ListExtensions.MaxBy(notas, x => x.Valor).Alumno);
            Assert.Equal("Eva", ListExtensions.MaxBy(notas, x => x.Valor, Comparer<decimal>.Create((a, b) => b.CompareTo(a))).Alumno);
            Assert.Null(ListExtensions.MaxBy(new List<Nota>(), x => x.Valor));
            // Keeps the first item per key, so Ana keeps 7, not her later 9.
            Assert.Equal(new[] { 7m, 9m, 5m }, ListExtensions.DistinctBy(notas, x => x.Alumno).Select(x => x.Valor));

            var copias = notas.Clone().ToList();
            Assert.NotSame(notas[0], copias[0]);
            Assert.Equal(notas.Select(x => x.Alumno), copias.Select(x => x.Alumno));

            // A null item becomes an empty line, so 1, null, 3 gives three lines with a blank
            // middle one.
            Assert.Equal("1" + Environment.NewLine + Environment.NewLine + "3", new List<int?> { 1, null, 3 }.ToMultilineString());
        }

        [Fact]
        public void MaxByRechazaArgumentosNulos()
        {
            // A null source, selector or comparer each throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => ListExtensions.MaxBy((List<Nota>)null, x => x.Valor));
            Assert.Throws<ArgumentNullException>(() => ListExtensions.MaxBy(Notas(), (Func<Nota, decimal>)null));
            Assert.Throws<ArgumentNullException>(() => ListExtensions.MaxBy(Notas(), x => x.Valor, null));
        }

        [Fact]
        public void CalculaEstadisticosDeOrdenYMediana()
        {
            // The index is zero-based into the sorted order 1, 2, 3, 3, 4, 5: index 0 gives 1, 5
            // gives 5 and 3 gives 3. A seeded Random can be passed in.
            var valores = new List<int> { 5, 1, 4, 2, 3, 3 };
            Assert.Equal(1, valores.NthOrderStatistic(0));
            Assert.Equal(5, valores.NthOrderStatistic(5, new Random(7)));
            Assert.Equal(3, valores.NthOrderStatistic(3));
            // For an even count the median is the lower middle value, so sorted 1, 2, 3, 4 gives
            // 2, not 2.5. Strings work through their ordering.
            Assert.Equal(2, new List<int> { 4, 1, 3, 2 }.Median());
            Assert.Equal("m", new List<string> { "z", "a", "m" }.Median());

            var notas = Notas();
            // With a selector the median is taken over the selected values 5, 7, 9, 9, giving 7,
            // and the source list keeps its order.
            Assert.Equal(7m, notas.Median(x => x.Valor));
            Assert.Equal("Ana", notas[0].Alumno);

            var lista = new List<int> { 1, 2, 3 };
            lista.Swap(0, 2);
            Assert.Equal(new[] { 3, 2, 1 }, lista);
        }

        [Fact]
        public void OrdenaPrimeroLosCodigosNumericos()
        {
            // Numeric codes sort by value before text (2 before 10), then text ignoring case.
            // Leading zeros do not count, so '07' equals '7'.
            var codigos = new List<string> { "b", "10", "A", "2", "1" };
            codigos.Sort(new CustomSort());
            Assert.Equal(new[] { "1", "2", "10", "A", "b" }, codigos);
            Assert.Equal(0, new CustomSort().Compare("A", "a"));
            Assert.Equal(0, new CustomSort().Compare("07", "7"));
        }
    }
}
