/*
 * Converts a status string into the nested Typ enum by exact, case-sensitive match on the member
 * name. The class has only a private constructor, so it is used solely through the static Create
 * method.
 */
using System;

namespace FENLETEC.Classes.BasicData
{
    public sealed class StatusCzynnosci
    {
        private StatusCzynnosci()
        {
        }
        public enum Typ
        {
            OCZEKUJACY,
            DZISIEJSZY,
            ARCHIWUM,
            UKRYTY,
            OMOWIONY,
            GIIF,
            SZABLON
        };
        public static Typ Create(string status)
        {
            switch (status)
            {
                case "OCZEKUJACY":
                    return Typ.OCZEKUJACY;
                case "DZISIEJSZY":
                    return Typ.DZISIEJSZY;
                case "ARCHIWUM":
                    return Typ.ARCHIWUM;
                case "UKRYTY":
                    return Typ.UKRYTY;
                case "OMOWIONY":
                    return Typ.OMOWIONY;
                case "GIIF":
                    return Typ.GIIF;
                case "SZABLON":
                    return Typ.SZABLON;
                // Any other text, including null or different letter case, ends here with a plain
                // Exception that quotes the rejected value.
                default:
                    throw new Exception("StatusCzynnosci: Status '" + status + "' nie jest dostępny");
            }
        }
    }
}
