-- Stand-in for the isz database of an outside system: only the tables and columns Serwis uses.
-- A user may log in when aktywny and granted at least one serwis_* semaphore:
-- uzytkownicy.idu -> uprawnienia(idu, idk) -> powiazania(idk, ids) -> semafory(ids, identyfikator).
-- Here each semaphore has its own key (idk = 100 + ids), so one uprawnienia row grants one permission.
SET datestyle = 'ISO, DMY';

CREATE TABLE uzytkownicy (
    idu integer PRIMARY KEY,
    login text UNIQUE,
    email text,
    id_serwisu integer NOT NULL DEFAULT 0,
    aktywny boolean NOT NULL DEFAULT true,
    haslo text
);
CREATE TABLE uzytkownicy_wewnetrzni (idu integer PRIMARY KEY, nazwisko text, imie text);
CREATE TABLE semafory (ids integer PRIMARY KEY, identyfikator text UNIQUE);
CREATE TABLE powiazania (idk integer, ids integer);
CREATE TABLE uprawnienia (idu integer, idk integer, UNIQUE (idu, idk));

INSERT INTO semafory (ids, identyfikator) VALUES
    (1, 'serwis_admin'),
    (2, 'serwis_pzwz'),
    (3, 'serwis_naprawa'),
    (4, 'serwis_kalkulacja'),
    (5, 'serwis_tk');
INSERT INTO powiazania (idk, ids) SELECT 100 + ids, ids FROM semafory;

INSERT INTO uzytkownicy (idu, login, email, id_serwisu, aktywny, haslo) VALUES
    (1, 'serwis', 'serwis@serwis.example', 1, true, md5('serwis')),
    (5336, 'dorvabex', 'dorvabex@serwis.example', 1, true, md5('serwis')),
    (5434, 'adam', 'adam@serwis.example', 1, true, md5('serwis'));
INSERT INTO uzytkownicy_wewnetrzni (idu, nazwisko, imie) VALUES
    (1, 'Serwisowy', 'Jan'),
    (5336, 'Dorvabex', 'Piotr'),
    (5434, 'Adamski', 'Adam');

-- serwis: every permission but serwis_tk; dorvabex: all; adam: serwis_tk and serwis_naprawa
INSERT INTO uprawnienia (idu, idk) VALUES
    (1, 101), (1, 102), (1, 103), (1, 104),
    (5336, 101), (5336, 102), (5336, 103), (5336, 104), (5336, 105),
    (5434, 103), (5434, 105);
