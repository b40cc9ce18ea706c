/*
 * FileHelpers converter between four-digit HHmm text and HH:mm strings; "0930" reads as "09:30",
 * and writing removes every colon, with null giving an empty string.
 */
using FileHelpers;

namespace Ralrolio.Core.Infraestructure.Utils
{
    public class HourFileConverter : ConverterBase
    {
        public override object StringToField(string from)
        {
            return $"{from.SubstringSafe(0, 2)}:{from.SubstringSafe(2, 2)}";
        }

        public override string FieldToString(object fieldValue)
        {
            return fieldValue?.ToString().Replace(":", "") ?? string.Empty;
        }
    }
}
