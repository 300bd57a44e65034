-- Schema of the program's own database (serwis_nowy / serwis_test).
-- Columns read with (int) casts are NOT NULL DEFAULT 0; the unqualified column names in the
-- program's joins decide which table may hold a column (see shared DB-TABLES.md). The dictionary
-- tables keep the column order that the slownik captions in MainForm.cs follow (SELECT *).
SET datestyle = 'ISO, DMY';

CREATE TABLE konfig (
    idu integer PRIMARY KEY,
    ost_data_imp_klient text,
    nazwa_drukarki text,
    nazwa_drukarki_kk text,
    margines integer NOT NULL DEFAULT 0,
    margines_gorny integer NOT NULL DEFAULT 0,
    email_do_sap_klient text,
    email_tekst text,
    email_stopka text,
    sap_sysname text,
    sap_client text,
    sap_user text,
    sap_passw text,
    email_server text,
    email_user text,
    email_passw text,
    ssl integer NOT NULL DEFAULT 0,
    port integer NOT NULL DEFAULT 0,
    smb_path text,
    smb_user text,
    smb_passw text,
    ftp_kl_host text,
    ftp_kl_user text,
    ftp_kl_passw text
);

-- Dictionaries
CREATE TABLE serwisy (
    nazwa text,
    skrot text,
    pid integer PRIMARY KEY,
    id integer,
    kod text,
    miasto text,
    adres text,
    tel text,
    mail text,
    nip text,
    dealer integer NOT NULL DEFAULT 0
);

CREATE TABLE klienci (
    pid serial PRIMARY KEY,
    id integer NOT NULL DEFAULT 0,
    nazwa text,
    nip text,
    kunnr text,
    tel text,
    email text,
    miasto text,
    ulica text,
    kod text,
    zaleg boolean NOT NULL DEFAULT false,
    status integer NOT NULL DEFAULT 0,
    typ integer NOT NULL DEFAULT 0,
    sent_to_sap boolean NOT NULL DEFAULT false,
    ktora_cena integer NOT NULL DEFAULT 0,
    nazwa_skrot text,
    grupa_cenowa text
);

CREATE TABLE wyroby (
    pid serial PRIMARY KEY,
    id integer NOT NULL DEFAULT 0,
    nazwa text,
    kod_wyr integer NOT NULL DEFAULT 0,
    fiskalne boolean NOT NULL DEFAULT false,
    seria text,
    index text,
    login text,
    stempel timestamp without time zone DEFAULT now()
);

CREATE TABLE cennik (
    pid serial PRIMARY KEY,
    nazwa text,
    cena numeric NOT NULL DEFAULT 0,
    cena_klienta numeric NOT NULL DEFAULT 0,
    cena_dealera numeric NOT NULL DEFAULT 0,
    cena_dystrybutora numeric NOT NULL DEFAULT 0,
    rabat integer NOT NULL DEFAULT 0,
    transport integer NOT NULL DEFAULT 0,
    modul_fiskalny integer NOT NULL DEFAULT 0,
    waga numeric NOT NULL DEFAULT 0,
    login text,
    index text,
    stempel timestamp without time zone DEFAULT now()
);

CREATE TABLE rma_statusy (id integer PRIMARY KEY, nazwa text);
CREATE TABLE przez (
    id integer UNIQUE,
    nazwa text,
    pid serial PRIMARY KEY,
    telnelix integer NOT NULL DEFAULT 0,
    elzab integer NOT NULL DEFAULT 0,
    maska text
);
CREATE TABLE odbiorcy (nazwa text UNIQUE);
CREATE TABLE wz_uwagi (id integer PRIMARY KEY, nazwa text);
CREATE TABLE typy (id integer UNIQUE, typ text, pid serial PRIMARY KEY);
CREATE TABLE inne (id integer UNIQUE, inne text, pid serial PRIMARY KEY);
CREATE TABLE usterki (nazwa text, pid serial PRIMARY KEY);
CREATE TABLE kategorie (nazwa text, pid serial PRIMARY KEY);
CREATE TABLE wymiany (nazwa text, pid serial PRIMARY KEY);
CREATE TABLE uslugi_serwisowe (pid serial PRIMARY KEY, id integer UNIQUE, nazwa text);
CREATE TABLE kat_napraw (
    pid serial PRIMARY KEY,
    nazwa text,
    pid_rodzica integer NOT NULL DEFAULT 0,
    lp integer NOT NULL DEFAULT 0
);
CREATE TABLE kasy (nazwa text, maska text, pid serial PRIMARY KEY);
CREATE TABLE kody_kategorie (
    pid serial PRIMARY KEY,
    pid_kategori integer,
    pid_kasy integer,
    kod_wyrobu integer
);
CREATE TABLE kody (kod integer UNIQUE, nazwa text, cb integer NOT NULL DEFAULT 0);
CREATE TABLE akumulatory (sn text UNIQUE);
-- Local list of people for the return reminders; distinct from the isz users.
CREATE TABLE uzytkownicy (pid serial PRIMARY KEY, login text, nazwisko text);
-- Rated supply voltage and current per product code (nameplate).
CREATE TABLE napiecia_prady (
    pid serial PRIMARY KEY,
    kod_wyr integer NOT NULL DEFAULT 0 UNIQUE,
    napiecie text,
    prad text
);

-- Client data copied onto each document: name|street|code|city of client and payer + price group
CREATE TABLE dok_klienci (typ text, pid_dok integer, dane text);

-- ZN (claims)
CREATE TABLE rma (
    pid serial PRIMARY KEY,
    id integer NOT NULL DEFAULT 0,
    nr integer NOT NULL DEFAULT 0,
    data date,
    login text,
    id_klienta integer NOT NULL DEFAULT 0,
    id_platnika integer NOT NULL DEFAULT 0,
    id_serwisu integer NOT NULL DEFAULT 0,
    sposob_dostawy integer NOT NULL DEFAULT 0,
    kurier text,
    list text,
    tel text,
    mail text,
    wysylac_mail integer NOT NULL DEFAULT 0,
    status integer NOT NULL DEFAULT 0,
    kunnr text,
    opis_anulowania text
);

CREATE TABLE rma_poz (
    pid serial PRIMARY KEY,
    id_dok integer NOT NULL DEFAULT 0,
    nazwa text,
    sn text,
    index text,
    typ_urzadzenia integer NOT NULL DEFAULT 0,
    id_usterka integer NOT NULL DEFAULT 0,
    opis text,
    inne_opis text,
    ksiazka integer NOT NULL DEFAULT 0,
    inne integer NOT NULL DEFAULT 0,
    kluczyki integer NOT NULL DEFAULT 0,
    rolka integer NOT NULL DEFAULT 0,
    kabel_zas integer NOT NULL DEFAULT 0,
    kabel_interf integer NOT NULL DEFAULT 0,
    walek integer NOT NULL DEFAULT 0,
    smycz integer NOT NULL DEFAULT 0,
    micro_sd integer NOT NULL DEFAULT 0,
    gwarancja integer NOT NULL DEFAULT 0,
    karta integer NOT NULL DEFAULT 0,
    kod_wyrobu integer NOT NULL DEFAULT 0,
    cd integer NOT NULL DEFAULT 0,
    instrukcja integer NOT NULL DEFAULT 0
);

-- Photos: pid_poz_rma -1 when the photo belongs to a PR position
CREATE TABLE rma_jpg (
    pid serial PRIMARY KEY,
    pid_poz_rma integer,
    id_pr_poz integer,
    nazwa text,
    ext text,
    dir text,
    guid text
);

-- PZ (goods received)
CREATE TABLE pz (
    pid serial PRIMARY KEY,
    id integer NOT NULL DEFAULT 0,
    nr integer NOT NULL DEFAULT 0,
    data date,
    login text,
    id_klienta integer NOT NULL DEFAULT 0,
    id_platnika integer NOT NULL DEFAULT 0,
    wysylka integer NOT NULL DEFAULT 0,
    wydrukowany boolean NOT NULL DEFAULT false,
    id_serwisu integer NOT NULL DEFAULT 0,
    id_rma integer NOT NULL DEFAULT 0,
    list text,
    notatka text
);

CREATE TABLE pz_poz (
    pid serial PRIMARY KEY,
    id integer NOT NULL DEFAULT 0,
    id_dok integer NOT NULL DEFAULT 0,
    nazwa text,
    sn text,
    ilosc integer NOT NULL DEFAULT 0,
    haczyk integer NOT NULL DEFAULT 0,
    id_rma_poz integer NOT NULL DEFAULT 0,
    kod_wyrobu integer NOT NULL DEFAULT 0,
    index text
);

-- PR (repair orders)
CREATE TABLE pr (
    pid serial PRIMARY KEY,
    id integer NOT NULL DEFAULT 0,
    nr integer NOT NULL DEFAULT 0,
    data date,
    login text,
    id_klienta integer NOT NULL DEFAULT 0,
    id_platnika integer NOT NULL DEFAULT 0,
    wysylka integer NOT NULL DEFAULT 0,
    wydrukowany boolean NOT NULL DEFAULT false,
    id_serwisu integer NOT NULL DEFAULT 0,
    nr_zlecenia text,
    oplata boolean,
    id_pz integer NOT NULL DEFAULT 0,
    ilosc_paczek integer,
    platnosc text,
    waga_netto numeric,
    waga_brutto numeric,
    uwagi text,
    nr_sap text
);

CREATE TABLE pr_poz (
    pid serial PRIMARY KEY,
    id integer NOT NULL DEFAULT 0,
    id_dok integer NOT NULL DEFAULT 0,
    nazwa text,
    sn text,
    ilosc integer,
    typ integer NOT NULL DEFAULT 0,
    inne integer NOT NULL DEFAULT 0,
    id_www integer NOT NULL DEFAULT 0,
    haczyk integer NOT NULL DEFAULT 0,
    kod_wyrobu integer NOT NULL DEFAULT 0,
    id_rma_poz integer NOT NULL DEFAULT 0,
    pid_kl_poz integer NOT NULL DEFAULT 0,
    index text
);

CREATE TABLE pr_naprawy (
    pid serial PRIMARY KEY,
    pid_pr_poz integer NOT NULL DEFAULT 0,
    pid_uszkodzenia integer NOT NULL DEFAULT 0,
    pid_naprawy integer NOT NULL DEFAULT 0,
    pid_wymiany integer NOT NULL DEFAULT 0,
    pid_kategori integer NOT NULL DEFAULT 0,
    pid_kat_naprawy integer NOT NULL DEFAULT 0,
    opis_uszkodzenia text,
    opis_naprawy1 text,
    opis_naprawy2 text,
    opis_wymiany text,
    nr_modulu text,
    nr_nowy_modulu text,
    data_zakonczenia timestamp without time zone,
    zakonczona integer NOT NULL DEFAULT 0,
    rozpoczeta integer NOT NULL DEFAULT 0,
    login text,
    id_ekkr integer NOT NULL DEFAULT 0,
    id_serwisu integer NOT NULL DEFAULT 0,
    nowy_sn text,
    pid_homologacji integer NOT NULL DEFAULT 0,
    program_glowny_s_w text,
    program_glowny_n_w text,
    program_interfejsu_s_w text,
    program_interfejsu_n_w text
);

CREATE TABLE pr_czesci (
    pid serial PRIMARY KEY,
    pid_pr_poz integer,
    pid_prna_poz integer,
    nazwa text,
    ilosc integer,
    cena numeric,
    waga numeric,
    rabat numeric,
    cena_po_rabat numeric,
    typ integer NOT NULL DEFAULT 0,
    index text
);

CREATE TABLE naprawy_kategorie (
    pid serial PRIMARY KEY,
    pid_naprawy integer,
    pid_kat1 integer NOT NULL DEFAULT 0,
    pid_kat2 integer NOT NULL DEFAULT 0,
    pid_kat3 integer NOT NULL DEFAULT 0
);

-- Waybills of a PR (read and deleted only)
CREATE TABLE listy (id_pr integer, list text, przewoz text);

-- KL (calculations)
CREATE TABLE kl (
    pid serial PRIMARY KEY,
    id integer NOT NULL DEFAULT 0,
    nr integer NOT NULL DEFAULT 0,
    data date,
    login text,
    id_klienta integer NOT NULL DEFAULT 0,
    id_platnika integer NOT NULL DEFAULT 0,
    wysylka integer NOT NULL DEFAULT 0,
    wydrukowany boolean NOT NULL DEFAULT false,
    id_serwisu integer NOT NULL DEFAULT 0,
    nr_zlecenia text,
    uwagi text,
    uwagi2 text,
    platnosc text,
    referent text,
    ilosc_paczek integer NOT NULL DEFAULT 0,
    nr_zlec_sap bigint NOT NULL DEFAULT 0,
    waga_netto numeric NOT NULL DEFAULT 0,
    waga_brutto numeric NOT NULL DEFAULT 0
);

CREATE TABLE kl_poz (
    pid serial PRIMARY KEY,
    id integer NOT NULL DEFAULT 0,
    id_dok integer,
    nazwa text,
    ilosc integer,
    cena numeric,
    rabat numeric,
    cena_po_rabat numeric,
    typ integer NOT NULL DEFAULT 0,
    nowa integer NOT NULL DEFAULT 0,
    pid_pr_poz integer NOT NULL DEFAULT 0,
    index text
);

-- PR <-> KL link
CREATE TABLE pr_kl (pr_id integer, kl_id integer);

-- Lines handed to SAP (KL lines and WZ)
CREATE TABLE kl_do_sap (
    pid serial PRIMARY KEY,
    kl_id integer,
    pr_id integer,
    id_wz integer,
    typ_dok text,
    nr_indeksu_mat text,
    cena numeric,
    kunnr text,
    kunnr_platnik text,
    nazwa text,
    ilosc integer,
    nr text,
    uwagi text,
    id_serwisu integer,
    waga_netto numeric,
    waga_brutto numeric,
    id_klienta integer,
    id_platnika integer
);

-- WZ (goods issued)
CREATE TABLE wz (
    pid serial PRIMARY KEY,
    id integer NOT NULL DEFAULT 0,
    nr integer NOT NULL DEFAULT 0,
    data date,
    login text,
    id_klienta integer NOT NULL DEFAULT 0,
    id_platnika integer NOT NULL DEFAULT 0,
    wysylka integer NOT NULL DEFAULT 0,
    wydrukowany boolean NOT NULL DEFAULT false,
    id_serwisu integer NOT NULL DEFAULT 0,
    przez text,
    id_pz integer NOT NULL DEFAULT 0,
    id_pr integer NOT NULL DEFAULT 0,
    id_kl integer NOT NULL DEFAULT 0,
    list text
);

CREATE TABLE wz_poz (
    pid serial PRIMARY KEY,
    id integer NOT NULL DEFAULT 0,
    id_dok integer NOT NULL DEFAULT 0,
    nazwa text,
    sn text,
    ilosc integer NOT NULL DEFAULT 0,
    pid_pr_poz integer NOT NULL DEFAULT 0,
    id_uwagi integer NOT NULL DEFAULT 0,
    index text,
    zwrocono integer NOT NULL DEFAULT 0,
    monit integer NOT NULL DEFAULT 0,
    data_monitu date,
    id_autora_monitu integer NOT NULL DEFAULT 0
);

-- Fixed rows the code names
-- Combo of the ZN list: 0 clears the filter, 6 and 8 are filter-only pseudo statuses.
INSERT INTO rma_statusy (id, nazwa) VALUES
    (0, 'wszystkie'),
    (1, 'otwarte'),
    (2, 'przyjęte'),
    (3, 'w naprawie'),
    (4, 'naprawione'),
    (5, 'wydane'),
    (6, 'w trakcie'),
    (7, 'anulowane'),
    (8, 'status 0');

INSERT INTO typy (pid, id, typ) VALUES
    (1, 0, '-'),
    (2, 2, 'gw.'),
    (3, 3, 'pogw.'),
    (5, 5, 'rękojmia');

INSERT INTO inne (pid, id, inne) VALUES
    (1, 0, '-'),
    (2, 2, 'wysyłka'),
    (6, 6, 'odbiór własny'),
    (7, 7, 'urządzenie bez PZ');

INSERT INTO wz_uwagi (id, nazwa) VALUES
    (2, 'do zwrotu'),
    (6, 'akumulator');

INSERT INTO przez (pid, id, nazwa, elzab, telnelix, maska) VALUES
    (1, 1, 'DPD', 0, 1, '[0-9]{13}[A-Z]'),
    (2, 2, 'GLS', 0, 1, '[0-9]{11}');

INSERT INTO serwisy (pid, id, nazwa, skrot, kod, miasto, adres, tel, mail, nip, dealer) VALUES
    (1, 1, 'Serwis centrala', 'ZAB', '41-800', 'Zabrze', 'ul. Serwisowa 1', '', '', '', 0),
    (2, 2, 'Oddział Warszawa', 'WAW', '00-001', 'Warszawa', 'ul. Serwisowa 2', '', '', '', 0),
    (3, 3, 'Oddział Poznań', 'POZ', '60-001', 'Poznań', 'ul. Serwisowa 3', '', '', '', 0),
    (4, 4, 'Oddział Wrocław', 'WRO', '50-001', 'Wrocław', 'ul. Serwisowa 4', '', '', '', 0),
    (6, 6, 'Serwis TK', 'TK', '41-800', 'Zabrze', 'ul. Serwisowa 1', '', '', '', 0);

INSERT INTO uslugi_serwisowe (pid, id, nazwa) VALUES
    (3, 3, 'Wymiana modułu fiskalnego'),
    (26, 26, 'Wymontowanie modułu fiskalnego');

INSERT INTO wymiany (pid, nazwa) VALUES
    (2, 'Zapełnienie pamięci fiskalnej'),
    (281, 'Odczyt pamięci fiskalnej'),
    (283, 'Przegląd modułu fiskalnego');

INSERT INTO usterki (pid, nazwa) VALUES (1, 'Nie działa');

-- Serial keys continue after the fixed ids
SELECT setval('typy_pid_seq', 5), setval('inne_pid_seq', 7), setval('przez_pid_seq', 2),
    setval('uslugi_serwisowe_pid_seq', 26), setval('wymiany_pid_seq', 283), setval('usterki_pid_seq', 1);
