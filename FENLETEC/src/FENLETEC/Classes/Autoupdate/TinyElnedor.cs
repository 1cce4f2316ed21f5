/*
 * Queries a PostgreSQL licence database through Npgsql. Each method builds its own connection from
 * Serwer, opens it and closes it in a finally block, so calls share no connection. Errors are
 * swallowed: the online check returns false and the licence lookups return an empty array.
 */
using System;
using FENLETEC.DB;
using System.Windows.Forms;
using Npgsql;
using System.Data;

namespace FENLETEC.Classes.Autoupdate
{
    public class TinyElnedor
    {
        /// <summary>
        /// The licence server's host: the PostgreSQL server (port 5432, database licencje) that the methods below ask.
        /// </summary>
        public static string Serwer = "erp.example";

        public bool IsTinyOnline()
        {
            // The result depends only on whether Open succeeds, and any exception gives false.
            NpgsqlConnection connect = new NpgsqlConnection("Server=" + Serwer + ";Port=5432;User Id=USER_PLACEHOLDER;Password=PASSWORD_PLACEHOLDER;Database=licencje;");
            bool IsOnline = false;
            try
            {
                connect.Open();
                IsOnline = true;
            }
            catch
            {
            }
            finally
            {
                connect.Close();
            }
            return IsOnline;
        }


        public string[] GetAvaibleLicenses(string id, string nip, string produkt)
        {
            // Starts empty and is replaced only when rows come back, so the caller gets an empty
            // array on no match or on any error, never a null array.
            string[] lic = new string[0];
            
            NpgsqlConnection connect = new NpgsqlConnection("Server=" + Serwer + ";Port=5432;User Id=USER_PLACEHOLDER;Password=PASSWORD_PLACEHOLDER;Database=licencje;");
            try
            {
                connect.Open();
                // One command runs three statements. It drops any leftover temporary t1, fills t1
                // with the ids of the category named in the query, then selects the partner
                // categories whose parent is one of those ids. Only the SELECT yields rows for the
                // adapter.
                NpgsqlCommand command = new NpgsqlCommand("DROP TABLE IF EXISTS t1;CREATE TEMPORARY TABLE t1 AS SELECT id FROM res_partner_category WHERE name = 'NOTARIS-AKT-3';SELECT res_partner.name, res_partner_category.id, res_partner_category.name AS name1, res_partner_category.parent_id FROM res_partner_category_rel INNER JOIN res_partner ON res_partner_category_rel.partner_id = res_partner.id INNER JOIN res_partner_category ON  res_partner_category_rel.category_id = res_partner_category.id INNER JOIN t1 ON t1.id = res_partner_category.parent_id WHERE res_partner.ref = '5449' AND replace(replace(res_partner.vat, '-', ''), ' ', '') LIKE('%0000000000%');", connect);
                try
                {
                    NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(command);
                    DataTable tab = new DataTable();
                    adapter.Fill(tab);
                    if (tab.Rows.Count > 0)
                    {
                        lic = new string[tab.Rows.Count];
                        for (int i = 0; i < lic.Length; i++)
                        {
                            // Reads the category name column, and "as string" turns a database
                            // NULL into a null entry.
                            lic[i] = tab.Rows[i]["name1"] as string;
                        }
                    }
                }
                catch (Exception e)
                {

                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                connect.Close();
            }
            return lic;
        }

        public string[] GetAvaibleLicensesTMP(string nip, string produkt)
        {
            string[] lic = new string[0];

            // Same three-statement query as above, except that the VAT filter takes the caller's
            // nip as a bound parameter.
            NpgsqlConnection connect = new NpgsqlConnection("Server=" + Serwer + ";Port=5432;User Id=USER_PLACEHOLDER;Password=PASSWORD_PLACEHOLDER;Database=licencje;");
            try
            {
                connect.Open();
                NpgsqlCommand command = new NpgsqlCommand("DROP TABLE IF EXISTS t1;CREATE TEMPORARY TABLE t1 AS SELECT id FROM res_partner_category WHERE name = 'NOTARIS-AKT-3';SELECT res_partner.name, res_partner_category.id, res_partner_category.name AS name1, res_partner_category.parent_id FROM res_partner_category_rel INNER JOIN res_partner ON res_partner_category_rel.partner_id = res_partner.id INNER JOIN res_partner_category ON  res_partner_category_rel.category_id = res_partner_category.id INNER JOIN t1 ON t1.id = res_partner_category.parent_id WHERE replace(replace(res_partner.vat, '-', ''), ' ', '') LIKE('%' || :nip || '%');", connect);
                // Dashes and spaces are stripped here and in SQL, and the match is a substring
                // match: "123-45" becomes "12345" and matches any VAT containing it. A nip that is
                // empty after stripping matches every non-null VAT. A null nip throws at this
                // line, and the outer catch returns an empty array.
                command.Parameters.AddWithValue("nip", nip.Replace("-", "").Replace(" ", ""));
                try
                {
                    NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(command);
                    DataTable tab = new DataTable();
                    adapter.Fill(tab);
                    if (tab.Rows.Count > 0)
                    {
                        lic = new string[tab.Rows.Count];
                        for (int i = 0; i < lic.Length; i++)
                        {
                            lic[i] = tab.Rows[i]["name1"] as string;
                        }
                    }
                }
                catch (Exception e)
                {

                }
            }
            catch (Exception e)
            {
                lic = new string[0];
            }
            finally
            {
                connect.Close();
            }
            return lic;
        }

    }   
}
