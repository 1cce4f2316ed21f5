-- ostatnie_id: DataBase/OstatnieId.cs and OstatnieId.Nieruchomosci.cs (single row of counters)
CREATE TABLE IF NOT EXISTS ostatnie_id (
  id_czynnosci BIGINT NOT NULL DEFAULT 1,
  id_oplaty BIGINT NOT NULL DEFAULT 1,
  id_klienta BIGINT NOT NULL DEFAULT 1,
  id_klienta_archiwum BIGINT NOT NULL DEFAULT 1,
  id_klienta_kasy BIGINT NOT NULL DEFAULT 1,
  id_xtb_klienta BIGINT NOT NULL DEFAULT 1,
  id_zalacznika BIGINT NOT NULL DEFAULT 1,
  numer_repertorium BIGINT NOT NULL DEFAULT 1,
  numer_aktu BIGINT NOT NULL DEFAULT 1,
  numer_faktury BIGINT NOT NULL DEFAULT 1,
  id_karty BIGINT NOT NULL DEFAULT 1,
  rodzina_oplat BIGINT NOT NULL DEFAULT 1,
  data_repertorium DATE DEFAULT NULL,
  id_zarzadcy BIGINT NOT NULL DEFAULT 1,
  id_wlasciciela BIGINT NOT NULL DEFAULT 1,
  id_osoby_zarzad BIGINT NOT NULL DEFAULT 1,
  id_dzialki BIGINT NOT NULL DEFAULT 1,
  id_przedmiotu BIGINT NOT NULL DEFAULT 1,
  id_uczestnika BIGINT NOT NULL DEFAULT 1,
  id_lokalu BIGINT NOT NULL DEFAULT 1,
  id_budynku BIGINT NOT NULL DEFAULT 1,
  id_obrazu BIGINT NOT NULL DEFAULT 1
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT INTO ostatnie_id (id_czynnosci, id_oplaty, id_klienta, id_klienta_archiwum, id_klienta_kasy, id_xtb_klienta, id_zalacznika, numer_repertorium, numer_aktu, numer_faktury, id_karty, rodzina_oplat, data_repertorium, id_zarzadcy, id_wlasciciela, id_osoby_zarzad, id_dzialki, id_przedmiotu, id_uczestnika, id_lokalu, id_budynku, id_obrazu)
SELECT 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, CURDATE(), 1, 1, 1, 1, 1, 1, 1, 1, 1 FROM DUAL
WHERE NOT EXISTS (SELECT 1 FROM ostatnie_id);

-- zarzadca: DataBase/OstatnieId.Nieruchomosci.cs (LastIdZarzadcy)
CREATE TABLE IF NOT EXISTS zarzadca (
  id_zarzadcy BIGINT NOT NULL PRIMARY KEY
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- czynnosc: DataBase/Czynnosc.cs (positional INSERT, 22 values), BasicData/CzynnoscRepertorium.cs, ListaCzynnosciRepertorium.cs, ListaOplat.cs, DataIntegrity.cs, 003 OperationList.cs
CREATE TABLE IF NOT EXISTS czynnosc (
  id_czynnosci BIGINT NOT NULL PRIMARY KEY,
  id_uslugodawcy BIGINT NOT NULL DEFAULT 0,
  id_zast_not BIGINT NOT NULL DEFAULT 0,
  id_ref_czy BIGINT NOT NULL DEFAULT 0,
  numer_repertorium VARCHAR(50) NOT NULL DEFAULT '',
  rodzina_oplat BIGINT NOT NULL DEFAULT 0,
  data DATE DEFAULT NULL,
  znacznik_czasu DATE DEFAULT NULL,
  strony TEXT,
  tresc LONGTEXT,
  potwierdzenie_odbioru TEXT,
  dane_faktury TEXT,
  uwagi TEXT,
  autor VARCHAR(255) NOT NULL DEFAULT '',
  komentarz TEXT,
  status VARCHAR(20) NOT NULL DEFAULT '',
  tytul TEXT,
  numer_aktu BIGINT NOT NULL DEFAULT 0,
  analiza_uwagi TEXT,
  analiza_opis TEXT,
  analiza_data DATE DEFAULT NULL,
  analiza_id_uslugodawcy BIGINT NOT NULL DEFAULT 0,
  KEY (numer_repertorium),
  KEY (data),
  KEY (status)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- oplata: BasicData/CzynnoscRepertorium.cs, ListaOplat.cs, PodatekStawkiDB.cs, usluga_w_plantosci.cs, DataIntegrity.cs
CREATE TABLE IF NOT EXISTS oplata (
  id_oplaty BIGINT NOT NULL PRIMARY KEY,
  id_czynnosci BIGINT NOT NULL DEFAULT 0,
  wartosc_przedmiotu DOUBLE NOT NULL DEFAULT 0,
  grupa_podatkowa INT NOT NULL DEFAULT 0,
  podatek_od_spadkow_i_darowizn DOUBLE NOT NULL DEFAULT 0,
  stawka_podatku DOUBLE NOT NULL DEFAULT 0,
  podatek_od_czynnosci_cywilnoprawnych DOUBLE NOT NULL DEFAULT 0,
  oplata_skarbowa DOUBLE NOT NULL DEFAULT 0,
  oplata_sadowa DOUBLE NOT NULL DEFAULT 0,
  oplata_za_druk_ksiegi_wieczystej DOUBLE NOT NULL DEFAULT 0,
  wynagrodzenie_notariusza DOUBLE NOT NULL DEFAULT 0,
  id_stawki INT NOT NULL DEFAULT 0,
  procent_podatku DOUBLE NOT NULL DEFAULT 0,
  podatek_vat DOUBLE NOT NULL DEFAULT 0,
  wplaty_na_rachunki_dysponentow DOUBLE NOT NULL DEFAULT 0,
  do_zestawienia_sd CHAR(1) NOT NULL DEFAULT 'N',
  do_zestawienia_pcc CHAR(1) NOT NULL DEFAULT 'N',
  pcc_od_s_kap CHAR(1) NOT NULL DEFAULT 'N',
  do_zestawienia_ug CHAR(1) NOT NULL DEFAULT 'N',
  do_zestawienia_os CHAR(1) NOT NULL DEFAULT 'N',
  do_zestawienia_odkw CHAR(1) NOT NULL DEFAULT 'N',
  id_klienta_do_sd BIGINT NOT NULL DEFAULT 0,
  id_klienta_do_pcc BIGINT NOT NULL DEFAULT 0,
  id_klienta_do_ug BIGINT NOT NULL DEFAULT 0,
  id_klienta_do_os BIGINT NOT NULL DEFAULT 0,
  id_klienta_do_odkw BIGINT NOT NULL DEFAULT 0,
  id_klienta_pl_os BIGINT NOT NULL DEFAULT 0,
  KEY (id_czynnosci)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- klient: BasicData/ListaKlientow.cs, ListaOplat.cs, 003 PricesForm.cs
CREATE TABLE IF NOT EXISTS klient (
  id_klienta BIGINT NOT NULL PRIMARY KEY,
  typ VARCHAR(10) NOT NULL DEFAULT '',
  imie VARCHAR(255) NOT NULL DEFAULT '',
  nazwisko VARCHAR(255) NOT NULL DEFAULT '',
  nazwa VARCHAR(255) NOT NULL DEFAULT '',
  ulica VARCHAR(255) NOT NULL DEFAULT '',
  numer_domu VARCHAR(50) NOT NULL DEFAULT '',
  numer_lokalu VARCHAR(50) NOT NULL DEFAULT '',
  kod_pocztowy VARCHAR(20) NOT NULL DEFAULT '',
  miejscowosc VARCHAR(255) NOT NULL DEFAULT '',
  kraj VARCHAR(100) NOT NULL DEFAULT '',
  obywatelstwo VARCHAR(100) NOT NULL DEFAULT '',
  mail VARCHAR(255) NOT NULL DEFAULT '',
  rodzaj INT NOT NULL DEFAULT 0,
  tel VARCHAR(100) NOT NULL DEFAULT '',
  fax VARCHAR(100) NOT NULL DEFAULT '',
  nip VARCHAR(50) NOT NULL DEFAULT '',
  pesel VARCHAR(50) NOT NULL DEFAULT '',
  regon VARCHAR(50) NOT NULL DEFAULT '',
  rodzaj_dokumentu_tozsamosci VARCHAR(10) NOT NULL DEFAULT '',
  numer_dokumentu_tozsamosci VARCHAR(100) NOT NULL DEFAULT '',
  numer_konta VARCHAR(100) NOT NULL DEFAULT '',
  numer_rejestru_sadowego VARCHAR(100) NOT NULL DEFAULT '',
  numer_swift VARCHAR(50) NOT NULL DEFAULT '',
  opis TEXT,
  dodatkowe_informacje TEXT,
  komentarz TEXT,
  walidacja VARCHAR(50) NOT NULL DEFAULT ''
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- klient_archiwum: BasicData/CzynnoscRepertorium.cs, ListaCzynnosciRepertorium.cs, usluga_w_plantosci.cs
CREATE TABLE IF NOT EXISTS klient_archiwum (
  id_klienta BIGINT NOT NULL PRIMARY KEY,
  typ VARCHAR(10) NOT NULL DEFAULT '',
  imie VARCHAR(255) NOT NULL DEFAULT '',
  nazwisko VARCHAR(255) NOT NULL DEFAULT '',
  nazwa VARCHAR(255) NOT NULL DEFAULT '',
  ulica VARCHAR(255) NOT NULL DEFAULT '',
  numer_domu VARCHAR(50) NOT NULL DEFAULT '',
  numer_lokalu VARCHAR(50) NOT NULL DEFAULT '',
  kod_pocztowy VARCHAR(20) NOT NULL DEFAULT '',
  miejscowosc VARCHAR(255) NOT NULL DEFAULT '',
  kraj VARCHAR(100) NOT NULL DEFAULT '',
  obywatelstwo VARCHAR(100) NOT NULL DEFAULT '',
  mail VARCHAR(255) NOT NULL DEFAULT '',
  rodzaj INT NOT NULL DEFAULT 0,
  tel VARCHAR(100) NOT NULL DEFAULT '',
  fax VARCHAR(100) NOT NULL DEFAULT '',
  nip VARCHAR(50) NOT NULL DEFAULT '',
  pesel VARCHAR(50) NOT NULL DEFAULT '',
  regon VARCHAR(50) NOT NULL DEFAULT '',
  rodzaj_dokumentu_tozsamosci VARCHAR(10) NOT NULL DEFAULT '',
  numer_dokumentu_tozsamosci VARCHAR(100) NOT NULL DEFAULT '',
  numer_konta VARCHAR(100) NOT NULL DEFAULT '',
  numer_rejestru_sadowego VARCHAR(100) NOT NULL DEFAULT '',
  numer_swift VARCHAR(50) NOT NULL DEFAULT '',
  opis TEXT,
  dodatkowe_informacje TEXT,
  komentarz TEXT,
  walidacja VARCHAR(50) NOT NULL DEFAULT '',
  KEY (nazwisko)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- powiazanie_czynnosc_klient: BasicData/CzynnoscRepertorium.cs, ListaCzynnosciRepertorium.cs, ListaKlientow.cs
CREATE TABLE IF NOT EXISTS powiazanie_czynnosc_klient (
  id_powiazania BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_czynnosci BIGINT NOT NULL DEFAULT 0,
  id_klienta BIGINT NOT NULL DEFAULT 0,
  KEY (id_czynnosci),
  KEY (id_klienta)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- rodzaj: BasicData/ListaDostepnychRodzajow.cs, ListaRodzajow.cs, CzynnoscRepertorium.cs
CREATE TABLE IF NOT EXISTS rodzaj (
  id_rodzaju BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  numer BIGINT NOT NULL DEFAULT 0,
  nazwa VARCHAR(255) NOT NULL DEFAULT '',
  status VARCHAR(20) NOT NULL DEFAULT 'AKTYWNY'
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT IGNORE INTO rodzaj (id_rodzaju, numer, nazwa, status) VALUES
  (3, 301, 'Numer statystyczny 301', 'AKTYWNY'),
  (4, 302, 'Numer statystyczny 302', 'AKTYWNY');

-- powiazanie_czynnosc_rodzaj: BasicData/ListaRodzajow.cs, CzynnoscRepertorium.cs
CREATE TABLE IF NOT EXISTS powiazanie_czynnosc_rodzaj (
  id_czynnosci BIGINT NOT NULL DEFAULT 0,
  id_rodzaju BIGINT NOT NULL DEFAULT 0,
  czy_nadrzedny TINYINT(1) NOT NULL DEFAULT 0,
  KEY (id_czynnosci)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- powiazanie_czynnosc_wypis: BasicData/CzynnoscRepertorium.cs, ListaCzynnosciRepertorium.cs
CREATE TABLE IF NOT EXISTS powiazanie_czynnosc_wypis (
  id_czynnosci BIGINT NOT NULL DEFAULT 0,
  id_wypisu BIGINT NOT NULL DEFAULT 0,
  KEY (id_czynnosci),
  KEY (id_wypisu)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- uslugodawca: DataBase/Uslugodawca.cs and BasicData/UslugodawcaDaneDB.cs (positional INSERT, 50 values), Licencja.cs, Repertorium.cs
CREATE TABLE IF NOT EXISTS uslugodawca (
  id_uslugodawcy BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  imie VARCHAR(255) NOT NULL DEFAULT '',
  nazwisko VARCHAR(255) NOT NULL DEFAULT '',
  nazwa VARCHAR(255) NOT NULL DEFAULT '',
  ulica VARCHAR(255) NOT NULL DEFAULT '',
  numer_domu VARCHAR(50) NOT NULL DEFAULT '',
  numer_lokalu VARCHAR(50) NOT NULL DEFAULT '',
  kod_pocztowy VARCHAR(20) NOT NULL DEFAULT '',
  poczta VARCHAR(255) NOT NULL DEFAULT '',
  miejscowosc VARCHAR(255) NOT NULL DEFAULT '',
  gmina VARCHAR(255) NOT NULL DEFAULT '',
  powiat VARCHAR(255) NOT NULL DEFAULT '',
  wojewodztwo VARCHAR(255) NOT NULL DEFAULT '',
  kraj VARCHAR(100) NOT NULL DEFAULT '',
  adres VARCHAR(255) NOT NULL DEFAULT '',
  mail VARCHAR(255) NOT NULL DEFAULT '',
  tel VARCHAR(100) NOT NULL DEFAULT '',
  nip VARCHAR(50) NOT NULL DEFAULT '',
  regon VARCHAR(50) NOT NULL DEFAULT '',
  numer_konta VARCHAR(100) NOT NULL DEFAULT '',
  numer_jednostki_organizacyjnej VARCHAR(50) NOT NULL DEFAULT '',
  oznaczenie_instytucji_obowiazanej VARCHAR(50) NOT NULL DEFAULT '',
  sciezka_do_zapisu VARCHAR(255) NOT NULL DEFAULT '',
  sciezka_do_aplikacji VARCHAR(255) NOT NULL DEFAULT '',
  przedrostek_numeru_dokumentu VARCHAR(50) NOT NULL DEFAULT '',
  miejscowosc_karty VARCHAR(255) NOT NULL DEFAULT '',
  jednostka_karty VARCHAR(50) NOT NULL DEFAULT '',
  obywatelstwo_pwd_karty VARCHAR(50) NOT NULL DEFAULT '',
  kraj_pwd_karty VARCHAR(50) NOT NULL DEFAULT '',
  kraj_pwjd_karty VARCHAR(50) NOT NULL DEFAULT '',
  kraj_b_karty VARCHAR(50) NOT NULL DEFAULT '',
  wojewodztwo_zamieszkania VARCHAR(255) NOT NULL DEFAULT '',
  powiat_zamieszkania VARCHAR(255) NOT NULL DEFAULT '',
  gmina_zamieszkania VARCHAR(255) NOT NULL DEFAULT '',
  ulica_zamieszkania VARCHAR(255) NOT NULL DEFAULT '',
  nr_domu_zamieszkania VARCHAR(50) NOT NULL DEFAULT '',
  nr_lokalu_zamieszkania VARCHAR(50) NOT NULL DEFAULT '',
  miejscowosc_zamieszkania VARCHAR(255) NOT NULL DEFAULT '',
  kod_pocztowy_zamieszkania VARCHAR(20) NOT NULL DEFAULT '',
  poczta_zamieszkania VARCHAR(255) NOT NULL DEFAULT '',
  data_urodzenia_notariusza DATE DEFAULT NULL,
  imie_ojca_notariusza VARCHAR(255) NOT NULL DEFAULT '',
  imie_matki_notariusza VARCHAR(255) NOT NULL DEFAULT '',
  pesel_notariusza VARCHAR(50) NOT NULL DEFAULT '',
  ug01 TEXT,
  ug02 TEXT,
  ug03 TEXT,
  ug04 TEXT,
  ug05 TEXT,
  ug06 TEXT
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- osoba_giif: DataBase/OsobaGIIF.cs (positional INSERT, 9 values), BasicData/ListaOsobGIIF.cs, UslugodawcaDaneDB.cs
CREATE TABLE IF NOT EXISTS osoba_giif (
  id_osoby BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_uslugodawcy BIGINT NOT NULL DEFAULT 0,
  imie VARCHAR(255) NOT NULL DEFAULT '',
  nazwisko VARCHAR(255) NOT NULL DEFAULT '',
  stanowisko VARCHAR(255) NOT NULL DEFAULT '',
  telefon VARCHAR(100) NOT NULL DEFAULT '',
  faks VARCHAR(100) NOT NULL DEFAULT '',
  telefon_komorkowy VARCHAR(100) NOT NULL DEFAULT '',
  email VARCHAR(255) NOT NULL DEFAULT '',
  KEY (id_uslugodawcy)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- podatek_stawki: BasicData/PodatekStawkiDB.cs (positional INSERT, 5 values), usluga_w_plantosci.cs, 003 PricesForm.cs, 004 UstawieniaForm.cs
CREATE TABLE IF NOT EXISTS podatek_stawki (
  id_stawki INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  stawka DOUBLE NOT NULL DEFAULT 0,
  nazwa_skr VARCHAR(50) NOT NULL DEFAULT '',
  nazwa VARCHAR(255) NOT NULL DEFAULT '',
  aktywna CHAR(1) NOT NULL DEFAULT 'Y'
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

INSERT IGNORE INTO podatek_stawki (id_stawki, stawka, nazwa_skr, nazwa, aktywna) VALUES
  (3, 0, 'zw', 'Zwolniony z VAT', 'Y'),
  (4, 0, '0%', 'VAT 0%', 'Y'),
  (5, 7, '7%', 'VAT 7%', 'Y'),
  (6, 22, '22%', 'VAT 22%', 'Y'),
  (7, 23, '23%', 'VAT 23%', 'Y');

-- faktura: DataBase/Faktura.cs (INSERT of its 8 columns), BasicData/usluga_w_plantosci.cs (FakturaInfo reads the rest)
CREATE TABLE IF NOT EXISTS faktura (
  id_faktury BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  numer_faktury VARCHAR(50) NOT NULL DEFAULT '',
  id_uslugodawcy BIGINT NOT NULL DEFAULT 0,
  id_klienta BIGINT NOT NULL DEFAULT 0,
  data_czynnosci DATE DEFAULT NULL,
  data_faktury DATE DEFAULT NULL,
  znacznik_czasu DATE DEFAULT NULL,
  forma_zaplaty VARCHAR(100) NOT NULL DEFAULT '',
  data_platnosci DATE DEFAULT NULL,
  oplata_sadowa DOUBLE NOT NULL DEFAULT 0,
  oplata_skarbowa DOUBLE NOT NULL DEFAULT 0,
  oplata_sd DOUBLE NOT NULL DEFAULT 0,
  oplata_pcc DOUBLE NOT NULL DEFAULT 0,
  oplata_za_ksiege DOUBLE NOT NULL DEFAULT 0,
  id_korygujacej BIGINT NOT NULL DEFAULT 0,
  id_korygowanej BIGINT NOT NULL DEFAULT 0,
  gotowka DOUBLE NOT NULL DEFAULT 0,
  nip_pesel CHAR(1) NOT NULL DEFAULT 'N',
  KEY (numer_faktury)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- powiazanie_czynnosc_faktura: BasicData/usluga_w_plantosci.cs, PodatekStawkiDB.cs
CREATE TABLE IF NOT EXISTS powiazanie_czynnosc_faktura (
  id_powiazania BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_czynnosci BIGINT NOT NULL DEFAULT 0,
  id_faktury BIGINT NOT NULL DEFAULT 0,
  wynagrodzenie_netto DOUBLE NOT NULL DEFAULT 0,
  ilosc INT NOT NULL DEFAULT 1,
  id_stawki INT NOT NULL DEFAULT 0,
  procent_podatku INT NOT NULL DEFAULT 0,
  tytul_oplaty TEXT,
  KEY (id_faktury),
  KEY (id_czynnosci)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- klient_kasy: DataBase/KlientKasa.cs (the columns of klient)
CREATE TABLE IF NOT EXISTS klient_kasy LIKE klient;

-- kasa_przyjela: DataBase/KasaPrzyjela.cs (REPLACE of 7 values), the KP header
CREATE TABLE IF NOT EXISTS kasa_przyjela (
  id_kp BIGINT NOT NULL PRIMARY KEY,
  numer INT NOT NULL DEFAULT 0,
  data DATE DEFAULT NULL,
  id_klienta BIGINT NOT NULL DEFAULT 0,
  tytul VARCHAR(255) NOT NULL DEFAULT '',
  kwota DOUBLE NOT NULL DEFAULT 0,
  uwagi TEXT
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- powiazanie_kasa_faktura: BasicData/KasaPrzyjela.cs (positional INSERT, 5 values)
CREATE TABLE IF NOT EXISTS powiazanie_kasa_faktura (
  id_powiazania BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_kp BIGINT NOT NULL DEFAULT 0,
  id_faktury BIGINT NOT NULL DEFAULT 0,
  tytul_wplaty VARCHAR(255) NOT NULL DEFAULT '',
  wartosc DOUBLE NOT NULL DEFAULT 0,
  KEY (id_kp)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- kurs_euro: DataBase/KursEuro.cs (positional INSERT, 4 values), DataIntegrity.cs
CREATE TABLE IF NOT EXISTS kurs_euro (
  nr_tabeli INT NOT NULL DEFAULT 0,
  data DATE DEFAULT NULL,
  wartosc DOUBLE NOT NULL DEFAULT 0,
  usd DOUBLE NOT NULL DEFAULT 0,
  KEY (data)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- zalacznik: DataBase/Zalacznik.cs (positional INSERT, 6 values), 003 OperationList.cs
CREATE TABLE IF NOT EXISTS zalacznik (
  id_zalacznika BIGINT NOT NULL PRIMARY KEY,
  id_czynnosci BIGINT NOT NULL DEFAULT 0,
  nazwa VARCHAR(1000) NOT NULL DEFAULT '',
  komentarz TEXT,
  rozmiar BIGINT NOT NULL DEFAULT 0,
  dane_binarne LONGBLOB,
  KEY (id_czynnosci)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- karta_transakcji: DataIntegrity/DataIntegrity.cs
CREATE TABLE IF NOT EXISTS karta_transakcji (
  id_karty BIGINT NOT NULL PRIMARY KEY,
  id_czynnosci BIGINT NOT NULL DEFAULT 0,
  KEY (id_czynnosci)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- ustawienia_ini: 004 Tools/UstawieniaForm.cs (via missing UstawieniaIni)
CREATE TABLE IF NOT EXISTS ustawienia_ini (
  id_ust_ini BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  tresc LONGTEXT
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- lista: 004 Oplaty/BazaOplatForm.cs (positional INSERT, 2 values)
CREATE TABLE IF NOT EXISTS lista (
  id_listy BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nazwa_listy VARCHAR(255) NOT NULL DEFAULT ''
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- oplata_dok: 004 Oplaty/BazaOplatForm.cs (positional INSERT, 11 values)
CREATE TABLE IF NOT EXISTS oplata_dok (
  id_oplaty BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  id_osoby BIGINT NOT NULL DEFAULT 0,
  rodzaj VARCHAR(50) NOT NULL DEFAULT '',
  kwota DOUBLE NOT NULL DEFAULT 0,
  wartosc_przedmiotu DOUBLE NOT NULL DEFAULT 0,
  stawka DOUBLE NOT NULL DEFAULT 0,
  grupa_podatkowa INT NOT NULL DEFAULT 0,
  textRtf LONGTEXT,
  text LONGTEXT,
  czy_ma_naglowek TINYINT NOT NULL DEFAULT 0,
  uwagi TEXT
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- oplata_dok_lista: 004 Oplaty/BazaOplatForm.cs (positional INSERT, 2 values)
CREATE TABLE IF NOT EXISTS oplata_dok_lista (
  id_listy BIGINT NOT NULL DEFAULT 0,
  id_oplaty BIGINT NOT NULL DEFAULT 0,
  KEY (id_listy),
  KEY (id_oplaty)
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;

-- tekst: 004 Tools/WstawTekstForm.cs (stored texts inserted into the deed)
CREATE TABLE IF NOT EXISTS tekst (
  id_tekstu BIGINT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  nazwa VARCHAR(255) NOT NULL DEFAULT '',
  tresc LONGTEXT
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4;
