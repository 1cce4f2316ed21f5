/*
 * Reports the version of the entry assembly, or of this assembly when there is no entry assembly.
 */
using System.Reflection;

namespace FENLETEC.Classes
{
    public static class AKTVersion
    {
        /// <summary>
        /// Wersja uruchomionej aplikacji
        /// </summary>
        public static string ActualVersion
        {
            get { return (Assembly.GetEntryAssembly() ?? typeof(AKTVersion).Assembly).GetName().Version.ToString(); }
        }
    }
}
