using System;
using FENLETEC.Classes.BasicData;

namespace FENLETEC.Classes.CzynnosciDodatkowe
{
    /// <summary>
    /// Wypis wydany z czynnosci repertorium, zapisywany jak kazda czynnosc.
    /// </summary>
    public class WypisCzynnosciRepertorium : CzynnoscRepertorium
    {
        public WypisCzynnosciRepertorium(WypisCzynnosciRepertorium wypis, bool same)
            : base(wypis, same)
        {
        }
    }
}
