/*
 * Loads an old deed file into typed paragraph items, the paragraph format and a list of statistics
 * numbers. ParseOld reads each line and switches on its first field: wersja, format and statystyka
 * lines set header values, and any other line goes to Akapit, which splits it again by item kind.
 * Any exception while parsing clears the items and statistics. In that case wersja stays 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace FENLETEC.Classes
{
    /// <summary>
    /// Item lines start with these names as text, so renaming a member stops old files from
    /// loading.
    /// </summary>
    public enum RodzajAkapituEnum { Dane, DodatkoweDane, Wnioskujący, Osoba, Paragraf, InneDane, Oplata, Tekst }
    public enum FormatParagrafuEnum { center_p, left_p, paragraf_nastepny_pod_tym, center_par, left_par, bez_numeracji }
    public enum WyrownanieAkapituType { lewostronne, center }
    public enum RodzajOplatyType { oplata_sadowa, oplata_skarbowa, oplata_zakw, pozycja_notarialna, oplata_pcc, oplata_sd, kwota_notarialna, wartosc_notarialna, oplata_vat, pozycja_suma }

    /// <summary>
    /// Item of an old deed file; items of the kinds Dane, DodatkoweDane, Wnioskujący and InneDane
    /// carry their text only.
    /// </summary>
    public class OldAkapitBase
    {
        public RodzajAkapituEnum Typ;
        public string Text = "";

        public OldAkapitBase(RodzajAkapituEnum typ)
        {
            Typ = typ;
        }
    }

    public class AkapitOsoba : OldAkapitBase
    {
        public string TextNaglowka = "";
        public AkapitOsoba() : base(RodzajAkapituEnum.Osoba) { }
    }

    public class AkapitParagraf : OldAkapitBase
    {
        public WyrownanieAkapituType Wyrownanie;
        public bool DoRep;
        public AkapitParagraf() : base(RodzajAkapituEnum.Paragraf) { }
    }

    public class AkapitOplata : OldAkapitBase
    {
        public RodzajOplatyType Rodzaj;
        public decimal Kwota;
        public AkapitOplata() : base(RodzajAkapituEnum.Oplata) { }
    }

    public class AkapitText : OldAkapitBase
    {
        public WyrownanieAkapituType Wyrownanie;
        public int Wciecie1Lini;
        public AkapitText() : base(RodzajAkapituEnum.Tekst) { }
    }

    /// <summary>
    /// Old deed file (*.akt, *.not): UTF-8 text, one line a record, fields separated by '|', the
    /// last field of a line taking the rest of it (README, "Old deed files"). A file that cannot be
    /// read leaves wersja at 0, which the import refuses.
    /// </summary>
    public class OldDocument
    {
        /// <summary>
        /// Stays 0 unless every line parsed; it is set only after the loop ends.
        /// </summary>
        public int wersja;
        public FormatParagrafuEnum FormatParagrafu;
        public List<OldAkapitBase> Akapity = new List<OldAkapitBase>();
        public List<int> Statystyka = new List<int>();

        public void ParseOld(string path)
        {
            // This is outside the try, so a missing or unreadable file throws to the caller
            // instead of leaving wersja at 0.
            string[] linie = File.ReadAllLines(path);
            // The reset lets the same object be reused for another file without mixing in old
            // items.
            wersja = 0;
            FormatParagrafu = FormatParagrafuEnum.center_p;
            Akapity.Clear();
            Statystyka.Clear();
            try
            {
                // The version is kept locally until the loop ends, so a later bad line still
                // leaves wersja at 0.
                int w = 0;
                foreach (string linia in linie)
                {
                    if (linia.Trim() == "")
                        continue;
                    // This split is only used to read the tag and the header fields. Item lines
                    // are split again in Akapit with a limit.
                    string[] p = linia.Split('|');
                    switch (p[0])
                    {
                        case "wersja":
                            w = int.Parse(p[1]);
                            break;
                        case "format":
                            FormatParagrafu = (FormatParagrafuEnum)Enum.Parse(typeof(FormatParagrafuEnum), p[1]);
                            break;
                        case "statystyka":
                            // All fields after the tag are integers; for example,
                            // "statystyka|4|0|2" adds 4, 0 and 2.
                            for (int i = 1; i < p.Length; i++)
                                Statystyka.Add(int.Parse(p[i]));
                            break;
                        default:
                            // An unknown tag makes Enum.Parse throw, and the file is rejected in
                            // the catch below.
                            Akapity.Add(Akapit((RodzajAkapituEnum)Enum.Parse(typeof(RodzajAkapituEnum), p[0]), linia));
                            break;
                    }
                }
                wersja = w;
            }
            catch (Exception)
            {
                Akapity.Clear();
                Statystyka.Clear();
            }
        }

        private static OldAkapitBase Akapit(RodzajAkapituEnum typ, string linia)
        {
            string[] p;
            switch (typ)
            {
                case RodzajAkapituEnum.Osoba:
                    // The limit of 3 lets the text contain '|'. For example, "Osoba|A|b|c" gives
                    // the header "A" and the text "b|c".
                    p = linia.Split(new char[] { '|' }, 3);
                    return new AkapitOsoba { TextNaglowka = p[1], Text = p[2] };
                case RodzajAkapituEnum.Paragraf:
                    p = linia.Split(new char[] { '|' }, 4);
                    // Any nonzero integer sets DoRep to true.
                    return new AkapitParagraf { Wyrownanie = (WyrownanieAkapituType)Enum.Parse(typeof(WyrownanieAkapituType), p[1]), DoRep = int.Parse(p[2]) != 0, Text = p[3] };
                case RodzajAkapituEnum.Oplata:
                    p = linia.Split(new char[] { '|' }, 4);
                    // Amounts use invariant culture with no thousands separators, so "1234.50"
                    // parses but "1,234.50" throws and rejects the file.
                    return new AkapitOplata { Rodzaj = (RodzajOplatyType)Enum.Parse(typeof(RodzajOplatyType), p[1]), Kwota = decimal.Parse(p[2], NumberStyles.Number & ~NumberStyles.AllowThousands, CultureInfo.InvariantCulture), Text = p[3] };
                case RodzajAkapituEnum.Tekst:
                    p = linia.Split(new char[] { '|' }, 4);
                    return new AkapitText { Wyrownanie = (WyrownanieAkapituType)Enum.Parse(typeof(WyrownanieAkapituType), p[1]), Wciecie1Lini = int.Parse(p[2]), Text = p[3] };
                default:
                    // Covers Dane, DodatkoweDane, Wnioskujący and InneDane. A line with no '|' has
                    // no p[1], and the resulting exception is caught in ParseOld.
                    p = linia.Split(new char[] { '|' }, 2);
                    return new OldAkapitBase(typ) { Text = p[1] };
            }
        }
    }
}
