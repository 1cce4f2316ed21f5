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
        /// <summary>
        /// Wartości parametrów @p0, @p1... zapytania o danym indeksie
        /// </summary>
        private Dictionary<int, object[]> wartosci = new Dictionary<int, object[]>();

        public Queries()
        {
        }

        /// <summary>
        /// Zestaw zapytań do bazy danych
        /// </summary>
        public Queries(string query, params object[] wartosci)
        {
            this.Add(query, wartosci);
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
            this.wartosci = new Dictionary<int, object[]>(queries.wartosci);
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

            foreach (KeyValuePair<int, object[]> w in queries.wartosci)
                this.wartosci[this.Count + w.Key] = w.Value;
            base.AddRange(queries.ToArray());
        }

        /// <summary>
        /// Dodaje zapytanie z wartościami jego parametrów @p0, @p1...
        /// </summary>
        public void Add(string query, params object[] wartosci)
        {
            this.wartosci[this.Count] = wartosci;
            base.Add(query);
        }

        /// <summary>
        /// Wartości parametrów zapytania o danym indeksie
        /// </summary>
        public object[] Wartosci(int index)
        {
            object[] w;
            return this.wartosci.TryGetValue(index, out w) ? w : new object[0];
        }

      


    }
}
