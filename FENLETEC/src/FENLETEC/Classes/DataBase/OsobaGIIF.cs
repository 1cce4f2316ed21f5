/*
 * Holds one contact person of a service provider and turns it into MySQL statement text for the
 * osoba_giif table. Text is escaped and wrapped in single quotes before being concatenated into
 * SQL. Save chooses INSERT or UPDATE from id alone: zero means the row is not stored yet, and the
 * empty string given for the first column leaves that value to the database. Id can only be set
 * through the constructor, so objects built by the two Create methods from an existing row are the
 * ones Save turns into UPDATE.
 */
using System;
using MySQLDriverCS;
using System.IO;

namespace FENLETEC.Classes.DataBase
{
    public sealed class OsobaGIIF
    {
        // Atrybuty
        private long id;
        /// <summary>
        /// Links the person to a service provider; the static DeleteQuery removes every person
        /// sharing this value.
        /// </summary>
        private long idUslugodawcy;
        private string imie;
        private string nazwisko;
        private string stanowisko;
        private string telefon;
        private string faks;
        private string telefonKomorkowy;
        private string email;
        // Właściwości
        public long IdOsoby
        {
            get { return id; }
        }
        public long IdUslugodawcy
        {
            get { return idUslugodawcy; }
            set { idUslugodawcy=value; }
        }
        public string Imie
        {
            get { return imie; }
            set { imie=value; }
        }
        public string Nazwisko
        {
            get { return nazwisko; }
            set { nazwisko=value; }
        }
        public string Stanowisko
        {
            get { return stanowisko; }
            set { stanowisko=value; }
        }
        public string Telefon
        {
            get { return telefon; }
            set { telefon=value; }
        }
        public string Faks
        {
            get { return faks; }
            set { faks=value; }
        }
        public string TelefonKomorkowy
        {
            get { return telefonKomorkowy; }
            set { telefonKomorkowy=value; }
        }
        public string Email
        {
            get { return email; }
            set { email=value; }
        }

        // Konstruktory
        public OsobaGIIF()
            : this(0, 0, "", "", "", "", "", "", "")
        {
        }
        /// <summary>
        /// Stores the arguments as given, without checks; id 0 makes Save produce an INSERT, and
        /// any other id an UPDATE of that id_osoby.
        /// </summary>
        public OsobaGIIF(long id, long idUslugodawcy, string imie, string nazwisko, string stanowisko, string telefon, string faks, string telefonKomorkowy, string email)
        {
            this.id=id;
            this.idUslugodawcy=idUslugodawcy;
            this.imie=imie;
            this.nazwisko=nazwisko;
            this.stanowisko=stanowisko;
            this.telefon=telefon;
            this.faks=faks;
            this.telefonKomorkowy=telefonKomorkowy;
            this.email=email;
        }
        /// <summary>
        /// Backslashes are doubled before quotes are escaped, because in the reverse order the
        /// backslash added before a quote would itself be doubled. Example: O'Brien becomes
        /// O\'Brien and a\b becomes a\\b. Null becomes an empty string, so a null field is stored
        /// as ''.
        /// </summary>
        private static string Escape(string value)
        {
            if (value == null)
                return "";
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }
        /// <summary>
        /// Deletes all rows of one service provider, not a single person; the number is appended
        /// without quotes.
        /// </summary>
        public static string DeleteQuery(long idUslugodawcy)
        {
            return "DELETE FROM osoba_giif WHERE id_uslugodawcy ="+idUslugodawcy.ToString();
        }
        /// <summary>
        /// Uses this object's idUslugodawcy, so it also removes every other person of the same
        /// provider.
        /// </summary>
        public string DeleteQuery()
        {
            return DeleteQuery(idUslugodawcy);
        }
        /// <summary>
        /// Values are positional, so they must follow the table's column order; the leading ''
        /// fills the identifier column. Names, position and email go through
        /// Convertions.StringToMysqlString, while the three phone numbers use Escape.
        /// </summary>
        public string InsertQuery()
        {
            return "INSERT INTO osoba_giif VALUES ('',"
                      +"'"+idUslugodawcy.ToString()+"',"
                      +"'"+Convertions.StringToMysqlString(imie)+"',"
                      +"'"+Convertions.StringToMysqlString(nazwisko)+"',"
                      +"'"+Convertions.StringToMysqlString(stanowisko)+"',"
                      +"'"+Escape(telefon)+"',"
                      +"'"+Escape(faks)+"',"
                      +"'"+Escape(telefonKomorkowy)+"',"
                      +"'"+Convertions.StringToMysqlString(email)+"')";
        }
        /// <summary>
        /// Both branches escape every text field with Escape and put the numeric ids in quotes; the
        /// statement is handed back inside a Queries object for the caller.
        /// </summary>
        public FENLETEC.DataBase.Queries Save()
        {
            if (id==0)
            {
                // Jeżeli obiekt został utworzony bez przypisania do żadnej istniejącej
                // pozycji w bazie danych zapisywany jest poprzez insert into.
                return new FENLETEC.DataBase.Queries("INSERT INTO Osoba_GIIF VALUES ('',"
                                    +"'"+idUslugodawcy+"',"
                                    +"'"+Escape(imie)+"',"
                                    +"'"+Escape(nazwisko)+"',"
                                    +"'"+Escape(stanowisko)+"',"
                                    +"'"+Escape(telefon)+"',"
                                    +"'"+Escape(faks)+"',"
                                    +"'"+Escape(telefonKomorkowy)+"',"
                                    +"'"+Escape(email)+"')");
            }
            else
            {
                // Jeżeli obiekt został utworzony z danych z bazy danych lub otrzymał id w wyniku
                // wykonania insert into (save), zapis zmian odbywa się poprzez update
                return new FENLETEC.DataBase.Queries("UPDATE Osoba_GIIF SET id_uslugodawcy='"+idUslugodawcy.ToString()+"',"
                                    +" imie='"+Escape(imie)+"',"
                                    +" nazwisko='"+Escape(nazwisko)+"',"
                                    +" stanowisko='"+Escape(stanowisko)+"',"
                                    +" telefon='"+Escape(telefon)+"',"
                                    +" faks='"+Escape(faks)+"',"
                                    +" telefon_komorkowy='"+Escape(telefonKomorkowy)+"',"
                                    +" email='"+Escape(email)+"'"
                                    + " WHERE id_osoby='"+id.ToString()+"'");
            }
        }

        // Statyczne
        public static OsobaGIIF Create(MySQLDataReader reader)
        {
            try
            {
                // Columns are read by name, so their order in the SELECT does not matter; the two
                // ids are parsed from their text form, so a NULL or non-numeric value throws here
                // and reaches the caller.
                return new OsobaGIIF(System.Convert.ToInt64(reader["id_osoby"].ToString()),
                                   System.Convert.ToInt64(reader["id_uslugodawcy"].ToString()),
                                   reader["imie"].ToString(),
                                   reader["nazwisko"].ToString(),
                                   reader["stanowisko"].ToString(),
                                   reader["telefon"].ToString(),
                                   reader["faks"].ToString(),
                                   reader["telefon_komorkowy"].ToString(),
                                   reader["email"].ToString());
            }
            catch(System.Exception Ex)
            {
                throw (Ex);
            }
        }
        public static OsobaGIIF Create(long id)
        {
            MySQLDataReader reader=null;
            try
            {
                OsobaGIIF tmp;
                reader=DataBaseEx.Query("SELECT id_osoby, id_uslugodawcy, imie, nazwisko, stanowisko, telefon, faks, telefon_komorkowy, email FROM Osoba_GIIF WHERE id_osoby='"+id.ToString()+"'");
                // Only the first row is read; no row means the id does not exist, which is
                // reported as an exception rather than a null result.
                if (reader.Read())
                    tmp=OsobaGIIF.Create(reader);
                else
                {
                    // Jezeli brak jest rekordu o danym id
                    throw (new Exception("OsobaGIIF: Błąd odczytu danych osoby o id równym '"+id.ToString()+"'"));
                }
                return tmp;
            }
            catch (System.Exception Ex)
            {
                throw (Ex);
            }
            finally
            {
                // Runs after success and after every failure, including the missing-row exception,
                // so an opened reader is always closed.
                if (reader!=null)
                    reader.Close();
            }
        }
    }
}
