/*
 * Serves single cells of a paged SQL result by keeping a window of rows as strings, starting at
 * absolute row firstItem, and fetching pages from the database as reads move. getCachePart builds
 * each page's query from the select, where and order parts, placing a LIMIT clause at a <LIMIT>
 * marker or at the end, and refreshes RowCount with the count query on every fetch. GetCellValue
 * grows, trims or replaces the window around the requested row before reading from it, and Refresh
 * drops the window so the next read starts again at row 0. The SQL parts and a nonzero PageSize
 * must be set before the first read.
 */
using System;
using System.Data;
using FENLETEC.DB;
using FENLETEC.Classes.Configuration;

namespace FENLETEC.Classes.BasicData.Bazowe
{
    public class PagedDataDBBase
    {
        /// <summary>
        /// Rows of the current window, one string per column; cache[0] is absolute row firstItem.
        /// </summary>
        private string[][] cache;
        private int firstItem;

        /// <summary>
        /// May hold &lt;LIMIT&gt; and &lt;WHERE&gt; markers that getCachePart replaces; where a
        /// marker is absent, the matching part is appended instead.
        /// </summary>
        public string SQLSelectQuery = "";
        public string SQLSelectWherePart = "";
        public string SQLSelectOrderPart = "";
        public string SQLCountQuery = "";
        /// <summary>
        /// Rows per fetch and the step by which the window moves; it is also a divisor in
        /// GetCellValue, so it must not be zero.
        /// </summary>
        public int PageSize;
        public int PageAddBorderSize;
        public int PageDelBorderSize;
        /// <summary>
        /// Total reported by SQLCountQuery, renewed on every fetch; rows at or past it read as
        /// "brak".
        /// </summary>
        public int RowCount;

        public PagedDataDBBase()
        {
           this.RowCount = 0;
        }

        private string[][] getCachePart(int start)
        {
            BD db;
            string query;
            DataTable dt;
            string[][] output;
            // A negative start returns no rows without touching the database.
            if (start < 0)
            {
                return new string[0][];
            }
            db = new BD(RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo);
            this.RowCount = Convert.ToInt32(db.ExQueryScalar(SQLCountQuery + " "+this.SQLSelectWherePart+";"));
            // MySQL offset, count form: start 400 with PageSize 200 gives LIMIT 400, 200.
            string limit = "LIMIT " + start.ToString() + ", " + this.PageSize.ToString();
            if (SQLSelectQuery.IndexOf("<LIMIT>") > -1)
            {
                if (SQLSelectQuery.IndexOf("<WHERE>") > -1)
                {
                    query = SQLSelectQuery.Trim().Replace("<LIMIT>", limit).Replace("<WHERE>", this.SQLSelectWherePart)+" "+this.SQLSelectOrderPart.Trim()+";";
                }
                else
                {
                    query = this.SQLSelectQuery.Trim().Replace("<LIMIT>", limit)+" "+this.SQLSelectWherePart.Trim()+" "+this.SQLSelectOrderPart.Trim()+";";
                }
            }
            else
            {
                if (SQLSelectQuery.IndexOf("<WHERE>") > -1)
                {
                    query = this.SQLSelectQuery.Trim().Replace("<WHERE>", this.SQLSelectWherePart) + " "+this.SQLSelectOrderPart.Trim()+" "+limit+";";
                }
                else
                {
                    query = this.SQLSelectQuery.Trim()+" "+ this.SQLSelectWherePart.Trim()+" "+this.SQLSelectOrderPart.Trim()+" "+limit+";";
                }
            }

            dt = db.ExQueryDT(query);
            output = new string[dt.Rows.Count][];
            int i;
            int j;
            for (i = 0; i < dt.Rows.Count; i++)
            {
                output[i] = new string[dt.Columns.Count];
                for (j = 0; j < dt.Columns.Count; j++)
                {
                    output[i][j] = dt.Rows[i][j].ToString();
                }
            }
            db.Dispose();
            dt.Dispose();
            return output;
        }

        public string GetCellValue(int row, int col)
        {
            if (this.cache != null)
            {
                if (row >= this.firstItem && row < this.firstItem + this.cache.GetLength(0))
                {
                    // Near the window's start, and past PageAddBorderSize in absolute terms, the
                    // page before the window is fetched and prepended: with firstItem 400,
                    // PageSize 200 and PageAddBorderSize 50, row 420 fetches rows 200 to 399 and
                    // firstItem becomes 200.
                    if (row < this.firstItem + this.PageAddBorderSize && row > this.PageAddBorderSize)
                    {
                        string[][] tmp;

                        tmp = new string[this.cache.GetLength(0) + this.PageSize][];
                        Array.Copy(getCachePart(this.firstItem - this.PageSize), 0, tmp, 0, this.PageSize);
                        Array.Copy(this.cache, 0, tmp, this.PageSize, this.cache.GetLength(0));
                        this.cache = tmp;
                        this.firstItem -= this.PageSize;
                    }
                    else if (row > this.firstItem + this.PageDelBorderSize)
                    {
                        string[][] tmp;

                        tmp = new string[this.cache.GetLength(0) - this.PageSize][];
                        Array.Copy(this.cache, this.PageSize, tmp, 0, tmp.GetLength(0));
                        this.cache = tmp;
                        this.firstItem += this.PageSize;
                    }
                    // Near the window's end, and only when RowCount shows rows beyond the page
                    // holding row, the next page is appended: row 390 with PageSize 200 needs
                    // RowCount above 400.
                    if (row > this.firstItem + this.cache.GetLength(0) - this.PageAddBorderSize && this.RowCount > ((row / this.PageSize) + 1) * this.PageSize)
                    {
                        string[][] cachePart;
                        string[][] tmp;

                        cachePart = this.getCachePart(this.firstItem + this.cache.GetLength(0));
                        tmp = new string[cachePart.GetLength(0)+this.cache.GetLength(0)][];
                        Array.Copy(this.cache, 0, tmp, 0, this.cache.GetLength(0));
                        Array.Copy(cachePart, 0, tmp, this.cache.GetLength(0), cachePart.GetLength(0));
                        this.cache = tmp;
                    }
                    else if (this.cache.GetLength(0) > this.PageSize && row < this.firstItem + this.cache.GetLength(0) - this.PageDelBorderSize)
                    {
                        string[][] tmp;

                        // Trims to the largest multiple of PageSize below the length: 400 rows
                        // become 200, and so do 350.
                        tmp = new string[((this.cache.GetLength(0) - 1) / this.PageSize) * this.PageSize][];
                        Array.Copy(this.cache, 0, tmp, 0, tmp.GetLength(0));
                        this.cache = tmp;
                    }
                }
                else
                {
                    // Row outside the window: reload the page holding it, aligned to PageSize, so
                    // row 450 with PageSize 200 starts at 400.
                    this.firstItem = (row / this.PageSize) * this.PageSize;
                    this.cache = this.getCachePart(this.firstItem);
                }
            }
            else
            {
                // The first read after construction or Refresh always loads from row 0, whatever
                // row is asked.
                this.cache = this.getCachePart(0);
                this.firstItem = 0;
            }
            if (row < this.firstItem || row >= this.firstItem + this.cache.GetLength(0))
            {
                // If the adjustments still leave row outside the window, the window reloads on a
                // 200-row boundary, so row 450 starts it at 400.
                this.firstItem = (row / 200) * 200;
                this.cache = this.getCachePart((row / 200) * 200);
            }
            // Checked after fetching, so RowCount is current; columns above 6 are never read.
            if (col > 6 || row < 0 || row >= this.RowCount)
            {
                return "brak";
            }
            return cache[row - firstItem][col];
        }

        /// <summary>
        /// The next read reloads from row 0 and, since every fetch reruns SQLCountQuery, renews
        /// RowCount too.
        /// </summary>
        public void Refresh()
        {
            this.cache = null;
        }
    }
}
