-- Stand-in for the nj_pg database of an outside system: only the tables and columns Serwis uses.
-- Production register of devices (urzadzenia) and their components (podzespoly); serials are
-- 12 zero-padded digits. lp, wer_podz, druk_kk (component card rows), mac and id_zatw
-- (homologation) serve the configuration card (kartyKonfig).
SET datestyle = 'ISO, DMY';

CREATE TABLE wyroby (kod_wyr integer PRIMARY KEY, nazwa_wyr text, zatwierdzenie text);
CREATE TABLE urzadzenia (
    id_urz serial PRIMARY KEY,
    nr_urz text,
    kod_wyr integer,
    data_prod date,
    mcgw integer NOT NULL DEFAULT 0,
    mac text,
    id_zatw integer NOT NULL DEFAULT 0
);
CREATE TABLE podzespoly (
    id_podz serial PRIMARY KEY,
    id_urz integer,
    nr_podz text,
    kod_wyr integer,
    data_prod date,
    mcgw integer NOT NULL DEFAULT 0,
    lp integer NOT NULL DEFAULT 0,
    wer_podz text,
    druk_kk boolean NOT NULL DEFAULT true
);
-- Components taken out of a device (nr_podz old, nr_podz_n the one fitted instead)
CREATE TABLE podzespoly_mod (
    id_podz_mod serial PRIMARY KEY,
    id_urz integer,
    nr_podz text,
    nr_podz_n text,
    kod_wyr integer
);
CREATE TABLE zatwierdzenia (id_zatw integer PRIMARY KEY, zatwierdzenie text);
CREATE TABLE zatw_kody_wyr (id_zatw integer, kod_wyr integer);
