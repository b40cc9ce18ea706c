/*
 * FileHelpers converter between yyyyMMdd text and DateTime fields. Parsing goes through
 * ToDateTimeNullable, and writing a null field produces eight zeros.
 */
namespace Ralrolio.Core.Infraestructure.Utils
{
    using FileHelpers;

    public class DateTimeFileConverter : ConverterBase
    {
        public override object StringToField(string from)
        {
            return from.ToDateTimeNullable("yyyyMMdd");
        }

        public override string FieldToString(object fieldValue)
        {
            if (fieldValue == null)
            {
                return string.Empty.PadLeft(8, '0');
            }
            return ((System.DateTime)fieldValue).ToString("yyyyMMdd");
        }
    }
}
