/*
 * FileHelpers converter that reads an amount written in hundredths and writes it back through the
 * nullable decimal ValorSiltra format, or six zeros when the field is null.
 */
using System;
using FileHelpers;

namespace Ralrolio.Core.Infraestructure.Utils
{
    public class DecimalFileConverter : ConverterBase
    {
        public override object StringToField(string from)
        {
            if (!string.IsNullOrEmpty(from))
            {
                // The text must be a plain integer or Convert.ToInt32 throws; for example "1250"
                // becomes 12.50m.
                return Convert.ToInt32(from) / 100m;

            }
            return null;
        }

        public override string FieldToString(object fieldValue)
        {
            if(fieldValue != null)
            {
                return ((decimal?)fieldValue).ValorSiltra();
            }
            return string.Empty.PadLeft(6, '0');
        }
    }
}
