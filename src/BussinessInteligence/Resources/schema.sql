-- The tables and columns that the BI readers query, in the schema mbiz of the database pgpb.
CREATE SCHEMA IF NOT EXISTS mbiz;
SET search_path TO mbiz;

CREATE TABLE s_filia (
    filia_id integer PRIMARY KEY,
    nazwa varchar(100) NOT NULL,
    centrala char(1) NOT NULL DEFAULT 'N'
);

CREATE TABLE uzytkownik (
    uzyt_id integer PRIMARY KEY,
    login varchar(50) NOT NULL,
    haslo varchar(100),
    nazwisko_imie varchar(100),
    rola varchar(50)
);

CREATE TABLE kontrahent (
    kontr_id integer PRIMARY KEY,
    skrot varchar(100),
    nr_obslugi integer REFERENCES uzytkownik (uzyt_id)
);

CREATE VIEW anonimized_contractors AS
    SELECT kontr_id, nr_obslugi FROM kontrahent;

CREATE TABLE artykul (
    art_id integer PRIMARY KEY,
    prefiks varchar(10) NOT NULL,
    indeks varchar(30) NOT NULL,
    nazwa varchar(200)
);

CREATE TABLE artykul_atrybut (
    prefiks_indeks varchar(40) PRIMARY KEY,
    nazwa_atrybutu varchar(100)
);

CREATE TABLE s_waluta (nr_waluty integer PRIMARY KEY, symbol varchar(3));
CREATE TABLE s_sposob_platnosci (nr_sposobu_platnosci integer PRIMARY KEY, nazwa varchar(50));
CREATE TABLE s_faktor (nr_faktora integer PRIMARY KEY, nazwa varchar(50));

CREATE TABLE dokument_sp (
    doksp_id integer PRIMARY KEY,
    kontr_id integer REFERENCES kontrahent (kontr_id),
    filia_id integer REFERENCES s_filia (filia_id),
    netto numeric(14, 2),
    vat numeric(14, 2),
    kurs numeric(10, 4),
    nr_waluty integer REFERENCES s_waluta (nr_waluty),
    nr_sposobu_platnosci integer REFERENCES s_sposob_platnosci (nr_sposobu_platnosci),
    nr_faktora integer REFERENCES s_faktor (nr_faktora),
    termin_platnosci timestamp,
    data_modyfikacji timestamp NOT NULL
);

CREATE TABLE pozycja_sp (
    poz_id integer PRIMARY KEY,
    doksp_id integer NOT NULL REFERENCES dokument_sp (doksp_id),
    art_id integer NOT NULL REFERENCES artykul (art_id),
    ilosc numeric(12, 3) NOT NULL,
    netto numeric(14, 2) NOT NULL,
    brutto numeric(14, 2) NOT NULL,
    koszt numeric(14, 2) NOT NULL
);

CREATE TABLE wierzytelnosc (
    wierz_id integer PRIMARY KEY,
    doksp_id integer REFERENCES dokument_sp (doksp_id),
    kontr_skrot varchar(100),
    rodzaj char(1) NOT NULL,
    typ char(1) NOT NULL,
    splacona char(1)
);

CREATE TABLE wierzytelnosc_splata (
    splata_id integer PRIMARY KEY,
    wierz_id integer NOT NULL REFERENCES wierzytelnosc (wierz_id),
    wartosc numeric(14, 2),
    wartosc_pln numeric(14, 2),
    data_splaty timestamp,
    status char(1)
);

CREATE TABLE dokument_mag (
    dokmag_id integer PRIMARY KEY,
    kontr_id integer REFERENCES kontrahent (kontr_id),
    rodzaj varchar(3) NOT NULL,
    data_modyfikacji timestamp NOT NULL
);

CREATE TABLE pozycja_mag (
    poz_id integer PRIMARY KEY,
    dokmag_id integer NOT NULL REFERENCES dokument_mag (dokmag_id),
    ilosc integer NOT NULL,
    netto numeric(14, 2) NOT NULL,
    brutto numeric(14, 2) NOT NULL,
    koszt numeric(14, 2) NOT NULL
);
