-- Stand-in for Facturante, the outside e-invoicing service: its record of the invoices it issued, one row each, in
-- the columns the VAT ledger reads (GET_Facturante_Facturas_no_milelio, 001_MileLio/Database/40_procedures.sql).
-- stubs/SqlServer/db.sh loads it into the MileLio database.
create table dbo."Facturante_Factura" (
  "ID_SUCURSAL" bigint not null,
  "fecha" timestamp not null,
  "referencia" bigint,
  "Serie" text not null,
  "Numero" bigint not null,
  "ID_TIPO_DOCMENTO" bigint,
  "tipo_comprobante_desc" text,
  "tipo_fac" text,
  "gravado" double precision,
  "exento" double precision,
  "tasa_iva" double precision not null,
  "iva" double precision not null,
  "iva_no_inscripto" double precision,
  "ingresos_brutos" double precision,
  "jurisdiccion_percepcion" double precision,
  "total" double precision not null,
  "Es_Devolucion" boolean not null,
  constraint "PK_Facturante_Factura" primary key ("Serie", "Numero")
);
