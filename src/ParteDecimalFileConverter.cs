/*
 * FileHelpers converter for a decimal-part number field. Reading parses the digits as an int,
 * empty text gives null, and other non-integer text makes Convert.ToInt32 throw.
 */
using System;
using FileHelpers;

namespace Ralrolio.Core.Infraestructure.Utils
{
    public class ParteDecimalFileConverter : ConverterBase
    {
        public override object StringToField(string from)
        {
            if (!string.IsNullOrEmpty(from))
            {
                return Convert.ToInt32(from);
            }

            return null;
        }

        public override string FieldToString(object fieldValue)
        {
            if (fieldValue != null)
            {
                // PadLeft only widens: 5 becomes "05", and a three-digit value keeps all three
                // digits.
                return fieldValue.ToString().PadLeft(2, '0');
            }

            return string.Empty.PadLeft(2, '0');
        }
    }
}
