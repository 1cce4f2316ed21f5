/*
 * Holds Uslugodawca objects as a typed CollectionBase and moves the whole set to and from the
 * Uslugodawca table. Create runs one SELECT and turns each reader row into an object through
 * Uslugodawca.Create. Save gathers each object's own queries and puts a DELETE in front that
 * removes table rows whose id is not among the listed non-zero ids. Save only builds the query
 * list; the caller runs it.
 */
using System;
using System.Collections;
using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;
using MySQLDriverCS;

namespace FENLETEC.Classes.BasicData
{
	/// <summary>
	/// Summary description for ListaUslugodawcow.
	/// </summary>
	public sealed class ListaUslugodawcow : CollectionBase
	{
		/// <summary>
		/// The setter works on InnerList, so CollectionBase's OnSet and OnInsert hooks are
		/// bypassed, unlike Add and Insert. When the assignment fails, as for an index equal to
		/// Count, the value is inserted at that index instead, so this[Count] = x appends.
		/// </summary>
		public FENLETEC.Classes.DataBase.Uslugodawca this[int index]
		{
			get
			{
				return (FENLETEC.Classes.DataBase.Uslugodawca)InnerList[index];
			}
			set
			{
				try
				{
					InnerList[index] = value;
				}
				catch
				{
					InnerList.Insert(index, value);
				}
			}
		}
		
		public ListaUslugodawcow()
		{
		}
		
		/// <summary>
		/// Each element goes through the Uslugodawca constructor, so the new list holds new objects
		/// rather than the same references. A null lista throws in the foreach.
		/// </summary>
		public ListaUslugodawcow(ListaUslugodawcow lista)
		{
			foreach(Uslugodawca uslugodawca in lista)
				Add(new Uslugodawca(uslugodawca));
		}
		
		public int Add(Uslugodawca uslugodawca)
		{
			return List.Add(uslugodawca);
		}
		
		public void Remove(Uslugodawca uslugodawca)
		{
			List.Remove(uslugodawca);
		}
		
		public void Insert(int index, Uslugodawca uslugodawca)
		{
			List.Insert(index, uslugodawca);
		}
		
		public bool Contains(Uslugodawca uslugodawca)
		{
			return List.Contains(uslugodawca);
		}
		
		public int IndexOf(Uslugodawca uslugodawca)
		{
			return List.IndexOf(uslugodawca);
		}

		public override string ToString()
		{
			// Each element's text is followed by a blank line.
			string str = "Lista uslugodawców:\n\n";

			foreach(Uslugodawca uslugodawca in InnerList)
				str += uslugodawca.ToString() + "\n\n";

			return str;
		}

		/// <summary>
		/// Zapisuje zawartość listy do bazy danych.
		/// </summary>
		/// <returns>Zwraca kolejkę instrukcji SQL.</returns>
		public Queries Save()
		{
			Queries queries = new Queries();
			string Delete = "DELETE FROM Uslugodawca";
			
			// Each object's queries are added in list order, and its id is read after its own Save
			// call.
			for(int i = 0; i < this.Count; i++)
			{
				Uslugodawca uslugodawca = (Uslugodawca)this[i];
				queries.AddRange(uslugodawca.Save());
				
				// Objects with id 0 add no condition. If none has a non-zero id, an empty list
				// included, the DELETE has no WHERE and clears the whole table. With ids 3 and 7
				// it reads DELETE FROM Uslugodawca WHERE id_uslugodawcy<>'3' AND
				// id_uslugodawcy<>'7'.
				if(uslugodawca.IdUslugodawcy != 0)
				{
					// The first stored provider opens the WHERE clause; later ids are chained with AND.
					if(Delete.IndexOf(" WHERE ") < 0)
						Delete += " WHERE id_uslugodawcy<>'" + uslugodawca.IdUslugodawcy.ToString() + "'";
					else
						Delete += " AND id_uslugodawcy<>'" + uslugodawca.IdUslugodawcy.ToString() + "'";
				}
			}
			
			// Placed first so the deletion runs before the objects' own queries, which keep the
			// order they were added in.
			queries.Insert(0, Delete);

			return queries;
		}

		/// <summary>
		/// Tworzy obiekt na podstawie danych w bazie.
		/// </summary>
		/// <returns>Obiekt klasy ListaUslugodawcow.</returns>
		public static ListaUslugodawcow Create()
		{
			try
			{
				// The reader is closed by the overload below once all rows are read.
				return Create(DataBaseEx.Query("SELECT id_uslugodawcy, imie, nazwisko, nazwa, ulica, numer_domu, numer_lokalu, kod_pocztowy, poczta, miejscowosc, gmina, powiat, wojewodztwo, kraj, adres, mail, tel, nip, regon, numer_konta, numer_jednostki_organizacyjnej, oznaczenie_instytucji_obowiazanej, sciezka_do_zapisu, sciezka_do_aplikacji, przedrostek_numeru_dokumentu, "
																		+ "miejscowosc_karty, jednostka_karty, obywatelstwo_pwd_karty, kraj_pwd_karty, kraj_pwjd_karty, kraj_b_karty, wojewodztwo_zamieszkania, powiat_zamieszkania, gmina_zamieszkania, ulica_zamieszkania, nr_domu_zamieszkania, nr_lokalu_zamieszkania, miejscowosc_zamieszkania, kod_pocztowy_zamieszkania, poczta_zamieszkania, data_urodzenia_notariusza, imie_ojca_notariusza, imie_matki_notariusza, pesel_notariusza, "
																		+ "ug01, ug02, ug03, ug04, ug05, ug06 "
																		+ "FROM Uslugodawca"));
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Tworzy obiekt na podstawie MySQLDatareader.
		/// </summary>
		/// <param name="reader">Obiekt klasy MySQLDataReader.</param>
		/// <returns>Obiekt klasy ListaUslugodawcow.</returns>
		public static ListaUslugodawcow Create(MySQLDataReader reader)
		{
			try
			{
				ListaUslugodawcow lista = new ListaUslugodawcow();

				// Each row is turned into an object by Uslugodawca.Create from the reader's
				// current row.
				while(reader.Read())
					lista.Add(Uslugodawca.Create(reader));

				reader.Close();

				return lista;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
	}
}
