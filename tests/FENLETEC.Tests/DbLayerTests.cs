/*
 * Exercises the BD database layer against the test MariaDB. It covers the instance and static
 * query helpers on one connection, connection checks with good and bad settings, and null
 * comparisons of two data classes. It also covers the last-id lookup on an empty table and the
 * refusal in Queries.AddRange. Temporary tables keep the test rows on the test's own connection.
 */
using System;
using FENLETEC.Classes.DataBase;
using FENLETEC.DataBase;
using FENLETEC.DB;
using Xunit;

namespace FENLETEC.Tests
{
    [Collection("db")]
    public class DbLayerTests
    {
        [Fact]
        public void InstanceCallsRunSqlOnOneConnection()
        {
            BD bd = Db.Open();
            Assert.True(bd.Connected);
            // A temporary table exists only on the connection that made it. Every later call that
            // sees t_bd, static ones included, therefore runs on this connection, which Db.Open
            // also stored in BD.SBD.
            bd.ExNonQuery("CREATE TEMPORARY TABLE t_bd (id INT, nazwa VARCHAR(20))");
            Assert.Equal(0, bd.ExNonQuery(new Queries(new[] { "INSERT INTO t_bd VALUES (1,'Łódź')", "INSERT INTO t_bd VALUES (2,'Kraków')" })));

            Assert.Equal(2L, Convert.ToInt64(bd.ExQueryScalar("SELECT COUNT(*) FROM t_bd")));
            Assert.Equal("Łódź", bd.ExQueryS("SELECT nazwa FROM t_bd WHERE id=1"));
            // With a list, ExQueryS returns the last query's result. A query with no row gives an
            // empty string, and a missing table gives an empty DataTable, not an exception.
            Assert.Equal("Kraków", bd.ExQueryS(new Queries(new[] { "SELECT nazwa FROM t_bd WHERE id=1", "SELECT nazwa FROM t_bd WHERE id=2" })));
            Assert.Equal("", bd.ExQueryS("SELECT nazwa FROM t_bd WHERE id=3"));
            Assert.Equal(2, bd.ExQueryDT("SELECT * FROM t_bd").Rows.Count);
            Assert.Equal(0, bd.ExQueryDT("SELECT * FROM no_such_table").Rows.Count);
            Assert.Equal(2, bd.ExQueryDS("SELECT * FROM t_bd").Tables[0].Rows.Count);

            // The reader is closed before the next query, since the connection serves one open
            // reader at a time.
            MySQLDriverCS.MySQLDataReader r = bd.ExQueryDR("SELECT id, nazwa FROM t_bd ORDER BY id");
            Assert.True(r.Read());
            Assert.Equal("Łódź", r["nazwa"]);
            Assert.Equal(1, r.GetInt32(r.GetOrdinal("id")));
            r.Close();

            // The static calls run on SBD: a list gives the last query's count, and a DataSet for each query.
            Assert.Equal(1, BD.SExNonQuery(new Queries(new[] { "INSERT INTO t_bd VALUES (3,'Gdańsk'),(4,'Puck')", "DELETE FROM t_bd WHERE id=4" })));
            Assert.Equal(3, BD.SExQueryDSs(new Queries(new[] { "SELECT 1", "SELECT * FROM t_bd" }))[1].Tables[0].Rows.Count);
            bd.Dispose();
        }

        [Fact]
        public void CheckConnectionTellsGoodSettingsFromBad()
        {
            Assert.True(BD.CheckConnection(Db.Serwer, Db.Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo));
            Assert.False(BD.CheckConnection(Db.Serwer, Db.Baza, BD.DomyslnyUzytkownik, "wrong"));
            // A missing database fails just like a wrong password. The DBType overload also
            // accepts the second driver type with the good settings.
            Assert.False(BD.CheckConnection(DBType.MySQL, Db.Serwer, "no_such_db", BD.DomyslnyUzytkownik, BD.DomyslneHaslo));
            Assert.True(BD.CheckConnection(DBType.MySQLNet, Db.Serwer, Db.Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo));
        }

        [Fact]
        public void NullActsAndInvoicesAreEqualToNullOnly()
        {
            Classes.DataBase.Czynnosc c = null;
            Classes.DataBase.Faktura f = null;
            // The overloaded operators must handle null on either side without throwing.
            Assert.True(c == null);
            Assert.False(c != null);
            Assert.True(f == null);
            Assert.False(new Classes.DataBase.Czynnosc() == null);
            Assert.True(new Classes.DataBase.Faktura() != f);
        }

        [Fact]
        public void LastManagerIdOfAnEmptyTableIsZero()
        {
            Db.Open();
            // The temporary table hides any permanent zarzadca table for this connection only, so
            // the lookup sees an empty table. Dropping it in finally brings the permanent one back
            // for later tests.
            BD.SExNonQuery("CREATE TEMPORARY TABLE zarzadca (id_zarzadcy BIGINT)");
            try
            {
                Assert.Equal(0u, OstatnieId.LastIdZarzadcy());
            }
            finally
            {
                BD.SExNonQuery("DROP TEMPORARY TABLE zarzadca");
            }
        }

        [Fact]
        public void AddRangeRefusesANullEntryAndKeepsTheList()
        {
            Queries q = new Queries("SELECT 1");
            Queries bad = new Queries();
            bad.Add("SELECT 2");
            bad.Add(null);
            // Assert.Throws needs exactly System.Exception. Afterwards q still holds its one
            // query, so nothing from the bad list was appended before the null was met.
            Assert.Throws<Exception>(() => q.AddRange(bad));
            Assert.Single(q);
            q.AddRange(new Queries(new[] { "SELECT 2", "SELECT 3" }));
            Assert.Equal(3, q.Count);
        }
    }
}
