/*
 * Maps the exact stored text AKTYWNY or SPECJALNY to the enum. Any other value, including lower
 * case or null, reaches the default case and throws.
 */
using System;

namespace FENLETEC.Classes.BasicData
{
    /// <summary>
    /// Status rodzaju czynnosci zapisany tekstem w rodzaj.status.
    /// </summary>
    public sealed class StatusRodzaju
    {
        private StatusRodzaju()
        {
        }
        public enum Typ
        {
            AKTYWNY,
            SPECJALNY
        };
        public static Typ Create(string status)
        {
            switch (status)
            {
                case "AKTYWNY":
                    return Typ.AKTYWNY;
                case "SPECJALNY":
                    return Typ.SPECJALNY;
                default:
                    throw new Exception("StatusRodzaju: Status '" + status + "' nie jest dostępny");
            }
        }
    }
}
