/*
 * Hashes the password followed by the upper-cased login with SHA-256 and returns the 32-byte
 * digest as a 44-character Base64 string.
 */
using System;
using System.Text;

namespace Ralrolio.Core.Infraestructure.Utils
{
    public class AuthenticationUtils
    {

        // Calcular el hash en función del login y password
        public static string CalculateHash(string password, string login)
        {
            // Upper-casing uses the current culture, so the same login can give a different hash
            // under cultures with special casing rules.
            login = login.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
            var token = Encoding.UTF8.GetBytes(password + login);
            var hash = new System.Security.Cryptography.SHA256Managed();
            return Convert.ToBase64String(hash.ComputeHash(token));
        }
    }
}
