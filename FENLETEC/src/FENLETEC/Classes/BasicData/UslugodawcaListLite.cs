using System;
using FENLETEC.Classes.Configuration;
using FENLETEC.DB;

namespace FENLETEC.Classes.BasicData
{
	/// <summary>
	/// Opis podsumowujący dla UslugodawcaListLite.
	/// </summary>
	public class UslugodawcaListLite : System.Collections.Generic.List<UslugodawcaDaneLite>
	{
		/// <summary>
		/// Domyslny konstruktor
		/// </summary>
		public UslugodawcaListLite()
		{
		}

		/// <summary>
		/// Wczytuje dane z bazy
		/// </summary>
		public void Read()
		{
			// Ordering by id keeps the list order stable between reads. Rows are appended to the
			// list, so calling Read twice doubles the entries.
			System.Data.DataTable dt=BD.SExQueryDT("SELECT id_uslugodawcy, imie, nazwisko, nazwa FROM uslugodawca ORDER BY id_uslugodawcy;");
			if(dt!=null&&dt.Rows.Count>0)
			{
				foreach(System.Data.DataRow r in dt.Rows)
				{
					UslugodawcaDaneLite u=new UslugodawcaDaneLite();
					u.IdUslugodawcy=Convert.ToInt64(r["id_uslugodawcy"].ToString());
					// A NULL in any of the three text columns becomes an empty string.
					u.Imie=r["imie"].ToString();
					u.Nazwisko=r["nazwisko"].ToString();
					u.Nazwa=r["nazwa"].ToString();
					this.Add(u);
				}
			}
		}
	}
}
