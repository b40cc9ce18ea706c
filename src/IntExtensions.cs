/*
 * Helpers for nullable ints. SafeString turns null into an empty string, Safe turns it into 0, and
 * ValueOrNull returns the value unchanged.
 */
namespace Ralrolio.Core.Infraestructure.Utils
{
    public static class IntExtensions
    {
        public static string SafeString(this int? source)
        {
            if (source == null)
            {
                return string.Empty;
            }
            // ToString with no format uses the current culture, so negative numbers follow its
            // sign convention.
            return source.Value.ToString();
        }

        public static int Safe(this int? source)
        {
            if (source == null)
            {
                return 0;
            }
            return source.Value;
        }

        public static int? ValueOrNull(this int? valor)
        {
            if (valor == null)
            {
                return null;
            }
            return valor.Value;
        }
    }
}
