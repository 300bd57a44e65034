-- Stand-in for the RabSerw database of an outside system: only the tables and columns Serwis uses.
-- Cash-register installations: serial without leading zeros, install date, fiscal user (f_*) and dealer (p_*).
SET datestyle = 'ISO, DMY';

CREATE TABLE rab_serw (
    sn_sap text,
    data date,
    typ_kasy text,
    barcode text,
    f_nazwa text,
    f_nip text,
    p_nazwa text,
    p_nip text
);
