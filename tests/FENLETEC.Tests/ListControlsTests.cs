/*
 * Drives the repertory list controls inside a shown form against the test database. It covers
 * ListAndViewPanel's columns, selection and delete from its context menu. It also covers
 * OperationList's day groups with their summary rows, attachment counts, and selection and edit
 * events. Deeds are saved on a random day through RegisterTests.ZapiszCzynnosc so that they form
 * groups of their own. Menus and message boxes that would block are closed from timers that post
 * back to the form's thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FENLETEC.Classes;
using FENLETEC.Classes.BasicData;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.DataBase;
using FENLETEC.Controls;
using FENLETEC.Controls.Repertorium;
using FENLETEC.DB;
using Xunit;

namespace FENLETEC.Tests
{
    [Collection("db")]
    public class ListControlsTests
    {
        /// <summary>
        /// A day up to 2999 days after the fixed start, drawn once per run, so a run's deeds are
        /// unlikely to share a day with deeds from earlier runs.
        /// </summary>
        static readonly DateTime Dzien = new DateTime(1990, 1, 1).AddDays(new Random().Next(3000));

        /// <summary>
        /// xUnit builds the class anew for each test, so every test opens the database and points
        /// the repertory settings at that same server and database.
        /// </summary>
        public ListControlsTests()
        {
            Db.Open();
            RepertoriumConfiguration.IP = Db.Serwer;
            RepertoriumConfiguration.Baza = Db.Baza;
        }

        static void Zaznacz(ListView l, params int[] wiersze)
        {
            l.SelectedItems.Clear();
            foreach (int w in wiersze)
                l.Items[w].Selected = true;
            // DoEvents lets the selection change raise its events before the caller checks them.
            Application.DoEvents();
        }

        [Fact]
        public void ListAndViewPanelListsShowsAndDeletesDeeds()
        {
            CzynnoscRepertorium a = RegisterTests.ZapiszCzynnosc("Lista", Dzien), b = RegisterTests.ZapiszCzynnosc("Lista", Dzien);
            string na = a.Dane.NumerRepertorium.ToString();
            ListAndViewPanel p = new ListAndViewPanel();
            RepertoriumOperationData wybrana = null;
            p.OperationSelected += delegate(object s, OperationSelectedEventArgs e) { wybrana = e.Operation; };
            using (Form okno = ControlsTests.Okno(p))
            {
                p.Type = ListAndViewPanel.ListType.Name;
                p.Operations = ListaCzynnosciRepertorium.CreateFrom(new List<long> { a.Dane.IdCzynnosci, b.Dane.IdCzynnosci });
                Assert.Equal(new[] { na, a.Dane.Tytul }, new[] { p.List.Items[0].SubItems[0].Text, p.List.Items[0].SubItems[1].Text });
                // Setting Operations again after changing Type rebuilds the rows with the new
                // columns: four here, with the date in the third.
                p.Type = ListAndViewPanel.ListType.NameDateAndAuthor;
                p.Operations = p.Operations;
                Assert.Equal(4, p.List.Columns.Count);
                Assert.Equal(Dzien.ToString("dd-MM-yyyy"), p.List.Items[0].SubItems[2].Text);

                Zaznacz(p.List, 0);
                Assert.Equal(a.Dane.IdCzynnosci, wybrana.Data.IdCzynnosci);
                Assert.Equal("Umowa sprzedaży", p.View.Text);

                // Right click on the selected rows opens the menu (Mono's stays open until it is
                // hidden, as picking an item does); "Usuń czynność" is picked and its message box closed.
                Zaznacz(p.List, 0, 1);
                // The private menu item is read by reflection so that its click can be performed
                // directly.
                MenuItem usun = (MenuItem)typeof(ListAndViewPanel).GetField("RemoveMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(p);
                // The timer fires once after 500 ms on a pool thread, so Hide is posted to the
                // form's thread with BeginInvoke rather than called there.
                using (new System.Threading.Timer(delegate
                {
                    okno.BeginInvoke(new MethodInvoker(delegate
                    {
                        typeof(ContextMenu).GetMethod("Hide", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(usun.GetContextMenu(), null);
                    }));
                }, null, 500, System.Threading.Timeout.Infinite))
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(p.List, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
                // Every 500 ms, any modal form that is open is closed, such as a message box the
                // delete shows. This goes on until the timer is disposed after PerformClick
                // returns.
                using (new System.Threading.Timer(delegate
                {
                    foreach (Form f in Application.OpenForms)
                        if (f.Modal)
                            f.BeginInvoke(new MethodInvoker(f.Close));
                }, null, 500, 500))
                    usun.PerformClick();
                // Both rows leave the list, and CreateFrom-style lookups by id find neither deed
                // in the database.
                Assert.Empty(p.List.Items);
                Assert.Null(CzynnoscRepertorium.Create(a.Dane.IdCzynnosci));
                Assert.Null(CzynnoscRepertorium.Create(b.Dane.IdCzynnosci));
            }
        }

        [Fact]
        public void OperationListShowsTheDayGroupsAndRaisesEvents()
        {
            // The next day keeps these groups apart from the first test's deeds.
            DateTime dzien = Dzien.AddDays(1);
            CzynnoscRepertorium a = RegisterTests.ZapiszCzynnosc("Dzienna", dzien);
            CzynnoscRepertoriumZWypisami b = new CzynnoscRepertoriumZWypisami();
            b.Dane.Data = dzien;
            b.Dane.Tytul = "Akt z wypisem";
            b.Wypisy.Add(new CzynnoscRepertorium());
            // b.Save returns a query that DataBaseEx runs; last.Save() is called only after that.
            OstatnieId last = new OstatnieId();
            DataBaseEx.Query(b.Save(last));
            last.Save();
            string plik = Path.GetTempFileName();
            File.WriteAllText(plik, "skan");
            // One attachment on a, counted in the last column of its row.
            new Zalacznik(plik).ZapiszDoBazy((int)a.Dane.IdCzynnosci);

            OperationList l = new OperationList();
            RepertoriumOperationData wybrana = null;
            bool edycja = false;
            l.OperationSelected += delegate(object s, OperationSelectedEventArgs e) { wybrana = e.Operation; };
            l.EditOperation += delegate { edycja = true; };
            try
            {
                using (ControlsTests.Okno(l))
                {
                    l.Groups = RepertoriumGroups.Create(dzien);
                    // Four rows: a, then b, its copy and the summary row of their group.
                    Assert.Equal(4, l.List.Items.Count);
                    string[] wiersz = new string[8];
                    for (int i = 0; i < 8; ++i)
                        wiersz[i] = l.List.Items[0].SubItems[i].Text;
                    Assert.Equal(new[] { a.Dane.NumerRepertorium.ToString(), "", a.Dane.Strony, a.Dane.Tytul, 369.0.ToString("F"), 499.0.ToString("F"), "", "1" }, wiersz);
                    // The group of the deed and its copy gets a summary row, before or after it as set.
                    OperationGroupData g = b;
                    // With SortujDodawanieCzynnosci set, the summary row follows its group (index
                    // 3); otherwise it precedes it (index 1).
                    int suma = RepertoriumConfiguration.Repertorium.SortujDodawanieCzynnosci ? 3 : 1;
                    Assert.Equal("Za czynności " + g[0].Data.NumerRepertorium + " - " + g[1].Data.NumerRepertorium, l.List.Items[suma].SubItems[3].Text);
                    Assert.Equal(g.GetRazem() + " zł", l.List.Items[suma].SubItems[5].Text);

                    // Whichever of rows 2 and 3 holds the copy raises the event with g[1].
                    Zaznacz(l.List, suma == 3 ? 2 : 3);
                    Assert.Equal(g[1].Data.IdCzynnosci, wybrana.Data.IdCzynnosci);
                    // A summary row stands for no deed, so the event carries null.
                    Zaznacz(l.List, suma);
                    Assert.Null(wybrana);
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(l.List, new object[] { EventArgs.Empty });
                    Assert.True(edycja);

                    // A copy issued after a later deed of the day is shown before that deed, with its count.
                    CzynnoscRepertorium c = RegisterTests.ZapiszCzynnosc("Dzienna", dzien);
                    new Zalacznik(plik).ZapiszDoBazy((int)c.Dane.IdCzynnosci);
                    b.Wypisy.Add(new CzynnoscRepertorium());
                    last = new OstatnieId();
                    DataBaseEx.Query(b.Save(last));
                    last.Save();
                    new Zalacznik(plik).ZapiszDoBazy((int)b.Wypisy[1].Dane.IdCzynnosci);
                    l.Groups = RepertoriumGroups.Create(dzien);
                    Assert.Equal("1", l.List.Items[suma == 3 ? 3 : 4].SubItems[7].Text);
                }
            }
            finally
            {
                // Runs even after a failed assert, removing each attachment whose deed id is at
                // least a's.
                BD.SExNonQuery("DELETE FROM zalacznik WHERE id_czynnosci>=" + a.Dane.IdCzynnosci);
            }
        }
    }
}
