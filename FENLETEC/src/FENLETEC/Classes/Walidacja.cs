using System.Text.RegularExpressions;

namespace FENLETEC.Classes
{
    public static class Walidacja
    {
        /// <summary>
        /// Czy napis jest adresem e-mail (nazwa@domena.pl)
        /// </summary>
        public static bool SprawdzEmail(string email)
        {
            return email != null && Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
        }
    }
}
