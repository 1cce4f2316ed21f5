/*
 * Builds, stores and reads licence keys made only of decimal digits, and registers licences in the
 * background. Szyfruj scrambles the digit order with an insertion walk and then adds key digits
 * modulo 10; DeSzyfruj undoes the addition and then the walk. A key joins the cleaned tax number,
 * the Windows directory creation timestamp from GetDataDir and an expiry date, and is written to
 * license.key. RegisterHidden asks an online service which licence types each stored service
 * provider has, writes the matching key and mails a notice to a fixed licensing address.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;
using System.Management;
using System.Windows.Forms;
using System.Reflection;
using FENLETEC.DB;
using FENLETEC.Classes.Configuration;
using FENLETEC.Classes.Autoupdate;
using FENLETEC.Classes.Internet;
using System.Data;

namespace FENLETEC.Classes
{
    public class Licencja
    {
        /// <summary>
        /// Both strings must be digits only, since each character is parsed with Convert.ToInt16,
        /// which throws otherwise. The first loop inserts each character at i2 and moves i2 two
        /// places on, wrapping by the new length: for 1234 the insert positions are 0, 0, 0, 2,
        /// giving 3241. The second loop adds the key digit at the same position, cycling through
        /// the key, modulo 10: 3241 with key 1 gives 4352.
        /// </summary>
        public static string Szyfruj(string input, string szyfrator)
        {
            string output = "";
            int j = 0;
            int i2 = 0;
            int l = input.Length;
            while (output.Length < l)
            {
                output = output.Insert(i2, input.Substring(j, 1));
                i2 = i2 + 2;
                j++;
                i2 %= output.Length;
            }
            string str = output;
            char[] array = str.ToCharArray();
            for (int i = 0; i < array.Length; ++i)
            {
                int l1 = Convert.ToInt16(array[i].ToString());
                int l2 = Convert.ToInt16(szyfrator[i % szyfrator.Length].ToString());
                int l3 = (l1 + l2) % 10;
                array[i] = l3.ToString().ToCharArray()[0];
            }
            str = "";
            for (int i = 0; i < array.Length; ++i)
                str += array[i];
            return str;
        }
        /// <summary>
        /// Reverses Szyfruj with the same key: it first subtracts each key digit, adding 10 before
        /// the modulo so the result is never negative (4 minus 1 gives (14-1)%10 = 3), then undoes
        /// the scrambling.
        /// </summary>
        public static string DeSzyfruj(string input, string szyfrator)
        {
            char[] array = input.ToCharArray();
            for (int i = 0; i < array.Length; ++i)
            {
                int l1 = Convert.ToInt16(array[i].ToString());
                int l2 = Convert.ToInt16(szyfrator[i % szyfrator.Length].ToString());
                int l3 = ((l1 + 10) - l2) % 10;
                array[i] = l3.ToString().ToCharArray()[0];
            }
            string str = "";
            for (int i = 0; i < array.Length; ++i)
                str += array[i];
            string output = "";
            // Replays Szyfruj's insertion walk over the same length only to find i3, the position
            // where the last character was inserted.
            int j = 0;
            int i2 = 0;
            int l = str.Length;
            int i3 = 0;
            while (output.Length < l)
            {
                output = output.Insert(i2, str.Substring(j, 1));
                i3 = i2;
                i2 = i2 + 2;
                j++;
                i2 %= output.Length;
            }
            // Unwinds from the last insertion backwards: the character at i3 is the latest
            // inserted, so it is prepended and removed, and i3 steps back two places, wrapping by
            // the shorter length. For 3241, i3 starts at 2 and the characters taken are 4, 3, 2,
            // 1, rebuilding 1234.
            output = "";
            while (output.Length < l)
            {
                output = output.Insert(0, str.Substring(i3, 1));
                str = str.Remove(i3, 1);
                // Positions 1 and 0 wrap to the end of the remaining string, mirroring the wrap in
                // the forward walk.
                if (i3 == 1)
                    i3 = str.Length - 1;
                else if (i3 == 0)
                    i3 = str.Length - 2;
                else
                    i3 -= 2;

                // A negative index occurs when one character is left and i3 was 0; it is set back
                // to 0.
                if (i3 < 0)
                    i3 = 0;
            }
           return output;
        }
        /// <summary>
        /// UTC creation time of the Windows directory as 14 digits (yyyyMMddHHmmss); used as a
        /// per-installation part of generated keys and as padding for the hardware string.
        /// </summary>
        public static string GetDataDir()
        {
            return new DirectoryInfo(Environment.GetEnvironmentVariable("windir")).CreationTimeUtc.ToString("yyyyMMddHHmmss");
        }
        /// <summary>
        /// Joins the board serial number, product and manufacturer with the id of every processor
        /// reported by WMI, then reduces the text to exactly 24 digits.
        /// </summary>
        private string MainBoardSerialNumber()
        {
            string s = "";
            string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz";
            ManagementClass mc = new ManagementClass("Win32_BaseBoard");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                s += mo.Properties["SerialNumber"].Value.ToString();
                s += mo.Properties["Product"].Value.ToString();
                s += mo.Properties["Manufacturer"].Value.ToString();
            }
            mc = new ManagementClass("Win32_Processor");
            moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                s += mo.Properties["ProcessorId"].Value.ToString();
            }
            char[] znakis = s.ToCharArray();
            int i = s.Length;
            // From the end backwards, each non-digit becomes its index in alphabet modulo 10 (A
            // gives 0, K gives 0, a gives 6); any other character becomes 0.
            while (i > 0)
            {
                i--;
                if (s[i] != '0' && s[i] != '1' && s[i] != '2' && s[i] != '3' && s[i] != '4' && s[i] != '5' && s[i] != '6' && s[i] != '7' && s[i] != '8' && s[i] != '9')
                {
                    bool isIn = false;
                    int j = 0;
                    while (j < alphabet.Length)
                    {
                        if (znakis[i] == alphabet[j])
                        {
                            znakis[i] = (j % 10).ToString()[0];
                            isIn = true;
                            break;
                        }
                        j++;
                    }
                    if (isIn == false)
                    {
                        znakis[i] = '0';
                    }
                }
            }
            s = "";
            foreach(char c in znakis)
            {
                s += c;
            }

            // Short results are padded with GetDataDir-style timestamp digits taken from the last
            // one backwards; 22 digits get the units and then the tens digit of the seconds.
            if (s.Length < 24)
            {
                string x = new DirectoryInfo(Environment.GetEnvironmentVariable("windir")).CreationTimeUtc.ToString("yyyyMMddHHmmss");
                int j = x.Length - 1;
                while (s.Length < 24)
                {
                    s += x[j];
                    j--;
                }
            }
            if (s.Length > 24)
            {
                s = s.Substring(0,24);
            }
            return s;
        }
        /// <summary>
        /// Reads only the first line of license.key in the given directory; a missing or empty
        /// file, or any read error, yields an empty string.
        /// </summary>
        public static string LoadKeyFromFile(string pathDir)
        {
            string readedKey = "";
            try
            {
                if (File.Exists(pathDir + @"\license.key"))
                {
                    StreamReader sr = new StreamReader(pathDir + @"\license.key");
                    readedKey = sr.ReadLine();
                    if (readedKey == null)
                        readedKey = "";
                    sr.Close();
                }
                return readedKey;
            }
            catch (Exception)
            {
            }
            return readedKey;
        }

        /// <summary>
        /// Creates or overwrites license.key with the key as a single line; any exception gives
        /// false.
        /// </summary>
        public static bool SaveKeyToFile(string pathDir, string key)
        {
            try
            {
                StreamWriter sw = new StreamWriter(pathDir + @"\license.key");
                sw.WriteLine(key);
                sw.Close();
                return true;
            }
            catch (Exception)
            { }

            return false;
        }

        /// <summary>
        /// Writes one line per key, each passed through Szyfruj with the fixed digit key when szyfr
        /// is set; a key with non-digits then makes Szyfruj throw, and the method returns false.
        /// </summary>
        public static bool SaveKeyToFile(string pathDir, string[] keys, bool szyfr)
        {
            try
            {
                StreamWriter sw = new StreamWriter(pathDir + @"\license.key");
                for (int nr = 0; nr < keys.Length; nr++)
                {
                    if (szyfr)
                        sw.WriteLine(Szyfruj(keys[nr], "00000000000000000000000000000000"));
                    else
                        sw.WriteLine(keys[nr]);
                }
                sw.Close();
                return true;
            }
            catch (Exception)
            { }

            return false;
        }

        public static bool SaveKeyToFile(string pathDir, string key, bool szyfr)
        {
            return SaveKeyToFile(pathDir, new string[] { key }, szyfr);
        }

        /// <summary>
        /// No key is written unless the database answers, using Repertorium settings when the entry
        /// assembly name contains that word and the editor settings otherwise. The key is the tax
        /// number without dashes and spaces, the 14-digit GetDataDir value and the date okres
        /// months ahead as yyyyMMdd, saved scrambled to EdytorConfiguration.SavePath. Example:
        /// 123-456-78-90 with okres 6 gives 10 + 14 + 8 = 32 digits.
        /// </summary>
        public static bool GenSaweKeyToFile(string nip, int okres)
        {
            string sDir = GetDataDir();
            Assembly a = Assembly.GetEntryAssembly();
            // Sprawdzanie połączenia w najczęściej używanych programach
            if (a != null && a.FullName.IndexOf("Repertorium") > -1)
            {
                if (!BD.CheckConnection(RepertoriumConfiguration.IP, RepertoriumConfiguration.Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo))
                    return false;
            }
            else
            {
                if (!BD.CheckConnection(EdytorConfiguration.Edytor.Ip, EdytorConfiguration.Edytor.Baza, BD.DomyslnyUzytkownik, BD.DomyslneHaslo))
                    return false;
            }
            return Licencja.SaveKeyToFile(EdytorConfiguration.SavePath, nip.Replace("-", "").Replace(" ", "") + GetDataDir() + DateTime.Now.AddMonths(okres).ToString("yyyyMMdd"), true);
        }
        /// <summary>
        /// Does nothing unless the online service answers. It collects every uslugodawca row whose
        /// NIP is longer than nine characters, with a description made of id, names, address and
        /// mail, then asks the service which licence types each NIP has. The first matching type
        /// writes a key (six months for MAINTENANCE and GIIF, one month for DEMO) and ends both
        /// loops, so at most one provider is registered per call. The result tells whether such a
        /// type was found and the notice sent.
        /// </summary>
        public static bool RegisterHidden()
        {
            bool wyslij = false;
            string wiadomosc = "";
            string mail = "nomail@licensing.example";
            TinyElnedor ti = new TinyElnedor();
            if (ti.IsTinyOnline())
            {
                try
                {
                    List<NipImieNaz> nips = new List<NipImieNaz>(10);
                    DataTable uslugodawcy = BD.SBD.ExQueryDT("SELECT id_uslugodawcy, NIP, imie, nazwisko, nazwa, adres, mail FROM uslugodawca");
                    foreach (DataRow uslugodawca in uslugodawcy.Rows)
                    {
                        string nazwa = "";
                        nazwa += "ID:" + uslugodawca["id_uslugodawcy"].ToString() + " " + uslugodawca["imie"].ToString() + " " + uslugodawca["nazwisko"].ToString() + " " + uslugodawca["nazwa"].ToString() + " " + uslugodawca["adres"].ToString() + " " + uslugodawca["mail"].ToString();
                        string nip = uslugodawca["NIP"].ToString();
                        if (nip.Length > 9)
                        {
                            nips.Add(new NipImieNaz(nip, nazwa, mail));
                        }
                    }
                    if (nips.Count > 0)
                    {
                        foreach (NipImieNaz nipImieNaz in nips)
                        {
                            ti.IsTinyOnline();
                            string[] avaibles = ti.GetAvaibleLicensesTMP(nipImieNaz.NIP, "");
                            // The sender is the entry's Mail when Walidacja.SprawdzEmail accepts
                            // it, otherwise the fixed placeholder address.
                            if (Walidacja.SprawdzEmail(nipImieNaz.Mail))
                                mail = nipImieNaz.Mail;
                            else
                                mail = "nomail@licensing.example";

                            foreach (string aval in avaibles)
                            {
                                switch (aval)
                                {
                                    // A resignation registers nothing; the loop moves on to the
                                    // next licence type.
                                    case "REZYGNACJA":
                                        break;
                                    // Only this case adds lines to the notice; DEMO and GIIF send
                                    // just the closing text.
                                    case "MAINTENANCE":
                                        GenSaweKeyToFile(nipImieNaz.NIP, 6);
                                        wiadomosc += "AUTOREJESTRACJA:\r\n";
                                        wiadomosc += "NIP: " + nipImieNaz.NIP + " - " + nipImieNaz.Nazwa + "\r\n";
                                        wyslij = true;
                                        break;
                                    case "DEMO":
                                        GenSaweKeyToFile(nipImieNaz.NIP, 1);
                                        wyslij = true;
                                        break;
                                    case "GIIF":
                                        GenSaweKeyToFile(nipImieNaz.NIP, 6);
                                        wyslij = true;
                                        break;
                                }
                                // Stops after the first licence type that triggered a key write.
                                if (wyslij)
                                    break;
                            }
                            if (wyslij)
                                break;
                        }
                    }
                }
                catch
                {
                }
                // Added even if querying failed, but the notice is sent only if wyslij was set
                // before the failure.
                wiadomosc += "Rejestracja w tle";
                wiadomosc += "Wersja aplikacji: " + AKTVersion.ActualVersion;
            }
            else
                wyslij = false;

            if (wyslij)
                Mail.Send(mail, new string[] { "licenses@licensing.example" }, "Rejestracja Aplikacji Notaris wersja " + AKTVersion.ActualVersion, wiadomosc);

            return wyslij;
        }

        /// <summary>
        /// Carries the tax number, a readable description and the sender address of one service
        /// provider while RegisterHidden goes through the list.
        /// </summary>
        public class NipImieNaz
        {
            public string NIP;
            public string Nazwa;
            public bool Zarejestrowano;
            public string Mail;

            public NipImieNaz(string nip, string nazwa, string mail)
            {
                NIP = nip;
                Nazwa = nazwa;
                Mail = mail;
            }
        }
    }
}
