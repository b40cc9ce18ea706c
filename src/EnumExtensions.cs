/*
 * Reflection helpers that turn enum members into display text and back. A label comes from
 * DescriptionAttribute, from a resource translation of the member name, or from ValueAttribute
 * with the integer value as fallback. The reverse lookups scan every member for the first whose
 * name, integer, value attribute or description matches. All translation overloads funnel into the
 * list-based GetTranslatedValues. Spreadsheet column headers are normalised and then looked up by
 * name in the column enum chosen from the transfer type and file type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Ralrolio.Core.Infraestructure.Utils.DataAnnotations;
using Ralrolio.Core.Infraestructure.Utils.ResourceProviders;

namespace Ralrolio.Core.Infraestructure.Utils
{
    public static class EnumExtensions
    {
        public static IList<TEnum> GetEnumValues<TEnum>()
        {
            return new List<TEnum>(typeof(TEnum).GetEnumValues().Cast<TEnum>().ToList());
        }

        /// <summary>
        /// Goes through GetValue&lt;int&gt;, so it works only for enums whose underlying type is
        /// int.
        /// </summary>
        public static int GetIntValue(this System.Enum e)
        {
            return e.GetValue<int>();
        }

        public static string GetDescription(this System.Enum e)
        {
            // A value with no field of that name, such as an undefined number, makes GetField
            // return null; the resulting exception becomes an empty string. A defined member
            // without DescriptionAttribute falls back to its name.
            try
            {
                var attributes = e.GetType().GetField(e.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false).SingleOrDefault() as DescriptionAttribute;
                return attributes == null ? e.ToString() : attributes.Description;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Unlike GetDescription nothing is caught here. Without ValueAttribute the integer is
        /// returned as text, so a member equal to 3 gives "3".
        /// </summary>
        public static string GetValueAttribute(this System.Enum e)
        {
            var attributes = e.GetType().GetField(e.ToString()).GetCustomAttributes(typeof(ValueAttribute), false).SingleOrDefault() as ValueAttribute;
            return attributes != null ? attributes.Value : e.GetIntValue().ToString();
        }

        /// <summary>
        /// Ordinal, case-sensitive comparison, so a member without the attribute matches its
        /// integer text.
        /// </summary>
        public static bool ExistValueAttribute<TEnum>(string value) where TEnum : struct
        {
            return new List<TEnum>(typeof(TEnum).GetEnumValues().Cast<TEnum>().ToList()).Any(x => (x as System.Enum).GetValueAttribute() == value);
        }

        public static T GetValue<T>(this System.Enum e) where T : struct, IConvertible, IFormattable, IComparable, IComparable<T>, IEquatable<T>
        {
            // Boxes the enum and unboxes it straight to T, which succeeds only when T is exactly
            // the enum's underlying type; otherwise InvalidCastException is thrown.
            return (T)((object)e);
        }

        public static string GetTranslatedValue<TEnum>(TEnum enumValue, bool useDescriptionAttribute = false)
        {
            // Wraps the value in a list so the general builder does the translation, then reads
            // back its single entry.
            var enumValueAux = new List<TEnum>
            {
                enumValue
            };
            return GetTranslatedValues(enumValueAux, useDescriptionAttribute)[enumValue];
        }

        public static Dictionary<TEnum, string> GetTranslatedValues<TEnum>(IList<TEnum> enumValues, bool useDescriptionAttribute = false)
        {
            return GetTranslatedValues(enumValues, string.Empty, false, null, useDescriptionAttribute);
        }

        public static Dictionary<TEnum, string> GetTranslatedValues<TEnum>(bool useDescriptionAttribute = false) where TEnum : struct
        {
            return GetTranslatedValues<TEnum>(string.Empty, useDescriptionAttribute);
        }

        /// <summary>
        /// The resource key is the bare member name, with no prefix. With includeValueAtribute, a
        /// member 3 without the attribute and translated as "Label" becomes "3 - Label".
        /// </summary>
        public static Dictionary<TEnum, string> GetTrasnlatedValuesWithValueAtributte<TEnum>(bool useDescriptionAttribute = false, bool includeValueAtribute = false) where TEnum : struct
        {
            var values = new List<TEnum>(typeof(TEnum).GetEnumValues().Cast<TEnum>().ToList());

            var resultDictionary = new Dictionary<TEnum, string>();
            foreach (var value in values)
            {
                var label = string.Empty;
                if (useDescriptionAttribute)
                {
                    label = (value as System.Enum).GetDescription();
                }
                else
                {
                    label = ResourceProviderFactory.TranslateLabel(value.ToString());
                }

                if (includeValueAtribute)
                {
                    label = $"{(value as System.Enum).GetValueAttribute()} - {label}";
                }

                resultDictionary.Add(value, label);
            }

            return resultDictionary;
        }

        /// <summary>
        /// Returns the untranslated member names in GetEnumValues order; no resource lookup is
        /// made.
        /// </summary>
        public static IList<string> GetTranslatedValuesToString<TEnum>() where TEnum : struct
        {
            var values = new List<TEnum>(typeof(TEnum).GetEnumValues().Cast<TEnum>().ToList());

            return values.Select(x => x.ToString()).ToList();
        }

        public static Dictionary<TEnum, string> GetTranslatedValues<TEnum>(string resourcePrefix, bool useDescriptionAttribute = false)
        {
            var values = new List<TEnum>(typeof(TEnum).GetEnumValues().Cast<TEnum>().ToList());

            return GetTranslatedValues(values, resourcePrefix, false, null, useDescriptionAttribute);
        }

        public static Dictionary<TEnum, string> GetTranslatedValues<TEnum>(string resourcePrefix, bool includeEnum, string separator, bool useDescriptionAttribute = false)
        {
            var values = new List<TEnum>(typeof(TEnum).GetEnumValues().Cast<TEnum>().ToList());
            return GetTranslatedValues(values, resourcePrefix, includeEnum, separator, useDescriptionAttribute);
        }

        /// <summary>
        /// Core builder for the other overloads. The key is resourcePrefix followed by the member
        /// name, so prefix "Estado_" and member Activo look up "Estado_Activo". Dictionary.Add
        /// throws ArgumentException if enumValues repeats a member.
        /// </summary>
        public static Dictionary<TEnum, string> GetTranslatedValues<TEnum>(IList<TEnum> enumValues, string resourcePrefix, bool includeEnum, string separator, bool useDescriptionAttribute = false)
        {
            var resultDictionary = new Dictionary<TEnum, string>();
            foreach (var value in enumValues)
            {
                var label = string.Empty;
                if (useDescriptionAttribute)
                {
                    label = (value as System.Enum).GetDescription();
                }
                else
                {
                    label = ResourceProviderFactory.TranslateLabel(resourcePrefix + value);
                }

                if (includeEnum)
                {
                    // A null or empty separator becomes " - " and stays so for the later
                    // iterations, giving labels such as "Activo - label".
                    if (string.IsNullOrEmpty(separator))
                    {
                        separator = " - ";
                    }

                    label = $"{value}{separator}{label}";
                }

                resultDictionary.Add(value, label);
            }

            return resultDictionary;
        }

        public static TEnum ParseEnum<TEnum>(string value)
        {
            // Case-insensitive. Enum.Parse also accepts numeric strings and comma-separated names,
            // and throws on unknown input.
            return (TEnum)System.Enum.Parse(typeof(TEnum), value, true);
        }

        /// <summary>
        /// Returns the normalised header itself when there is no transfer type, when PlantillaRalrolio has
        /// no file type or an unlisted one, or when the transfer type has no case. Returns an empty
        /// string when the chosen enum has no member of that name.
        /// </summary>
        public static string GetDescriptionByEnumToString(string columnName, TiposTraspasoExcelEnum? tipoTraspaso, TipoFicheroTraspasoEnum? trabajadorEmpresa)
        {
            // Trim, RemoveAccents, upper case, spaces to underscores, and '#', '(' and ')'
            // dropped: " Fecha (Alta)" becomes "FECHA_ALTA".
            var value = columnName.Trim().RemoveAccents().ToUpper().Replace(" ", "_").Replace("#", "");
            value = value.Replace("(", "");
            value = value.Replace(")", "");

            if (tipoTraspaso != null)
            {
                switch (tipoTraspaso.Value)
                {
                    case TiposTraspasoExcelEnum.PlantillaRalrolio:
                        if (trabajadorEmpresa != null)
                        {
                            switch (trabajadorEmpresa.Value)
                            {
                                case TipoFicheroTraspasoEnum.Trabajador:
                                case TipoFicheroTraspasoEnum.DatosEconomicosTrabajadores:
                                    return EnumExtensions.GetDescriptionByEnumToString<TrabajadorColumnsEnum>(value);
                                case TipoFicheroTraspasoEnum.Empresa:
                                    return EnumExtensions.GetDescriptionByEnumToString<EmpresaColumnsEnum>(value);
                                case TipoFicheroTraspasoEnum.Convenio:
                                    return EnumExtensions.GetDescriptionByEnumToString<ConvenioColumnsEnum>(value);
                                case TipoFicheroTraspasoEnum.AcumuladoIRPF:
                                    return EnumExtensions.GetDescriptionByEnumToString<AcumuladoIRPFColumnsEnum>(value);
                                default:
                                    return value;
                            }
                        }

                        return value;

                    case TiposTraspasoExcelEnum.DALF:
                        // Only Empresa selects the company enum; any other file type, null
                        // included, uses the worker enum.
                        if (trabajadorEmpresa == TipoFicheroTraspasoEnum.Empresa)
                        {
                            return EnumExtensions.GetDescriptionByEnumToString<DALFEmpresaColumnsEnum>(value);
                        }

                        return EnumExtensions.GetDescriptionByEnumToString<DALFTrabajadorColumnsEnum>(value);
                }
            }

            return value;
        }

        /// <summary>
        /// Case-insensitive name match without trimming. A miss yields string.Empty; a hit yields
        /// the DescriptionAttribute text or the member name.
        /// </summary>
        public static string GetDescriptionByEnumToString<TEnum>(string columnName)
        {
            var values = new List<TEnum>(typeof(TEnum).GetEnumValues().Cast<TEnum>().ToList());

            var existsName = values.Select(x => x.ToString().ToUpper()).Contains(columnName.ToUpper());
            return !existsName ? string.Empty : (values.Where(x => x.ToString().ToUpper().Equals(columnName.ToUpper())).FirstOrDefault() as System.Enum).GetDescription();
        }

        /// <summary>
        /// On a miss FirstOrDefault yields default(TEnum), the zero value, so a miss looks the same
        /// as a member equal to zero.
        /// </summary>
        public static TEnum GetEnumByEnumToString<TEnum>(string descripcion)
        {
            return new List<TEnum>(typeof(TEnum).GetEnumValues().Cast<TEnum>().ToList()).Where(x => x.ToString().ToUpper().Equals(descripcion.Trim().ToUpper())).FirstOrDefault();
        }

        /// <summary>
        /// Exact text comparison, so "03" or " 3" do not match "3"; a miss returns default(TEnum).
        /// </summary>
        public static TEnum GetEnumByIntValue<TEnum>(string descripcion)
        {
            return new List<TEnum>(typeof(TEnum).GetEnumValues().Cast<TEnum>().ToList()).Where(x => (x as System.Enum).GetIntValue().ToString() == descripcion).FirstOrDefault();
        }

        public static TEnum GetEnumByValueAttribute<TEnum>(this string valueAttribute)
        {
            return new List<TEnum>(typeof(TEnum).GetEnumValues().Cast<TEnum>().ToList()).Where(x => (x as System.Enum).GetValueAttribute() == valueAttribute).FirstOrDefault();
        }

        /// <summary>
        /// GetDescription falls back to the name, so a member without DescriptionAttribute matches
        /// its own name.
        /// </summary>
        public static TEnum GetEnumByDescriptionAttribute<TEnum>(this string descriptionAttribute)
        {
            return new List<TEnum>(typeof(TEnum).GetEnumValues().Cast<TEnum>().ToList()).Where(x => (x as System.Enum).GetDescription() == descriptionAttribute).FirstOrDefault();
        }

        public static IEnumerable<string> GetWithOrder(this System.Enum enumVal)
        {
            return GetWithOrder(enumVal.GetType());
        }

        public static IEnumerable<string> GetWithOrder(this System.Type type)
        {
            // Thrown at call time, because the query below is only built here and runs later when
            // enumerated.
            if (!type.IsEnum)
            {
                throw new System.ArgumentException(ResourceProviderFactory.TranslateLabel("TipoDebeSerEnum"));
            }

            // Static fields are the members, which skips the instance value field. A member
            // without EnumOrderAttribute gets order 0, and OrderBy is stable: A (none), B (2) and
            // C (1) give A, C, B.
            return type.GetFields()
                        .Where(field => field.IsStatic)
                        .Select(field => new
                        {
                            field,
                            attribute = field.GetCustomAttributes(typeof(EnumOrderAttribute), false).SingleOrDefault()
                                                         as EnumOrderAttribute
                        })
                        .Select(fieldInfo => new
                        {
                            name = fieldInfo.field.Name,
                            order = fieldInfo.attribute != null ? fieldInfo.attribute.Order : 0
                        })
                        .OrderBy(field => field.order)
                        .Select(field => field.name);
        }

        public static int GetOrder(this System.Enum e)
        {
            // Returns 0 both when the attribute is missing and when the lookup throws, the same
            // default GetWithOrder uses.
            try
            {
                var attributes = e.GetType().GetField(e.ToString()).GetCustomAttributes(typeof(EnumOrderAttribute), false).SingleOrDefault() as EnumOrderAttribute;
                return attributes == null ? 0 : attributes.Order;
            }
            catch
            {
                return 0;
            }
        }
    }
}
