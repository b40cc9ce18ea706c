/*
 * FileHelpers converter for enum fields stored by their value attribute. Reading asks
 * EnumExtensions whether any member of TEnum carries the text and returns that member, or null
 * otherwise. Writing returns the member's value attribute, and a null field gives an empty string.
 */
using System;
using FileHelpers;

namespace Ralrolio.Core.Infraestructure.Utils
{
    public class EnumFileConverter<TEnum> : ConverterBase where TEnum : struct
    {
        public override object StringToField(string from)
        {
            if(EnumExtensions.ExistValueAttribute<TEnum>(from))
            {
                return EnumExtensions.GetEnumByValueAttribute<TEnum>(from);
            }

            return null;
        }

        public override string FieldToString(object fieldValue)
        {
            if(fieldValue == null)
            {
                return string.Empty;
            }
            return ((Enum)fieldValue).GetValueAttribute();
        }
    }
}
