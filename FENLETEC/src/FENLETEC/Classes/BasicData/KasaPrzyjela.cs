/*
 * Loads and saves a receipt together with its client and its link rows in powiazanie_kasa_faktura.
 * Create reads the receipt row, then the client when one is referenced, then every link row into
 * Wpisy as WpisKP objects. Save goes the other way. It builds SQL text in a Queries list for the
 * caller to run: the client first, so the receipt can take the client's id, then the receipt, then
 * a delete and rewrite of its links. The Uslugodawca field is neither loaded nor saved here.
 */
using System;
using System.Collections;
using MySQLDriverCS;
using FENLETEC.Classes.DataBase;

namespace FENLETEC.Classes.BasicData
{
	/// <summary>
	/// Summary description for KasaPrzyjela.
	/// </summary>
	public class KasaPrzyjela
	{
		/// <summary>
		/// Receipt row data. Its Id keys the link rows, and Save overwrites its IdKlienta from the
		/// client.
		/// </summary>
		private DataBase.KasaPrzyjela dane;
		private KlientKasa klient;
		private Uslugodawca uslugodawca;
		/// <summary>
		/// Holds WpisKP items. Save casts each element to WpisKP in its foreach, so an element of
		/// any other type makes Save throw.
		/// </summary>
		private ArrayList wpisy;
		
		public DataBase.KasaPrzyjela Dane
		{
			get
			{
				return this.dane;
			}
			set
			{
				this.dane = value;
			}
		}

		public KlientKasa Klient
		{
			get
			{
				return this.klient;
			}
			set
			{
				this.klient = value;
			}
		}

		public Uslugodawca Uslugodawca
		{
			get
			{
				return this.uslugodawca;
			}
			set
			{
				this.uslugodawca = value;
			}
		}

		public ArrayList Wpisy
		{
			get
			{
				return this.wpisy;
			}
			set
			{
				this.wpisy = value;
			}
		}

		/// <summary>
		/// Starts with empty receipt data, an empty client, no Uslugodawca and an empty link list.
		/// Create keeps that empty client when the receipt has no client.
		/// </summary>
		public KasaPrzyjela(): this(new DataBase.KasaPrzyjela(), new KlientKasa(), null, new ArrayList())
		{
		}

		public KasaPrzyjela(DataBase.KasaPrzyjela dane, KlientKasa klient, Uslugodawca uslugodawca, ArrayList wpisy)
		{
			this.dane = dane;
			this.klient = klient;
			this.uslugodawca = uslugodawca;
			this.wpisy = wpisy;
		}

		/// <summary>
		/// Backslashes are escaped before quotes. Reversing the order would double the backslash
		/// added for a quote, turning O'Brien into O\\'Brien, which ends the literal early, instead
		/// of O\'Brien. Null yields an empty string.
		/// </summary>
		private static string Escape(string value)
		{
			if(value == null)
				return "";

			return value.Replace("\\", "\\\\").Replace("'", "\\'");
		}

		/// <summary>
		/// The order is client, then receipt data with the client's id, then links. Existing links
		/// for this receipt id are deleted and then rewritten in a single multi-row INSERT.
		/// </summary>
		public FENLETEC.DataBase.Queries Save(OstatnieId last)
		{
			try
			{
				FENLETEC.DataBase.Queries queries = new FENLETEC.DataBase.Queries();

				queries.AddRange(klient.Save(last));
				// Read after klient.Save(last), so any id that call sets is the one written with
				// the receipt.
				dane.IdKlienta = klient.IdKlienta;
				queries.AddRange(dane.Save());
				// Existing links are removed even when Wpisy is empty, in which case none are
				// written back.
				queries.Add("DELETE FROM powiazanie_kasa_faktura WHERE id_kp='" + dane.Id.ToString() + "'");

				string insert = "INSERT INTO powiazanie_kasa_faktura VALUES ";

				// Each entry appends a tuple followed by ", ", with an empty string as its first
				// column. With two entries the text ends "(…), (…), " and the Substring below cuts
				// the final two characters.
				foreach(WpisKP wpis in this.wpisy)
				{
					insert += "('','" + dane.Id.ToString() + "','" + wpis.idFaktury.ToString() + "','" + Escape(wpis.tytul) + "','" + Convertions.ToStringMySql(wpis.wartosc) + "'), ";
				}

				if(this.wpisy.Count > 0)
					queries.Add(insert.Substring(0, insert.Length - 2));

				return queries;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public static KasaPrzyjela Create(long id)
		{
			try
			{
				KasaPrzyjela kasa = new KasaPrzyjela();

				kasa.Dane = DataBase.KasaPrzyjela.Create(id);

				// An IdKlienta of 0 keeps the empty client from the default constructor.
				if(kasa.Dane.IdKlienta != 0)
					kasa.Klient = KlientKasa.Create(kasa.Dane.IdKlienta);

				// Rows arrive in ascending id_powiazania order, and Wpisy keeps that order.
				MySQLDataReader rd = DataBaseEx.Query("SELECT id_powiazania, id_kp, id_faktury, tytul_wplaty, wartosc FROM powiazanie_kasa_faktura WHERE id_kp='" + kasa.Dane.Id.ToString() + "' ORDER BY id_powiazania");

				while(rd.Read())
				{
					WpisKP wpis = new WpisKP();
					wpis.idPowiazania = Convert.ToInt64(rd["id_powiazania"].ToString());
					wpis.idKP = Convert.ToInt64(rd["id_kp"].ToString());
					wpis.idFaktury = Convert.ToInt64(rd["id_faktury"].ToString());
					wpis.tytul = rd["tytul_wplaty"].ToString();
					wpis.wartosc = Convert.ToDouble(rd["wartosc"].ToString());
					// numerFaktury gets the same text as idFaktury, not a separate value.
					wpis.numerFaktury = rd["id_faktury"].ToString();

					kasa.wpisy.Add(wpis);
				}

				rd.Close();

				return kasa;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}

	/// <summary>
	/// One link row of a receipt: its own id, the receipt id, the faktura id, a title, an amount
	/// and a display text. The parameterless constructor sets zeros and empty strings.
	/// </summary>
	class WpisKP
	{
		public long idPowiazania;
		public long idKP;
		public long idFaktury;
		public string tytul;
		public double wartosc;
		public string numerFaktury;

		public WpisKP(): this(0, 0, 0, "", 0.0, "")
		{
		}

		public WpisKP(long idPowiazania, long idKP, long idFaktury, string tytul, double wartosc, string numerFaktury)
		{
			this.idPowiazania = idPowiazania;
			this.idKP = idKP;
			this.idFaktury = idFaktury;
			this.tytul = tytul;
			this.wartosc = wartosc;
			this.numerFaktury = numerFaktury;
		}
		
	}
}
