using System;
using System.Collections.Generic;
using System.Linq;
using MySQLDriverCS;

namespace FENLETEC.DataBase
{
    /// <summary>
    /// Zestaw zapytań do bazy danych
    /// </summary>
    public sealed class Queries:System.Collections.Generic.List<string>
    {
        public Queries()
        {
        }

        /// <summary>
        /// Zestaw zapytań do bazy danych
        /// </summary>
        public Queries(string query)
        {
            this.Add(query);
        }

        /// <summary>
        /// Zestaw zapytań do bazy danych
        /// </summary>
        public Queries(string[] queries)
        {
            base.AddRange(queries);
        }

        /// <summary>
        /// Zestaw zapytań do bazy danych
        /// </summary>
        public Queries(Queries queries)
        {
            // Goes straight to List.AddRange, so this constructor does not apply the null check
            // that AddRange(Queries) does.
            base.AddRange(queries);
        }


        /// <summary>
        /// Validates every element before adding any, so a single null entry leaves this list
        /// unchanged and throws.
        /// </summary>
        public void AddRange(Queries queries)
        {

            for (int i = 0; i < queries.Count; i++)
            {
                if (queries[i] == null)
                {
                    throw new Exception("Queries: Kwerendy muszą być typu 'string'. Obecny typ to - null");
                }
            }

            base.AddRange(queries.ToArray());
        }

      


    }
}
