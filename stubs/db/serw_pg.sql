-- Stand-in for the serw_pg database of an outside system: only the tables and columns Serwis uses.
-- Web copies of repair orders (pn, pn_p), their parts, and the service reports of the two schemas.
SET datestyle = 'ISO, DMY';

CREATE TABLE pn (
    id integer PRIMARY KEY,
    numer integer,
    naz_firmy text,
    miejsc_firmy text,
    id_pz integer,
    data date,
    wydruk boolean,
    time_st timestamp without time zone
);
CREATE TABLE pn_p (
    id integer,
    id_pn integer,
    lp integer,
    nazwa_wyr text,
    numer_wyr text,
    jedn_miary text,
    ilosc numeric,
    typ_nap integer,
    inne integer,
    producent integer
);
CREATE TABLE uszk_napr_mf (id integer PRIMARY KEY, id_pn_p integer);
CREATE TABLE elementy (id_u_n integer, nazwa_el text, ilosc numeric, lp integer);

CREATE SCHEMA zserw;
CREATE SCHEMA zserw_inne;
CREATE TABLE zserw.prot (
    id integer,
    data_przyj date,
    zlec_naz text,
    serw_skr text,
    num_prot_nap integer,
    "user" text,
    numer_wyr text,
    nazwa_serw_wyr text,
    typ_napr text,
    mf_new text,
    mf_old text,
    napr_tekst text,
    uszk_tekst text,
    data_zak timestamp without time zone
);
CREATE TABLE zserw_inne.prot (LIKE zserw.prot);
