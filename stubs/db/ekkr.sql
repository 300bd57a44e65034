-- Stand-in for the ekkr database of an outside system: only the tables and columns Serwis uses.
-- Electronic cash-register service books: entries on page 3 (inter) and page 5 (zmiany).
SET datestyle = 'ISO, DMY';

CREATE TABLE ksiazki (id serial PRIMARY KEY, nip text, barcode text, mf text, del integer NOT NULL DEFAULT 0);
CREATE TABLE inter (
    id serial PRIMARY KEY,
    ksiazki_id integer,
    strona integer NOT NULL DEFAULT 0,
    strona_d integer NOT NULL DEFAULT 0,
    int_data_godz timestamp without time zone,
    opis_zgl_ust text,
    uuid text,
    miejsce text
);
CREATE TABLE zmiany (ksiazki_id integer, lp integer NOT NULL DEFAULT 0, rodzaj text, uuid text);
-- Deregistered cash registers (two registers)
CREATE TABLE wyrejkasy (id serial PRIMARY KEY, del integer NOT NULL DEFAULT 0, ksiazki_id integer);
CREATE TABLE wyrejkasy1 (id serial PRIMARY KEY, del integer NOT NULL DEFAULT 0, ksiazki_id integer);
