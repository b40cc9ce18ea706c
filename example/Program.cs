/*
 * Runs a small console demo. It sets the Spanish culture and registers a local resource provider
 * under the name "Ejemplo" in the shared container, so the translation calls that follow can use
 * it. It then prints the translated labels of AscendienteDescendiente and two spreadsheet header
 * lookups. Last, it reads one fixed-width line, taken from the first argument or a built-in
 * default, into RegistroEjemplo and writes that record back out.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using FileHelpers;
using Microsoft.Practices.Unity;
using Ralrolio.Core.Infraestructure.CrossCutting.Unity;
using Ralrolio.Core.Infraestructure.Utils;
using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;

namespace Ralrolio.Core.Infraestructure.Utils.Ejemplo
{
    /// <summary>
    /// Proveedor de recursos del llamante: traduce las etiquetas que conoce y devuelve null en otro caso
    /// </summary>
    public class ProveedorRecursosEjemplo : IResourceProvider
    {
        /// <summary>
        /// Keys are the labels asked for. A label missing here makes TranslateLabel return null; in
        /// the tests such misses come back from the factory as the label wrapped in '+' signs.
        /// </summary>
        private static readonly Dictionary<string, string> Etiquetas = new Dictionary<string, string>
        {
            { "Ascendiente", "Ascendiente (padres, abuelos)" },
            { "Descendiente", "Descendiente (hijos, nietos)" }
        };

        public string Module => "Ejemplo";

        public string TranslateLabel(string label, string cultureCode = null)
        {
            // A null label makes Dictionary.TryGetValue throw ArgumentNullException, while an
            // unknown label yields null. The culture code is not used.
            return Etiquetas.TryGetValue(label, out var texto) ? texto : null;
        }

        public string TranslateDialogLabel(string label)
        {
            // Dialog labels share the same table and use the default culture argument.
            return TranslateLabel(label);
        }

        /// <summary>
        /// Culture changes have no effect on this provider.
        /// </summary>
        public void UpdateCulture(CultureInfo culture)
        {
        }
    }

    /// <summary>
    /// Registro de ancho fijo: fecha (8), importe en céntimos (6), hora (4) y parentesco (1)
    /// </summary>
    [FixedLengthRecord]
    public class RegistroEjemplo
    {
        /// <summary>
        /// The widths 8 + 6 + 4 + 1 make a 19-character line, and the default line in Main has
        /// exactly that length.
        /// </summary>
        [FieldFixedLength(8)]
        [FieldConverter(typeof(DateTimeFileConverter))]
        public DateTime? Fecha;

        /// <summary>
        /// The amount is right-aligned and padded with zeros, so 123.45 travels as 012345, as in
        /// the round-trip test of FileConverterTests.
        /// </summary>
        [FieldFixedLength(6)]
        [FieldAlign(AlignMode.Right, '0')]
        [FieldConverter(typeof(DecimalFileConverter))]
        public decimal? Importe;

        [FieldFixedLength(4)]
        [FieldConverter(typeof(HourFileConverter))]
        public string Hora;

        [FieldFixedLength(1)]
        [FieldConverter(typeof(EnumFileConverter<AscendienteDescendiente>))]
        public AscendienteDescendiente? Parentesco;
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            // Set before any output, so the interpolated amount prints with a comma (123,45)
            // whatever the machine culture is.
            CultureInfo.CurrentCulture = new CultureInfo("es-ES");
            // A named registration lets several providers coexist in the one container; the name
            // matches this provider's Module.
            ContainerBootstrapper.Container.RegisterType<IResourceProvider, ProveedorRecursosEjemplo>("Ejemplo");

            // Prints every enum value with the text the providers give it. The tests show that
            // values without a translation still appear, in the '+name+' form.
            foreach (var etiqueta in EnumExtensions.GetTranslatedValues<AscendienteDescendiente>())
            {
                Console.WriteLine($"{etiqueta.Key}: {etiqueta.Value}");
            }

            // Template headers match column names ignoring case (the tests map 'codigoEmpresa' to
            // 'CodigoEmpresa'). The DALF header 'DNI del trabajador' maps to 'NifTrabajador'.
            Console.WriteLine("Plantilla, trabajador 'nifTrabajador': " + EnumExtensions.GetDescriptionByEnumToString("nifTrabajador", TiposTraspasoExcelEnum.PlantillaRalrolio, TipoFicheroTraspasoEnum.Trabajador));
            Console.WriteLine("DALF, trabajador 'DNI del trabajador': " + EnumExtensions.GetDescriptionByEnumToString("DNI del trabajador", TiposTraspasoExcelEnum.DALF, TipoFicheroTraspasoEnum.Trabajador));

            // The default line splits as date 20240315, amount 012345 (123.45), time 0830 and a
            // one-character kinship code.
            var linea = args.Length > 0 ? args[0] : "2024031501234508301";
            var engine = new FileHelperEngine<RegistroEjemplo>();
            // ReadString returns one record per input line, and [0] takes the first, so the input
            // must hold at least one line.
            var registro = engine.ReadString(linea)[0];
            Console.WriteLine($"Leído: fecha {registro.Fecha:dd/MM/yyyy}, importe {registro.Importe}, hora {registro.Hora}, parentesco {registro.Parentesco}");
            // WriteString ends each record with a line break; TrimEnd removes it so the written
            // line prints on its own.
            Console.WriteLine("Escrito: " + engine.WriteString(new[] { registro }).TrimEnd());
        }
    }
}
