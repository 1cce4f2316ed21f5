using System;
using System.Data;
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
            BD bd = new BD(Db.Serwer, Db.Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo);
            Assert.True(bd.Connected);
            bd.ExNonQuery("CREATE TEMPORARY TABLE t_bd (id INT, nazwa VARCHAR(20))");
            Assert.Equal(0, bd.ExNonQuery(new Queries(new[] { "INSERT INTO t_bd VALUES (1,'Łódź')", "INSERT INTO t_bd VALUES (2,'Kraków')" })));

            Assert.Equal(2L, Convert.ToInt64(bd.ExQueryScalar("SELECT COUNT(*) FROM t_bd")));
            Assert.Equal("Łódź", bd.ExQueryS("SELECT nazwa FROM t_bd WHERE id=1"));
            Assert.Equal("Kraków", bd.ExQueryS(new Queries(new[] { "SELECT nazwa FROM t_bd WHERE id=1", "SELECT nazwa FROM t_bd WHERE id=2" })));
            Assert.Equal("", bd.ExQueryS("SELECT nazwa FROM t_bd WHERE id=3"));
            Assert.Equal(2, bd.ExQueryDT("SELECT * FROM t_bd").Rows.Count);
            Assert.Equal(0, bd.ExQueryDT("SELECT * FROM no_such_table").Rows.Count);
            Assert.Equal(2, bd.ExQueryDS("SELECT * FROM t_bd").Tables[0].Rows.Count);

            MySQLDriverCS.MySQLDataReader r = bd.ExQueryDR("SELECT id, nazwa FROM t_bd ORDER BY id");
            Assert.True(r.Read());
            Assert.Equal("Łódź", r["nazwa"]);
            Assert.Equal(1, r.GetInt32(r.GetOrdinal("id")));
            r.Close();
            bd.Dispose();
        }

        [Fact]
        public void StaticCallsGoThroughSbd()
        {
            Db.Open();
            BD.SExNonQuery("CREATE TEMPORARY TABLE t_sbd (id INT)");
            Assert.Equal(2, BD.SExNonQuery(new Queries(new[] { "INSERT INTO t_sbd VALUES (1)", "INSERT INTO t_sbd VALUES (2),(3)" })));
            Assert.Equal(3L, Convert.ToInt64(BD.SExQueryScalar("SELECT COUNT(*) FROM t_sbd")));
            Assert.Equal("6", BD.SExQueryS("SELECT SUM(id) FROM t_sbd"));
            Assert.Equal(3, BD.SExQueryDT("SELECT * FROM t_sbd").Rows.Count);
            Assert.Equal(3, BD.SExQueryDS("SELECT * FROM t_sbd").Tables[0].Rows.Count);

            DataSet[] sets = BD.SExQueryDSs(new Queries(new[] { "SELECT 1", "SELECT * FROM t_sbd WHERE id>1" }));
            Assert.Equal(2, sets[1].Tables[0].Rows.Count);

            // Several readers are open on the one connection before any is read.
            MySQLDriverCS.MySQLDataReader[] readers = BD.SExQueryDRs(new Queries(new[] { "SELECT id FROM t_sbd WHERE id=2", "SELECT id FROM t_sbd WHERE id=3" }));
            Assert.True(readers[1].Read());
            Assert.Equal(3, Convert.ToInt32(readers[1]["id"]));
            Assert.True(readers[0].Read());
            Assert.False(BD.SExQueryDR("SELECT id FROM t_sbd WHERE id=9").Read());
        }

        [Fact]
        public void CheckConnectionTellsGoodSettingsFromBad()
        {
            Assert.True(BD.CheckConnection(Db.Serwer, Db.Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo));
            Assert.False(BD.CheckConnection(Db.Serwer, Db.Baza, BD.DomyslnyUzytkownik, "wrong"));
            Assert.False(BD.CheckConnection(DBType.MySQL, Db.Serwer, "no_such_db", BD.DomyslnyUzytkownik, BD.DomyslneHaslo));
            Assert.True(BD.CheckConnection(DBType.MySQLNet, Db.Serwer, Db.Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo));
        }

        [Fact]
        public void AddRangeRefusesANullEntryAndKeepsTheList()
        {
            Queries q = new Queries("SELECT 1");
            Queries bad = new Queries();
            bad.Add("SELECT 2");
            bad.Add(null);
            Assert.Throws<Exception>(() => q.AddRange(bad));
            Assert.Single(q);
            q.AddRange(new Queries(new[] { "SELECT 2", "SELECT 3" }));
            Assert.Equal(3, q.Count);
        }
    }
}
