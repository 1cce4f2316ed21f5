/*
 * Abstract base giving data objects a shallow memberwise Clone.
 */
using System;

namespace FENLETEC.Classes.BasicData.Bazowe
{
    public abstract class DaneBase : ICloneable
    {
        public virtual object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
