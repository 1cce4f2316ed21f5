using FENLETEC.DB;

// The tests drive modal dialogs from timers on one desktop: they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FENLETEC.Tests
{
    /// <summary>The MariaDB that db/start.sh starts.</summary>
    static class Db
    {
        public const string Serwer = "127.0.0.1";
        public static readonly string Baza = System.Environment.GetEnvironmentVariable("FENLETEC_TEST_DB") ?? "fenletec";

        public static BD Open()
        {
            BD.SBD = new BD(Serwer, Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo);
            return BD.SBD;
        }
    }
}
