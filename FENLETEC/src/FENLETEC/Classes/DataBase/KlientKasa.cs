using System;
using FENLETEC.DataBase;

namespace FENLETEC.Classes.DataBase
{
    /// <summary>
    /// Klient kasy (tabela Klient_kasy, te same kolumny co Klient); id biegnie z licznika
    /// id_klienta_kasy.
    /// </summary>
    public class KlientKasa : Klient
    {
        public KlientKasa()
        {
        }

        public KlientKasa(Klient klient, bool same)
            : base(klient, same)
        {
        }

        public new Queries Save(OstatnieId last)
        {
            if (this.id == 0)
            {
                this.id = last.IdKlientaKasy;
                last.UpdateIdKlientaKasy();
            }
            return this.Save("Klient_kasy");
        }

        /// <summary>
        /// Klient kasy o danym id albo null, gdy go nie ma.
        /// </summary>
        public static new KlientKasa Create(long id)
        {
            Klient k = Create("Klient_kasy", id);
            return k == null ? null : new KlientKasa(k, true);
        }
    }
}
