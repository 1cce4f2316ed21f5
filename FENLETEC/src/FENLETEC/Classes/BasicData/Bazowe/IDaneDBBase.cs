using System;
using System.Data;

namespace FENLETEC.Classes.BasicData.Bazowe
{
    /// <summary>
    /// Odczyt i zapis jednego wiersza danych przez wlasne polaczenie z baza.
    /// </summary>
    public interface IDaneDBBase
    {
        void Read(long id);
        void Read(DataRow r);
        void Read();
        string UpdateQuery();
        string InsertQuery();
        string DeleteQuery();
        int Save();
        int Delete();
    }
}
