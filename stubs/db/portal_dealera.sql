-- Stand-in for the portal_dealera database of an outside system: only the tables and columns Serwis uses.
SET datestyle = 'ISO, DMY';

-- SAP customers; flagfield 'deleted' marks removed ones
CREATE TABLE sap_client (
    kunnr text,
    flagfield text NOT NULL DEFAULT '',
    nip text,
    kod_pocztowy text,
    ulica text,
    naleznosc_przet numeric NOT NULL DEFAULT 0
);
-- Sold serials (without leading zeros), their deliveries and invoices (typ 'ZF01' = sale)
CREATE TABLE gwr_serial_nr (sn text, vbeln text, matnr text);
CREATE TABLE gwr_invoice_item (vbeln text, numer_dostawy text, matnr text, opis text);
CREATE TABLE gwr_invoice (vbeln text, typ text, data_fak date);
-- Warranty months bought with the invoice
CREATE TABLE gwr_gwarancje_invoice (sn text, czas integer NOT NULL DEFAULT 0);
