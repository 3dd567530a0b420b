-- MileLio tables that the code's own SQL names and EFModel.ssdl lacks; columns, types and keys from their callers.

-- Branch/POS properties (ApplicationHelper Get/SavePropiedadSucursal, BranchFacade.SincroControl, ServerFacade.SincronizacionYTablasCustom); one value
-- per key for a POS, a branch (ID_POS null) or all branches (both null); deleted before its branch (SucursalMgr).
create table dbo."Propiedades_Sucursal" (
  "ID_SUCURSAL" bigint references dbo."Sucursal" ("ID_Sucursal") deferrable,
  "ID_POS" bigint,
  "Clave" varchar(200) not null,
  "Valor" text,
  "EDITABLE_USUARIO" boolean not null default false,
  constraint "UQ_Propiedades_Sucursal" unique nulls not distinct ("ID_SUCURSAL", "ID_POS", "Clave")
);

-- Database settings (ApplicationHelper Get/SetConfigDB; keys in MileLioEntities.Context.cs).
create table dbo."CONFIGURATION_DB" (
  "CLAVE" varchar(200) not null constraint "PK_CONFIGURATION_DB" primary key,
  "VALOR" text
);

-- Audit entries (ApplicationHelper.AuditLog: login, sync checks).
create table dbo."AUDIT_LOG" (
  "AUDIT_TYPE" varchar(100) not null,
  "FECHA" timestamp(3) without time zone not null default localtimestamp,
  "ID_EMPRESA" bigint,
  "ID_SUCURSAL" bigint,
  "ID_POS" bigint,
  "OBSERVACIONES" text,
  "DATO1" text,
  "DATO2" text,
  "DATO4" text,
  "MAQUINA" text,
  "WIN_USR" text
);

-- Interface log (CommonFacade.PrestamosYSaldosCliente WriteInterfaceLog inserts without the date; ServerFacade.SincronizacionYTablasCustom reads by date).
create table dbo."LOG_INTERFACES" (
  "INTERFAZ" varchar(200),
  "LOG_CODE" varchar(200),
  "Entidad" varchar(200),
  "Referencia" text,
  "LOG_MESSAGE" text,
  "Dato1" text,
  "LOG_DATE" timestamp(3) without time zone not null default localtimestamp
);

-- Web-order (OMS) settings on the main server (CommonFacade.OrdenesWeb, .RemitosOrdenesWeb, .PreRemitosYParametrosOMS): name/value rows.
create table dbo."Parametros_OMS" (
  "Nombre_Parametro" varchar(200) not null constraint "PK_Parametros_OMS" primary key,
  "Valor_Parametro" text
);

-- Merge-replication subscriptions: the columns the code reads of SQL Server's system table (ServerFacade.SincronizacionYTablasCustom,
-- ReplicationMgr). No replication here, so it stays empty.
create table dbo.sysmergesubscriptions (
  subscriber_server varchar(128),
  db_name varchar(128),
  description varchar(255),
  subscriber_type integer,
  status dbo.tinyint,
  recgen bigint,
  schemaversion integer,
  last_sync_date timestamp(3) without time zone,
  last_sync_status integer,
  last_sync_summary varchar(128)
);

-- Sync-alert schedule per subscriber (ServerFacade.SincronizacionYTablasCustom upsert on subscriber_server + db_name; the Horario_* values
-- are DateTimes of which the time of day counts).
create table dbo."Config_Alertas_Sync" (
  "subscriber_server" varchar(128) not null,
  "db_name" varchar(128) not null,
  "Horario_Completo_Apertura" timestamp(3) without time zone,
  "Horario_Completo_Cierre" timestamp(3) without time zone,
  "Horario_Parcial_Apertura" timestamp(3) without time zone,
  "Horario_Parcial_Cierre" timestamp(3) without time zone,
  "Tipo_Horario_Domingo" boolean,
  "Tipo_Horario_Lunes" boolean,
  "Tipo_Horario_Martes" boolean,
  "Tipo_Horario_Miercoles" boolean,
  "Tipo_Horario_Jueves" boolean,
  "Tipo_Horario_Viernes" boolean,
  "Tipo_Horario_Sabado" boolean,
  "Tiempo_Sin_Sincronizar_Envio_Alerta" numeric(18,2),
  "Ultimo_Aviso" timestamp(3) without time zone,
  constraint "PK_Config_Alertas_Sync" primary key ("subscriber_server", "db_name")
);

-- Product import staging (ServerFacade.ImportacionProductos ImportProductos_CopyToEntryTable: read with WHERE 1=2, filled by
-- SqlBulkCopy by ordinal; LOAD_PRODUCTOS applies it). ID_/COD_/NOM_CAT_n per Categoria_Producto id n (1-20).
create table dbo."__Load_Productos_Entry" (
  "Process_ID" bigint not null,
  "ROW_DATE" timestamp(3) without time zone not null,
  "Codigo_Producto" varchar(100),
  "Codigo_Origen" varchar(100),
  "Nombre" text,
  "Descripcion" text,
  "Descripcion_Abreviada" text,
  "Comentarios_SKU" text,
  "Codigo_UNIDAD_GESTION" varchar(100),
  "Codigo_TALLE" varchar(100),
  "Codigo_CALIDAD" varchar(100),
  "Codigo_TEMPORADA" varchar(100),
  "Codigo_PROVEEDOR" varchar(100),
  "Codigo_Interno_SKU" varchar(100),
  "CodigoBarras_Adic_SKU" varchar(100),
  "BLOQUEADO" boolean,
  "MOTIVO_BLOQUEO" text,
  "ES_SALDO" boolean,
  "ES_IMPORTADO" boolean,
  "ES_TAG_ON" boolean,
  "COSTO_NIVEL_PRODUCTO" boolean,
  "SALDO_NIVEL_PRODUCTO" boolean,
  "Precio_Lista_1" numeric(18,4),
  "Precio_Lista_2" numeric(18,4),
  "Precio_Lista_3" numeric(18,4),
  "Precio_Lista_4" numeric(18,4),
  "Precio_Lista_5" numeric(18,4),
  "Precio_Lista_6" numeric(18,4),
  "Precio_Costo" numeric(18,4),
  "ID_MONEDA_COSTO" bigint,
  "CODIGO_IMPUESTO_IVA" varchar(100),
  "TEMPORALIDAD" varchar(100),
  "Fecha_Inicio_Venta" timestamp(3) without time zone
);
do $$
begin
  for n in 1..20 loop
    execute format('alter table dbo."__Load_Productos_Entry" add column %I bigint, add column %I varchar(100), add column %I text',
                   'ID_CAT_' || n, 'COD_CAT_' || n, 'NOM_CAT_' || n);
  end loop;
end $$;
create index "IX__Load_Productos_Entry_Process_ID" on dbo."__Load_Productos_Entry" ("Process_ID");

-- Log the import procedures write per process (ServerFacade.ImportacionProductos GetImportProductosLog, ServerFacade.PromocionesYVariablesNegocio last id).
create table dbo."__Load_Productos_Log" (
  "Process_ID" bigint not null,
  "Log_Date" timestamp(3) without time zone not null default localtimestamp,
  "Log_Type" varchar(50),
  "Codigo_Producto" varchar(100),
  "Log_Message" text
);

-- Price update staging (ServerFacade.ImportacionProductos UpdatePrecios[PorSKU]_CopyToEntryTable; UPDATE_PRECIOS applies it).
create table dbo."__Update_precios_Productos_Entry" (
  "Process_ID" bigint not null,
  "ROW_DATE" timestamp(3) without time zone not null,
  "Codigo_Producto" varchar(100),
  "Codigo_CALIDAD" varchar(100),
  "Precio_Lista_1" numeric(18,4),
  "Precio_Lista_2" numeric(18,4),
  "Precio_Lista_3" numeric(18,4),
  "Precio_Lista_4" numeric(18,4),
  "Precio_Lista_5" numeric(18,4),
  "Precio_Lista_6" numeric(18,4),
  "Precio_Costo" numeric(18,4),
  "ID_MONEDA_COSTO" bigint
);
create index "IX__Update_precios_Productos_Entry_Process_ID" on dbo."__Update_precios_Productos_Entry" ("Process_ID");

-- Web catalogue per product and shop (ServerFacadeWebCategorias, ServerFacade.SincronizacionYTablasCustom MassiveImportProductWeb: the
-- bulk copy maps by ordinal, so the column order is the one it builds).
create table dbo."CATEGORIAS_WEB" (
  "Id_Producto" bigint not null,
  "WEB" varchar(100) not null,
  "VAL_CAT_1" text,
  "VAL_CAT_2" text,
  "VAL_CAT_3" text,
  "VAL_CAT_4" text,
  "VAL_CAT_5" text,
  "VAL_CAT_6" text,
  "VAL_CAT_7" text,
  "VAL_CAT_8" text,
  "VAL_CAT_9" text,
  "VAL_CAT_10" text,
  "HABILITADO" boolean not null default false,
  "Prioridad_HOME" integer,
  "Prioridad_CATEGORIA" integer,
  "Stock_Seguridad" integer,
  "NOMBRE_PRODUCTO" text,
  "CodeECommerce" text,
  constraint "PK_CATEGORIAS_WEB" primary key ("Id_Producto", "WEB")
);

-- Web catalogue per SKU and shop (ServerFacade.CategoriasWebYUnificaciones SaveCategoriasSKUWeb, ServerFacade.SincronizacionYTablasCustom MassiveImportSKUWeb order).
create table dbo."CATEGORIAS_WEB_SKU" (
  "Id_SKU" bigint not null,
  "WEB" varchar(100) not null,
  "HABILITADO" boolean not null default false,
  "Prioridad_SKU_1" integer,
  "Prioridad_SKU_2" integer,
  "Stock_Seguridad" integer,
  "NOMBRE_SKU" text,
  "CodeECommerce_Variante" text,
  "VAL_CAT_1" text,
  "VAL_CAT_2" text,
  "VAL_CAT_3" text,
  "VAL_CAT_4" text,
  "VAL_CAT_5" text,
  "VAL_CAT_6" text,
  "VAL_CAT_7" text,
  "VAL_CAT_8" text,
  "VAL_CAT_9" text,
  "VAL_CAT_10" text,
  constraint "PK_CATEGORIAS_WEB_SKU" primary key ("Id_SKU", "WEB")
);

-- Web attribute definitions per shop, for products or SKUs (ServerFacade.CategoriasWebYUnificaciones update keyed on WEB + Atributo + type).
create table dbo."CATEGORIAS_WEB_ATRIBUTOS" (
  "WEB" varchar(100) not null,
  "Atributo" varchar(200) not null,
  "Nombre" text not null,
  "Tipo_Dato" varchar(100),
  "Query" text,
  "TIPO_CATEGORIA" varchar(20) not null,
  constraint "PK_CATEGORIAS_WEB_ATRIBUTOS" primary key ("WEB", "TIPO_CATEGORIA", "Atributo")
);

-- Category values flattened per product / SKU: a NOM_CAT_n column per category n, rebuilt by
-- ConfiguracionCommonMgr.CreateCategoriasTables (SELECT INTO); empty of categories until then.
create table dbo."Producto_All_Categorias" (
  "ID_PRODUCTO" bigint not null constraint "PK_Producto_All_Categorias" primary key
);
create table dbo."SKU_All_Categorias" (
  "ID_SKU" bigint not null constraint "PK_SKU_All_Categorias" primary key
);

-- Tables the user may browse (ServerFacade.SincronizacionYTablasCustom GetTablasCustomUsuario / GetDataTableCustom).
create table dbo."TABLAS_CUSTOM_USUARIO" (
  "NOMBRE_TABLA" varchar(200) not null constraint "PK_TABLAS_CUSTOM_USUARIO" primary key
);

-- Table type of StoredProcedureParameter.CreateIDsTableParameter (SELECT ID FROM @param).
create type dbo."Filter_ID" as ("ID" bigint);
