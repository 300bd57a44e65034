-- Stand-in for the produkcja database of an outside system: only the tables and columns Serwis uses.
SET datestyle = 'ISO, DMY';

CREATE TABLE zlecenia (id integer PRIMARY KEY, data date);
-- Production configuration cards: one kk_wyroby row per device, its components in kk_podzespoly
CREATE TABLE kk_wyroby (id serial PRIMARY KEY, sn text, id_zlec integer);
CREATE TABLE kk_podzespoly (
    id_kk_wyr integer,
    kod integer,
    nazwa text,
    sn text,
    wersja text,
    lp text
);
-- Homologation decisions and the product codes of each decision group
CREATE TABLE decyzje (id integer PRIMARY KEY, nr integer, data date, prefiks text, id_grupy_dec integer);
CREATE TABLE kody_decyzje (id_grupy_dec integer, kod_wyr integer);
