using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using FENLETEC.Classes;
using FENLETEC.Classes.Configuration;
using FENLETEC.DB;

namespace FENLETEC.Controls
{
	/// <summary>
	/// Licencja programu.
	/// </summary>
	public class LicencjaForm : Form
	{
		/// <summary>
		/// Sprawdzenie klucza license.key z katalogu ustawien edytora, zapisanego przez Licencja:
		/// NIP uslugodawcy, data katalogu systemu (GetDataDir) i data waznosci yyyyMMdd.
		/// </summary>
		public static class KeyTest
		{
			/// <summary>
			/// Prawda tylko dla klucza z NIP-em uslugodawcy z bazy, data katalogu systemu tego
			/// komputera i data waznosci, ktora nie minela; brak klucza, zly klucz lub blad daje falsz.
			/// </summary>
			public static bool IsKeyOk()
			{
				try
				{
					string klucz = Licencja.DeSzyfruj(Licencja.LoadKeyFromFile(EdytorConfiguration.SavePath), "00000000000000000000000000000000");
					string dataDir = Licencja.GetDataDir();
					if (klucz.Length != 10 + dataDir.Length + 8 || klucz.Substring(10, dataDir.Length) != dataDir)
						return false;
					if (DateTime.ParseExact(klucz.Substring(klucz.Length - 8), "yyyyMMdd", CultureInfo.InvariantCulture) < DateTime.Today)
						return false;
					foreach (DataRow r in BD.SExQueryDT("SELECT nip FROM uslugodawca").Rows)
						if (r[0].ToString().Replace("-", "").Replace(" ", "") == klucz.Substring(0, 10))
							return true;
				}
				catch (Exception)
				{
				}
				return false;
			}
		}
	}
}
