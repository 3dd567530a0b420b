-- MileLio stored procedures (PostgreSQL functions in dbo, called by name by the SQL Server stand-in): numbering and
-- printing, orders and delivery notes, purchasing and costs, receipts, and the procedures that return rows. Names and
-- parameter names are the SSDL's / callers' (EF sends them by name); output parameters are INOUT, row results are
-- RETURNS TABLE with the columns the result classes read. Stock: Movimiento_Stock.Cantidad carries its sign in
-- Tipo_Movimiento_Stock.Signo (0 positive, 1 negative); Resumen_Stock_Actual follows Movimiento_Stock by itself.
-- State codes are the stored enum values: EstadoRemito 0 NUEVO, 1 CONFIRMADO, 4/5 RECEPCIONADO sin/con diferencias,
-- 6 RESUELTO, 11 Anulado, 17 PreRemito; EstadoPedido 2 PENDIENTE, 3 REMITIDO, 4 CANCELADO, 5 CERRADO; a manual
-- document type has Modo 7, 8 or 9 (TipoDocumento.Manual).

-- ============================================================================================================
-- Numbering and printing
-- ============================================================================================================

-- GetSiguienteNumeroPreimpreso: the next pre-printed series/number of a form (Impresora = FormularioNumerador):
-- last number + 1 in the last series (roll and form printing alike); Do_Update = 1 takes it (the form's last number
-- moves on), 0 only reads it.
-- Callers: DocumentoCommonMgr.ReimprimirDocumento GetSiguienteNumeroPreimpreso (C/B.GetSiguienteNumeroPreimpreso, cash closing
-- FacturacionMgr.Caja, ticket de cambio FacturacionMgr.MoraEImpresion, coupons CuponesMgr, IVA refund documents), PrepareForPrint.
create or replace function dbo."GetSiguienteNumeroPreimpreso"("ID_Impresora" bigint, "Impresion_Rollo" boolean,
  "Do_Update" boolean, inout "Serie" text, inout "Numero" bigint)
language plpgsql as $$
declare
  ultimo bigint;
begin
  select coalesce(i."Ultima_Serie_Impresa", ''), coalesce(i."Ultimo_Numero_Impreso", 0)
    into "Serie", ultimo
    from dbo."Impresora" i where i."ID_Impresora" = "GetSiguienteNumeroPreimpreso"."ID_Impresora" for update;
  if not found then
    raise exception 'No existe el formulario (impresora) %', "GetSiguienteNumeroPreimpreso"."ID_Impresora";
  end if;
  "Numero" := ultimo + 1;
  if coalesce("Do_Update", false) then
    update dbo."Impresora" i set "Ultimo_Numero_Impreso" = "Numero"
      where i."ID_Impresora" = "GetSiguienteNumeroPreimpreso"."ID_Impresora";
  end if;
end $$;

-- TakeNextNumeroDocumento: reserves the next internal number of a document type in a branch: the branch numerator
-- (Sucursal_Numerador_Doc, temporary or not as NUM_TEMP says) keeps the last number taken, so the next is
-- Numero_Int + 1 (as DocumentoCommonMgr.ReimprimirDocumento GetSiguienteNumeroDocumento reads it). A type with no numerator in the branch
-- gets one (series 'A', starting at 1, created by the system user 1 of 90_data.sql). Callers: DocumentoCommonMgr.AnulacionesYReporteLayouts
-- GetNextNumeroTipoDocumento (cash closing FacturacionMgr.Caja, ticket de cambio FacturacionMgr.MoraEImpresion), PrepareForPrint.
create or replace function dbo."TakeNextNumeroDocumento"("ID_TIPO_DOCUMENTO" bigint, "ID_Sucursal" bigint,
  "NUM_TEMP" boolean, inout "Return_Serie" text, inout "Return_Numero" bigint)
language plpgsql as $$
declare
  id_numerador bigint;
  temporal boolean := coalesce("NUM_TEMP", false);
begin
  select min(n."ID_Numerador_Sucursal") into id_numerador from dbo."Sucursal_Numerador_Doc" n
    where n."ID_Tipo_Documento" = "TakeNextNumeroDocumento"."ID_TIPO_DOCUMENTO"
      and n."ID_Sucursal" = "TakeNextNumeroDocumento"."ID_Sucursal" and n."ES_TEMPORAL" = temporal;
  if id_numerador is null then
    insert into dbo."Sucursal_Numerador_Doc" ("ID_Tipo_Documento", "ID_Sucursal", "ES_TEMPORAL", "Serie_Int", "Numero_Int",
      "Usr_Creacion", "Fecha_Creacion")
    values ("TakeNextNumeroDocumento"."ID_TIPO_DOCUMENTO", "TakeNextNumeroDocumento"."ID_Sucursal", temporal, 'A', 1,
      1, localtimestamp)
    returning "Serie_Int", "Numero_Int" into "Return_Serie", "Return_Numero";
  else
    update dbo."Sucursal_Numerador_Doc" n set "Numero_Int" = n."Numero_Int" + 1, "Fecha_Modificacion" = localtimestamp
      where n."ID_Numerador_Sucursal" = id_numerador
      returning coalesce(n."Serie_Int", ''), n."Numero_Int" into "Return_Serie", "Return_Numero";
  end if;
end $$;

-- PrepareForPrint: readies a document for printing: it goes to the POS; a document without its number yet
-- (Numero_Interno 0, or the 'TEMP' series of a resumed invoice) takes the next internal series/number of its branch and
-- the document date given; one that has it (manual numbers the caller stored just before, reprints) keeps number and
-- date; the print date is set on the first print. With a form (ID_Impresora <> -1) it inserts one Documento_Formulario
-- per copy (Cant_Vias_Imprimir) and sheet (Cant_Lineas_Doc over the type's Cant_Lineas_Formulario; roll printing is one
-- sheet), each with the form's next pre-printed number, which advances the form. Callers: DocumentoCommonMgr.PreparacionImpresion
-- PreparePrintDocument (CommonFacade.ImpresionFacturaYFirma PrintFactura, .ImpresionRecibos PrintRecibo, .ReimpresionLayoutsYNotificaciones, +Printing vales/remitos/pedidos, .Remitos
-- SaveRemito, DocumentoCommonMgr.ReimprimirDocumento reprints, BranchFacade.MovimientosCajaYFacturar/.AnularYNumerarFacturas/.CAEsYRecibos).
create or replace function dbo."PrepareForPrint"("ID_Documento" bigint, "ID_POS" bigint, "Fecha_Impresion" timestamp,
  "Fecha_Documento" timestamp, "ID_Impresora" bigint, "ID_Usuario_Creacion" bigint, "Fecha_Creacion" timestamp,
  "Cant_Lineas_Doc" integer)
returns void language plpgsql as $$
declare
  id_doc bigint := "PrepareForPrint"."ID_Documento";
  doc record;
  serie text;
  numero bigint;
  hojas integer := 1;
  vias integer;
  pre record;
begin
  select d."ID_Tipo_Documento", d."ID_Sucursal_Emision", d."Serie_Interna", d."Numero_Interno",
         t."Cant_Vias_Imprimir", t."Cant_Lineas_Formulario"
    into doc
    from dbo."Documento" d join dbo."Tipo_Documento" t on t."ID_Tipo_Documento" = d."ID_Tipo_Documento"
    where d."ID_Documento" = id_doc for update of d;
  if not found then
    raise exception 'No existe el documento %', id_doc;
  end if;

  if doc."Numero_Interno" > 0 and coalesce(doc."Serie_Interna", '') <> 'TEMP' then
    update dbo."Documento" d
      set "ID_POS" = "PrepareForPrint"."ID_POS",
          "Fecha_Impresion" = coalesce(d."Fecha_Impresion", "PrepareForPrint"."Fecha_Impresion"),
          "Usr_Modificacion" = "ID_Usuario_Creacion", "Fecha_Modificacion" = "PrepareForPrint"."Fecha_Creacion"
      where d."ID_Documento" = id_doc;
  else
    select n."Return_Serie", n."Return_Numero" into serie, numero
      from dbo."TakeNextNumeroDocumento"(doc."ID_Tipo_Documento", doc."ID_Sucursal_Emision", false, null, null) n;
    update dbo."Documento" d
      set "ID_POS" = "PrepareForPrint"."ID_POS",
          "Fecha_Impresion" = coalesce(d."Fecha_Impresion", "PrepareForPrint"."Fecha_Impresion"),
          "Fecha_Documento" = coalesce("PrepareForPrint"."Fecha_Documento", d."Fecha_Documento"),
          "Serie_Interna" = serie, "Numero_Interno" = numero,
          "Usr_Modificacion" = "ID_Usuario_Creacion", "Fecha_Modificacion" = "PrepareForPrint"."Fecha_Creacion"
      where d."ID_Documento" = id_doc;
  end if;

  if coalesce("PrepareForPrint"."ID_Impresora", -1) > 0 then
    if doc."Cant_Lineas_Formulario" > 0 then
      hojas := greatest(1, ceil(coalesce("Cant_Lineas_Doc", 0)::numeric / doc."Cant_Lineas_Formulario")::integer);
    end if;
    vias := greatest(coalesce(doc."Cant_Vias_Imprimir", 1), 1);
    for via in 1..vias loop
      for hoja in 1..hojas loop
        select p."Serie", p."Numero" into pre
          from dbo."GetSiguienteNumeroPreimpreso"("PrepareForPrint"."ID_Impresora", doc."Cant_Lineas_Formulario" = 0, true,
                                                   null, null) p;
        insert into dbo."Documento_Formulario" ("ID_Documento", "Nro_Via", "Nro_Hoja", "Serie_Pre_Imp", "Numero_Pre_Imp",
          "ID_Impresora", "Renumerando", "Usr_Creacion", "Fecha_Creacion")
        values (id_doc, via, hoja, pre."Serie", pre."Numero", "PrepareForPrint"."ID_Impresora", false,
          "ID_Usuario_Creacion", coalesce("PrepareForPrint"."Fecha_Creacion", localtimestamp));
      end loop;
    end loop;
  end if;
end $$;

-- ============================================================================================================
-- Orders (pedidos) and delivery notes (remitos)
-- ============================================================================================================

-- SP_UPDATE_ESTADO_PEDIDO: recomputes an order from its delivery notes: each line's Cantidad_Abastecida is what the
-- notes that supply it send (notes past NUEVO, not PreRemito, annulled or deleted); then an order with nothing left
-- pending (ordered - not to supply - supplied) becomes REMITIDO (CANCELADO when nothing was supplied at all), and a
-- REMITIDO one with quantity pending again goes back to PENDIENTE. Cancelled and closed orders keep their state.
-- Callers (after SaveChanges): CommonFacade.Remitos EntregarRemito, .CrearYConfirmarRemitos CrearRemitoDePedidoPorProductoItem and
-- ConfirmarRemito, .Pedidos VolverRemitoAEstadoAnterior, StockCommonMgr.MetodosInternos ActualizarCantidadesANoEnviarEnPedidos;
-- Delete_Remito, CANCELAR_PEDIDOS_PRODUCTO.
create or replace function dbo."SP_UPDATE_ESTADO_PEDIDO"("ID_PEDIDO" bigint)
returns void language plpgsql as $$
declare
  id_ped bigint := "SP_UPDATE_ESTADO_PEDIDO"."ID_PEDIDO";
  estado integer;
  lineas integer;
  pendiente double precision;
  abastecido double precision;
  nuevo integer;
begin
  update dbo."Pedido_SKU" ps
    set "Cantidad_Abastecida" = coalesce((
          select sum(rl."Cantidad_Enviar")
          from dbo."Remito_Linea" rl
          join dbo."Remito" r on r."ID_Documento" = rl."ID_Documento"
          join dbo."Documento" d on d."ID_Documento" = r."ID_Documento"
          where rl."ID_Pedido_SKU_Abastece" = ps."ID_Pedido_Producto" and not d."Borrado"
            and r."Estado" not in (0, 11, 17)), 0)
    where ps."ID_Pedido" = id_ped;

  select p."Estado" into estado from dbo."Pedido" p where p."ID_Pedido" = id_ped for update;
  if not found or estado in (4, 5) then
    return;
  end if;

  select count(*), sum(greatest(ps."Cantidad_Pedida" - ps."Cantidad_No_Abastecer" - ps."Cantidad_Abastecida", 0)),
         sum(ps."Cantidad_Abastecida")
    into lineas, pendiente, abastecido
    from dbo."Pedido_SKU" ps where ps."ID_Pedido" = id_ped;

  nuevo := estado;
  if lineas > 0 and pendiente <= 0 then
    nuevo := case when abastecido > 0 then 3 else 4 end;
  elsif estado = 3 then
    nuevo := 2;
  end if;
  if nuevo <> estado then
    update dbo."Pedido" p set "Estado" = nuevo where p."ID_Pedido" = id_ped;
  end if;
end $$;

-- Change_Remito_Destination: moves a delivery note sent to the wrong branch/warehouse (ID_SUCURSAL_MAL, warehouse code
-- Codigo_Deposito_Mal) to the right ones (ID_SUCURSAL_BIEN, Codigo_Deposito_Bien): the note's destination warehouse and
-- (when it was the wrong branch's) address change, and stock already received at the wrong warehouse moves to the
-- default location of the right one. Only manual notes, unless forzar_cambio_aunque_no_sea_Manual. Caller:
-- CommonFacade.CrearYConfirmarRemitos ChangeRemitoDestination.
create or replace function dbo."Change_Remito_Destination"("ID_REMITO" bigint, "ID_SUCURSAL_MAL" bigint,
  "ID_SUCURSAL_BIEN" bigint, "Codigo_Deposito_Mal" text, "Codigo_Deposito_Bien" text,
  "forzar_cambio_aunque_no_sea_Manual" boolean)
returns void language plpgsql as $$
declare
  id_rem bigint := "Change_Remito_Destination"."ID_REMITO";
  rem record;
  dep_bien record;
  dir_mal bigint;
  dir_bien bigint;
begin
  select r."ID_Deposito_Destino", r."ID_Direccion_Destino", dep."Codigo" as codigo_destino,
         dep."ID_Sucursal" as sucursal_destino, t."Modo"
    into rem
    from dbo."Remito" r
    join dbo."Documento" d on d."ID_Documento" = r."ID_Documento"
    join dbo."Tipo_Documento" t on t."ID_Tipo_Documento" = d."ID_Tipo_Documento"
    left join dbo."Deposito" dep on dep."ID_Deposito" = r."ID_Deposito_Destino"
    where r."ID_Documento" = id_rem for update of r;
  if not found then
    raise exception 'No existe el remito %', id_rem;
  end if;
  if rem.sucursal_destino is distinct from "ID_SUCURSAL_MAL" or rem.codigo_destino is distinct from "Codigo_Deposito_Mal" then
    raise exception 'El remito % no tiene como destino el depósito % de la sucursal %', id_rem, "Codigo_Deposito_Mal",
      "ID_SUCURSAL_MAL";
  end if;
  if rem."Modo" not in (7, 8, 9) and not coalesce("forzar_cambio_aunque_no_sea_Manual", false) then
    raise exception 'El remito % no es manual: su destino solo se cambia forzando el cambio', id_rem;
  end if;

  select dep."ID_Deposito", dep."ID_Unicacion_Default" into dep_bien
    from dbo."Deposito" dep
    where dep."ID_Sucursal" = "ID_SUCURSAL_BIEN" and dep."Codigo" = "Codigo_Deposito_Bien" and not dep."Borrado"
    order by dep."ID_Deposito" limit 1;
  if not found then
    raise exception 'No existe el depósito % en la sucursal %', "Codigo_Deposito_Bien", "ID_SUCURSAL_BIEN";
  end if;

  if exists (select 1 from dbo."Movimiento_Stock" m join dbo."Deposito_Ubicacion" u
               on u."ID_Deposito_Ubicacion" = m."ID_Deposito_Ubicacion"
             where m."ID_Documento" = id_rem and u."ID_Deposito" = rem."ID_Deposito_Destino") then
    if dep_bien."ID_Unicacion_Default" is null then
      raise exception 'El depósito % de la sucursal % no tiene ubicación por defecto', "Codigo_Deposito_Bien",
        "ID_SUCURSAL_BIEN";
    end if;
    update dbo."Movimiento_Stock" m
      set "ID_Deposito_Ubicacion" = dep_bien."ID_Unicacion_Default", "ID_SUCURSAL" = "ID_SUCURSAL_BIEN"
      from dbo."Deposito_Ubicacion" u
      where u."ID_Deposito_Ubicacion" = m."ID_Deposito_Ubicacion" and m."ID_Documento" = id_rem
        and u."ID_Deposito" = rem."ID_Deposito_Destino";
  end if;

  select s."ID_Direccion" into dir_mal from dbo."Sucursal" s where s."ID_Sucursal" = "ID_SUCURSAL_MAL";
  select s."ID_Direccion" into dir_bien from dbo."Sucursal" s where s."ID_Sucursal" = "ID_SUCURSAL_BIEN";
  update dbo."Remito" r
    set "ID_Deposito_Destino" = dep_bien."ID_Deposito",
        "ID_Direccion_Destino" = case when r."ID_Direccion_Destino" = dir_mal then dir_bien else r."ID_Direccion_Destino" end
    where r."ID_Documento" = id_rem;
end $$;

-- Delete_Remito: deletes a delivery note with its lines, forms and stock movements (so its stock is undone), unlinks
-- what points at it (web orders, reservations, cartons, packing lists) and recomputes its order. A printed note needs
-- IGNORE_IMPRESION, a received one IGNORE_RECEPCION; in a branch database a note issued by another branch is deleted
-- only when the caller has controlled the synchronization (CONTROLADA_SINCRONIZACION), as the OMS path on the main
-- server does. Callers: CommonFacade.CrearYConfirmarRemitos DeleteRemito, CommonFacade.PreRemitosYParametrosOMS ModificarPreRemitosWebOrder.
create or replace function dbo."Delete_Remito"("ID_REMITO" bigint, "IGNORE_IMPRESION" boolean, "IGNORE_RECEPCION" boolean,
  "CONTROLADA_SINCRONIZACION" boolean)
returns void language plpgsql as $$
declare
  id_rem bigint := "Delete_Remito"."ID_REMITO";
  rem record;
  movs bigint[];
begin
  select d."Fecha_Impresion", d."ID_Sucursal_Emision", d."Serie_Interna", d."Numero_Interno", r."Estado", r."FECHA_RECIBIDO",
         r."ID_Pedido"
    into rem
    from dbo."Remito" r join dbo."Documento" d on d."ID_Documento" = r."ID_Documento"
    where r."ID_Documento" = id_rem for update of r;
  if not found then
    raise exception 'No existe el remito %', id_rem;
  end if;
  if rem."Fecha_Impresion" is not null and not coalesce("IGNORE_IMPRESION", false) then
    raise exception 'El remito % % ya fue impreso', rem."Serie_Interna", rem."Numero_Interno";
  end if;
  if (rem."Estado" in (4, 5, 6) or rem."FECHA_RECIBIDO" is not null) and not coalesce("IGNORE_RECEPCION", false) then
    raise exception 'El remito % % ya fue recepcionado', rem."Serie_Interna", rem."Numero_Interno";
  end if;
  if not coalesce("CONTROLADA_SINCRONIZACION", false)
     and exists (select 1 from dbo."CONFIGURATION_DB" c where c."CLAVE" = 'ES_SUCURSAL' and c."VALOR" = 'S')
     and rem."ID_Sucursal_Emision"::text is distinct from
         (select max(c."VALOR") from dbo."CONFIGURATION_DB" c where c."CLAVE" = 'ID_SUCURSAL') then
    raise exception 'El remito % % es de otra sucursal: se borra desde donde se controla la sincronización',
      rem."Serie_Interna", rem."Numero_Interno";
  end if;

  -- Stock: the note's movements go, by document or by line.
  select coalesce(array_agg(m."ID_Movimiento_Stock"), '{}') into movs from dbo."Movimiento_Stock" m
    where m."ID_Documento" = id_rem
       or m."ID_Remito_Linea" in (select rl."ID_REMITO_LINEA" from dbo."Remito_Linea" rl where rl."ID_Documento" = id_rem);
  delete from dbo."Movimineto_Stock_UF" x where x."ID_Movimiento_Stock" = any (movs);
  delete from dbo."Orden_Insumo_Consumido" x where x."ID_Movimiento_Stock" = any (movs);
  delete from dbo."Movimiento_Stock" m where m."ID_Movimiento_Stock" = any (movs);

  -- What points at the note or its lines.
  update dbo."Orden_Insumo_Consumido" x set "ID_Remito" = null where x."ID_Remito" = id_rem;
  update dbo."Orden_Web_Linea" x set "ID_Remito" = null where x."ID_Remito" = id_rem;
  update dbo."Orden_Web" x set "ID_Remito_Final" = null where x."ID_Remito_Final" = id_rem;
  update dbo."Reserva_Mercaderia" x set "ID_Remito" = null where x."ID_Remito" = id_rem;
  update dbo."Packing_List_Linea" x set "ID_Remito" = null where x."ID_Remito" = id_rem;
  update dbo."Carton" x set "ID_Documento" = null where x."ID_Documento" = id_rem;
  update dbo."Reserva_Mercaderia_SKU" x set "ID_Remito_Linea" = null
    where x."ID_Remito_Linea" in (select rl."ID_REMITO_LINEA" from dbo."Remito_Linea" rl where rl."ID_Documento" = id_rem);
  update dbo."Documento" x set "ID_Doc_Prox_Hoja" = null where x."ID_Doc_Prox_Hoja" = id_rem;

  -- The note itself.
  delete from dbo."Remito_Linea_UF" x
    where x."ID_Remito_Linea" in (select rl."ID_REMITO_LINEA" from dbo."Remito_Linea" rl where rl."ID_Documento" = id_rem);
  delete from dbo."Remito_Linea" rl where rl."ID_Documento" = id_rem;
  delete from dbo."Documento_Formulario" x where x."ID_Documento" = id_rem;
  delete from dbo."Reimpresion_Documento" x where x."ID_Documento" = id_rem;
  delete from dbo."Documento_Datos_Secundarios" x where x."ID_DOCUMENTO" = id_rem;
  delete from dbo."Remito" r where r."ID_Documento" = id_rem;
  delete from dbo."Documento" d where d."ID_Documento" = id_rem;

  if rem."ID_Pedido" is not null then
    perform dbo."SP_UPDATE_ESTADO_PEDIDO"(rem."ID_Pedido");
  end if;
end $$;

-- CANCELAR_PEDIDOS_PRODUCTO: cancels what is still pending of a product (Producto.Codigo_Interno) in the open orders:
-- the pending quantity of each line becomes quantity not to supply, in orders between branches (CANCELAR_SUCURSALES)
-- and/or orders of customers (CANCELAR_CLIENTES); the orders' states are recomputed. Running it again changes nothing
-- (the caller runs it twice). Caller: CommonFacade.EnvioRemitosYPedidos CancelarPedidosProducto.
create or replace function dbo."CANCELAR_PEDIDOS_PRODUCTO"("cod_producto" text, "CANCELAR_SUCURSALES" boolean,
  "CANCELAR_CLIENTES" boolean)
returns void language plpgsql as $$
declare
  id_ped bigint;
  pedidos bigint[];
begin
  select array_agg(distinct p."ID_Pedido") into pedidos
    from dbo."Pedido" p
    join dbo."Documento" d on d."ID_Documento" = p."ID_Pedido"
    join dbo."Pedido_SKU" ps on ps."ID_Pedido" = p."ID_Pedido"
    join dbo."SKU_Empresa" se on se."ID_SKU_Empresa" = ps."ID_SKU_Empresa"
    join dbo."SKU" s on s."ID_SKU" = se."ID_SKU"
    join dbo."Producto" pr on pr."ID_Producto" = s."ID_Producto"
    where pr."Codigo_Interno" = "cod_producto" and not d."Borrado" and p."Estado" not in (3, 4, 5)
      and ((coalesce("CANCELAR_SUCURSALES", false) and p."ID_Cliente" is null)
        or (coalesce("CANCELAR_CLIENTES", false) and p."ID_Cliente" is not null));
  if pedidos is null then
    return;
  end if;

  foreach id_ped in array pedidos loop
    perform dbo."SP_UPDATE_ESTADO_PEDIDO"(id_ped);   -- supplied quantities up to date before cancelling the rest
  end loop;
  update dbo."Pedido_SKU" ps set "Cantidad_No_Abastecer" = ps."Cantidad_Pedida" - ps."Cantidad_Abastecida"
    from dbo."SKU_Empresa" se, dbo."SKU" s, dbo."Producto" pr
    where ps."ID_Pedido" = any (pedidos) and se."ID_SKU_Empresa" = ps."ID_SKU_Empresa" and s."ID_SKU" = se."ID_SKU"
      and pr."ID_Producto" = s."ID_Producto" and pr."Codigo_Interno" = "cod_producto"
      and ps."Cantidad_Pedida" - ps."Cantidad_No_Abastecer" - ps."Cantidad_Abastecida" > 0;
  foreach id_ped in array pedidos loop
    perform dbo."SP_UPDATE_ESTADO_PEDIDO"(id_ped);
  end loop;
end $$;

-- OMS_INSERTAR_ORDEN_WEB_FACTURA: registers an invoice sold on the web as a web order: an Orden_Web (pending, invoiced,
-- tracking number = the order number AddFacturaToOMS stored in the invoice's Dato5, pickup '0' / delivery '1',
-- invoicing and pickup branch = the invoice's branch) with one line per invoice line sold. Not in the SSDL; called as a
-- SqlCommand by CommonFacade.OrdenesWeb AddFacturaToOMS (@IDFactura, @TipoPickup) on the main server.
create or replace function dbo."OMS_INSERTAR_ORDEN_WEB_FACTURA"("IDFactura" bigint, "TipoPickup" text)
returns void language plpgsql as $$
declare
  fac record;
  id_orden bigint;
begin
  select f."ID_Sucursal_Factura", d."Dato5", d."Usr_Creacion" into fac
    from dbo."Factura" f join dbo."Documento" d on d."ID_Documento" = f."ID_Documento"
    where f."ID_Documento" = "IDFactura";
  if not found then
    raise exception 'No existe la factura %', "IDFactura";
  end if;
  insert into dbo."Orden_Web" ("ID_Sucursal_Retiro", "ID_Sucursal_Facturacion", "ID_Factura", "Tipo_Pickup", "Facturado",
    "Estado", "Numero_Tracking", "Automaticamente_Procesada", "Usr_Creacion", "Fecha_Creacion")
  values (fac."ID_Sucursal_Factura", fac."ID_Sucursal_Factura", "IDFactura", coalesce(nullif(trim("TipoPickup"), ''), '0')::smallint,
    true, 0, fac."Dato5", false, fac."Usr_Creacion", localtimestamp)
  returning "ID_Orden_Web" into id_orden;
  insert into dbo."Orden_Web_Linea" ("ID_Orden_Web", "ID_SKU_Empresa", "Cantidad", "Reservado", "Requiere_Atencion", "Alertado",
    "Usr_Creacion", "Fecha_Creacion")
  select id_orden, l."ID_SKU_Empresa", round(l."Cantidad")::integer, false, false, false, fac."Usr_Creacion", localtimestamp
    from dbo."Factura_Linea" l where l."ID_Facura" = "IDFactura" and l."Cantidad" > 0
    order by l."ID_Factura_Linea";
end $$;

-- ============================================================================================================
-- Purchasing and costs
-- ============================================================================================================

-- DeleteOrden: deletes a supplier / production order with its lines, inputs and partial deliveries; every stock
-- movement they booked (deliveries received, inputs consumed) gets a counter movement (same type and place, opposite
-- quantity), dated as the original when USAR_FECHA_MOVIMIENTOS_ORIGINALES_PARA_CONTRAMOVIMIENTOS, else now; purchase
-- invoices and delivery notes that pointed at the order lose the link. Caller: CommonFacade.Ordenes DeleteOrden.
create or replace function dbo."DeleteOrden"("ID_ORDEN" bigint, "USAR_FECHA_MOVIMIENTOS_ORIGINALES_PARA_CONTRAMOVIMIENTOS" boolean)
returns void language plpgsql as $$
declare
  id_ord bigint := "DeleteOrden"."ID_ORDEN";
  fecha_original boolean := coalesce("USAR_FECHA_MOVIMIENTOS_ORIGINALES_PARA_CONTRAMOVIMIENTOS", true);
begin
  if not exists (select 1 from dbo."Orden" o where o."ID_Orden" = id_ord) then
    raise exception 'No existe la orden %', id_ord;
  end if;

  insert into dbo."Movimiento_Stock" ("Fecha", "ID_SKU_Empresa", "Cantidad", "ID_Deposito_Ubicacion", "ID_SUCURSAL",
    "ID_Tipo_Movimiento_Stock", "ID_Usr_Responsable", "ID_Documento", "Observaciones", "Auditado", "Usr_Creacion", "Fecha_Creacion")
  select case when fecha_original then m."Fecha" else localtimestamp end, m."ID_SKU_Empresa", -m."Cantidad",
         m."ID_Deposito_Ubicacion", m."ID_SUCURSAL", m."ID_Tipo_Movimiento_Stock", m."ID_Usr_Responsable", m."ID_Documento",
         'Contramovimiento por eliminación de la orden ' || id_ord, false, m."ID_Usr_Responsable", localtimestamp
    from dbo."Movimiento_Stock" m
    where m."ID_Entrega_Parcial" in (select e."ID_Orden_Entrega_Parcial" from dbo."Orden_Entrega_Parcial" e where e."ID_Orden" = id_ord)
       or m."ID_Movimiento_Stock" in (select c."ID_Movimiento_Stock" from dbo."Orden_Insumo_Consumido" c
                                      join dbo."Orden_Insumo" i on i."ID_Orden_Insumo" = c."ID_Orden_Insumo"
                                      where i."ID_Orden" = id_ord)
    order by m."ID_Movimiento_Stock";

  update dbo."Movimiento_Stock" m set "ID_Entrega_Parcial" = null
    where m."ID_Entrega_Parcial" in (select e."ID_Orden_Entrega_Parcial" from dbo."Orden_Entrega_Parcial" e where e."ID_Orden" = id_ord);
  delete from dbo."Orden_Insumo_Consumido" c
    where c."ID_Orden_Insumo" in (select i."ID_Orden_Insumo" from dbo."Orden_Insumo" i where i."ID_Orden" = id_ord);
  delete from dbo."Orden_Insumo" i where i."ID_Orden" = id_ord;
  delete from dbo."Orden_Entrega_Parcial_UF" u
    where u."ID_Orden_Entrega_Parcial_SKU" in (select s."ID_Orden_Entrega_Parcial_SKU" from dbo."Orden_Entrega_Parcial_SKU" s
      join dbo."Orden_Entrega_Parcial" e on e."ID_Orden_Entrega_Parcial" = s."ID_Orden_Entrega_Parcial" where e."ID_Orden" = id_ord);
  delete from dbo."Orden_Entrega_Parcial_SKU" s
    where s."ID_Orden_Entrega_Parcial" in (select e."ID_Orden_Entrega_Parcial" from dbo."Orden_Entrega_Parcial" e where e."ID_Orden" = id_ord);
  delete from dbo."Orden_Entrega_Parcial" e where e."ID_Orden" = id_ord;
  delete from dbo."Orden_SKU" s where s."ID_Orden" = id_ord;
  update dbo."C_Factura_Compra" f set "ID_Orden_Compra" = null where f."ID_Orden_Compra" = id_ord;
  update dbo."Remito" r set "ID_ORDEN_ANULACION" = null where r."ID_ORDEN_ANULACION" = id_ord;
  delete from dbo."Orden" o where o."ID_Orden" = id_ord;
end $$;

-- Delete_Entrega_Parcial: deletes one partial delivery of an order with its lines; the stock it received gets counter
-- movements (dated as the originals) and the order's Finalizada is recomputed as SaveOrdenEntregaParcial does (every
-- line received exactly). Caller: CommonFacade.Ordenes DeleteEntregaParcialST.
create or replace function dbo."Delete_Entrega_Parcial"("ID_ORDEN_ENTREGA_PARCIAL" bigint)
returns void language plpgsql as $$
declare
  id_ent bigint := "Delete_Entrega_Parcial"."ID_ORDEN_ENTREGA_PARCIAL";
  id_ord bigint;
begin
  select e."ID_Orden" into id_ord from dbo."Orden_Entrega_Parcial" e where e."ID_Orden_Entrega_Parcial" = id_ent;
  if not found then
    raise exception 'No existe la entrega parcial %', id_ent;
  end if;

  insert into dbo."Movimiento_Stock" ("Fecha", "ID_SKU_Empresa", "Cantidad", "ID_Deposito_Ubicacion", "ID_SUCURSAL",
    "ID_Tipo_Movimiento_Stock", "ID_Usr_Responsable", "ID_Documento", "Observaciones", "Auditado", "Usr_Creacion", "Fecha_Creacion")
  select m."Fecha", m."ID_SKU_Empresa", -m."Cantidad", m."ID_Deposito_Ubicacion", m."ID_SUCURSAL", m."ID_Tipo_Movimiento_Stock",
         m."ID_Usr_Responsable", m."ID_Documento", 'Contramovimiento por eliminación de la entrega ' || id_ent, false,
         m."ID_Usr_Responsable", localtimestamp
    from dbo."Movimiento_Stock" m where m."ID_Entrega_Parcial" = id_ent
    order by m."ID_Movimiento_Stock";
  update dbo."Movimiento_Stock" m set "ID_Entrega_Parcial" = null where m."ID_Entrega_Parcial" = id_ent;

  delete from dbo."Orden_Entrega_Parcial_UF" u
    where u."ID_Orden_Entrega_Parcial_SKU" in (select s."ID_Orden_Entrega_Parcial_SKU" from dbo."Orden_Entrega_Parcial_SKU" s
                                               where s."ID_Orden_Entrega_Parcial" = id_ent);
  delete from dbo."Orden_Entrega_Parcial_SKU" s where s."ID_Orden_Entrega_Parcial" = id_ent;
  delete from dbo."Orden_Entrega_Parcial" e where e."ID_Orden_Entrega_Parcial" = id_ent;

  update dbo."Orden" o set "Finalizada" = not exists (
      select 1 from dbo."Orden_SKU" s
      where s."ID_Orden" = id_ord
        and s."Cantidad" <> coalesce((select sum(es."Cant_Entregada") from dbo."Orden_Entrega_Parcial_SKU" es
                                      join dbo."Orden_Entrega_Parcial" e on e."ID_Orden_Entrega_Parcial" = es."ID_Orden_Entrega_Parcial"
                                      where e."ID_Orden" = id_ord and es."ID_SKU_Empresa" = s."ID_SKU_Empresa"), 0))
    where o."ID_Orden" = id_ord;
end $$;

-- ACTUALIZAR_COSTOS_FACTURAS: rewrites the cost of the company's invoice lines from FECHA_DESDE on (optionally only
-- those without cost, optionally one company product): the SKU's current cost, or the product's when the product keeps
-- its cost at product level (as FacturacionCommonMgr.LineasFactura costs a new line), converted to the invoice currency through
-- the local currency at the interbank rates in force at the invoice date. Lines whose rates are missing keep their
-- cost. Caller: ServerFacade.CategoriasWebYUnificaciones ActualizarCostosFacturas.
create or replace function dbo."ACTUALIZAR_COSTOS_FACTURAS"("ID_EMPRESA" bigint, "FECHA_DESDE" timestamp,
  "ACTUALIZAR_SOLO_LOS_QUE_SON_CERO" boolean, "ID_PRODUCTO_EMPRESA" bigint)
returns void language plpgsql as $$
declare
  id_emp bigint := "ACTUALIZAR_COSTOS_FACTURAS"."ID_EMPRESA";
  moneda_local bigint;
begin
  select e."ID_Moneda_Local" into moneda_local from dbo."Empresa" e where e."ID_Empresa" = id_emp;

  update dbo."Factura_Linea" fl set "Costo_SKU" = nuevo.costo
  from (
    select l."ID_Factura_Linea" as id,
           case when c."ID_Moneda" = d."ID_Moneda" then c."Costo"
                else c."Costo"
                     * case when c."ID_Moneda" = moneda_local then 1 else
                         (select ci."VALOR" from dbo."Cotizacion_Interbancaria" ci
                          where ci."ID_MONEDA" = c."ID_Moneda" and ci."FECHA" <= d."Fecha_Documento"
                          order by ci."FECHA" desc limit 1) end
                     / case when d."ID_Moneda" = moneda_local or d."ID_Moneda" is null then 1 else
                         (select nullif(ci."VALOR", 0) from dbo."Cotizacion_Interbancaria" ci
                          where ci."ID_MONEDA" = d."ID_Moneda" and ci."FECHA" <= d."Fecha_Documento"
                          order by ci."FECHA" desc limit 1) end
           end as costo
    from dbo."Factura_Linea" l
    join dbo."Documento" d on d."ID_Documento" = l."ID_Facura"
    join dbo."SKU_Empresa" se on se."ID_SKU_Empresa" = l."ID_SKU_Empresa"
    join dbo."Producto_Empresa" pe on pe."ID_Producto_Empresa" = se."ID_Producto_Empresa"
    join dbo."Costo_SKU" c on c."ID_Costo_SKU" = case when pe."Costo_A_Nivel_Producto" then pe."ID_Costo" else se."ID_Costo_SKU" end
    where d."ID_Empresa" = id_emp and d."Fecha_Documento" >= "FECHA_DESDE"
      and ("ACTUALIZAR_COSTOS_FACTURAS"."ID_PRODUCTO_EMPRESA" is null
           or se."ID_Producto_Empresa" = "ACTUALIZAR_COSTOS_FACTURAS"."ID_PRODUCTO_EMPRESA")
      and (not coalesce("ACTUALIZAR_SOLO_LOS_QUE_SON_CERO", false) or coalesce(l."Costo_SKU", 0) = 0)
  ) nuevo
  where fl."ID_Factura_Linea" = nuevo.id and nuevo.costo is not null and fl."Costo_SKU" is distinct from nuevo.costo;
end $$;

-- ============================================================================================================
-- Receipts
-- ============================================================================================================

-- DESASIGNAR_PAGOS_RECIBO: takes back everything a receipt paid and leaves its assignment at zero: the invoices
-- (sales or purchase) and receipts it paid get back their pending amount, the instalments their paid amount (no longer
-- settled), its payment rows go, its whole amount is pending to assign again and its discount is zero. The reverse of
-- FacturacionCommonMgr.UpdateDocumentosYVencimientos (payment + discount settled, unsigned). Caller: CommonFacade.ReimpresionLayoutsYNotificaciones
-- DesasignarRecibo (which names it "DESASIGNAR_PAGOS_RECIBO " with a trailing space).
create or replace function dbo."DESASIGNAR_PAGOS_RECIBO"("ID_RECIBO" bigint)
returns void language plpgsql as $$
declare
  id_rec bigint := "DESASIGNAR_PAGOS_RECIBO"."ID_RECIBO";
  pagado numeric(18,4);
begin
  if not exists (select 1 from dbo."RECIBO" r where r."ID_DOCUMENTO" = id_rec) then
    raise exception 'No existe el recibo %', id_rec;
  end if;

  -- Documents paid whole: sales invoices, purchase invoices, other receipts.
  update dbo."Factura" f set "Importe_Pendiente" = coalesce(f."Importe_Pendiente", 0) + p.monto
    from (select x."ID_DOCUMENTO_PAGO" as id, sum(abs(x."Monto_Pago" + x."Importe_Descuento")) as monto
          from dbo."RECIBO_DOCUMENTO_PAGO" x where x."ID_RECIBO" = id_rec group by x."ID_DOCUMENTO_PAGO") p
    where f."ID_Documento" = p.id;
  update dbo."C_Factura_Compra" f set "Importe_Pendiente" = coalesce(f."Importe_Pendiente", 0) + p.monto
    from (select x."ID_DOCUMENTO_PAGO" as id, sum(abs(x."Monto_Pago" + x."Importe_Descuento")) as monto
          from dbo."RECIBO_DOCUMENTO_PAGO" x where x."ID_RECIBO" = id_rec group by x."ID_DOCUMENTO_PAGO") p
    where f."ID_Documento" = p.id;
  update dbo."RECIBO" r set "Monto_Pendiente_Asignar" = r."Monto_Pendiente_Asignar" + p.monto
    from (select x."ID_DOCUMENTO_PAGO" as id, sum(abs(x."Monto_Pago" + x."Importe_Descuento")) as monto
          from dbo."RECIBO_DOCUMENTO_PAGO" x where x."ID_RECIBO" = id_rec group by x."ID_DOCUMENTO_PAGO") p
    where r."ID_DOCUMENTO" = p.id;

  -- Instalments paid: the instalment and its invoice.
  update dbo."FACTURA_VENCIMIENTO" v set "Monto_Pago" = v."Monto_Pago" - p.monto, "FECHA_SALDADO" = null
    from (select x."ID_VENCIMIENTO" as id, sum(abs(x."Monto_Pago" + x."Importe_Descuento")) as monto
          from dbo."RECIBO_VENCIMIENTO_PAGO" x where x."ID_RECIBO" = id_rec and x."ID_VENCIMIENTO" is not null
          group by x."ID_VENCIMIENTO") p
    where v."ID_FACTURA_VENCIMIENTO" = p.id;
  update dbo."Factura" f set "Importe_Pendiente" = coalesce(f."Importe_Pendiente", 0) + p.monto
    from (select v."ID_FACTURA" as id, sum(abs(x."Monto_Pago" + x."Importe_Descuento")) as monto
          from dbo."RECIBO_VENCIMIENTO_PAGO" x join dbo."FACTURA_VENCIMIENTO" v on v."ID_FACTURA_VENCIMIENTO" = x."ID_VENCIMIENTO"
          where x."ID_RECIBO" = id_rec group by v."ID_FACTURA") p
    where f."ID_Documento" = p.id;
  update dbo."C_FACTURA_COMPRA_VENCIMIENTO" v set "Monto_Pago" = v."Monto_Pago" - p.monto, "FECHA_SALDADO" = null
    from (select x."ID_VENCIMIENTO_COMPRA" as id, sum(abs(x."Monto_Pago" + x."Importe_Descuento")) as monto
          from dbo."RECIBO_VENCIMIENTO_PAGO" x where x."ID_RECIBO" = id_rec and x."ID_VENCIMIENTO_COMPRA" is not null
          group by x."ID_VENCIMIENTO_COMPRA") p
    where v."ID_FACTURA_COMPRA_VENCIMIENTO" = p.id;
  update dbo."C_Factura_Compra" f set "Importe_Pendiente" = coalesce(f."Importe_Pendiente", 0) + p.monto
    from (select v."ID_Factura_Compra" as id, sum(abs(x."Monto_Pago" + x."Importe_Descuento")) as monto
          from dbo."RECIBO_VENCIMIENTO_PAGO" x
          join dbo."C_FACTURA_COMPRA_VENCIMIENTO" v on v."ID_FACTURA_COMPRA_VENCIMIENTO" = x."ID_VENCIMIENTO_COMPRA"
          where x."ID_RECIBO" = id_rec group by v."ID_Factura_Compra") p
    where f."ID_Documento" = p.id;

  -- The receipt: its payments go and their money is pending to assign again.
  select coalesce(sum(abs(x.monto)), 0) into pagado from (
    select x."Monto_Pago" as monto from dbo."RECIBO_DOCUMENTO_PAGO" x where x."ID_RECIBO" = id_rec
    union all
    select x."Monto_Pago" from dbo."RECIBO_VENCIMIENTO_PAGO" x where x."ID_RECIBO" = id_rec) x;
  delete from dbo."RECIBO_DOCUMENTO_PAGO" x where x."ID_RECIBO" = id_rec;
  delete from dbo."RECIBO_VENCIMIENTO_PAGO" x where x."ID_RECIBO" = id_rec;
  update dbo."RECIBO" r set "Monto_Pendiente_Asignar" = r."Monto_Pendiente_Asignar" + pagado, "Importe_Descuento_Total" = 0
    where r."ID_DOCUMENTO" = id_rec;
end $$;

-- ============================================================================================================
-- Procedures that return rows
-- ============================================================================================================

-- CRM_GET_ASUNTOS_ABIERTOS: the CRM call list: one row per customer (of the seller idVendedor, the wholesale customer's
-- ID_Vendedor; null: all) with an event from fecha to today: an open issue (Asunto_Cliente Estado 1) due in that span
-- (the latest one), or, without an open issue, a recurring call due (last issue, else the customer's creation, plus
-- LLamarCadaXDias) with no issue id, so that discarding it creates one (ClienteCommonMgr.CRMDescartarAsunto); with the
-- customer's data, the latest issue and the latest invoice. Caller: ClienteCommonMgr.CRMGetAsuntosClientes
-- (CommonFacade.ClientesYCRM, fecha = today / last week / last month).
create or replace function dbo."CRM_GET_ASUNTOS_ABIERTOS"("fecha" timestamp, "idVendedor" bigint)
returns table ("ID_Cliente" bigint, "numero_registro_impositivo" text, "Tipo_Cliente" text, "Nombre" text, "Apellido" text,
  "Cliente_Empresa" text, "Telefono1" text, "Telefono2" text, "Celular" text, "LLamarCadaXDias" integer, "Email" text,
  "Condiciones_Facturacion" text, "Notas" text, "Fecha_Evento" timestamp, "Tipo_Evento" text, "Ultima_Factura_Fecha" timestamp,
  "Ultima_Factura_Total" numeric(18,4), "Tipo_Asunto" text, "Ultimo_Evento_Comentarios" text, "Ultimo_Evento_Descripcion" text,
  "Ultimo_Evento_Vigencia" timestamp, "Ultimo_Evento_Documento" bigint, "Ultimo_Evento_ID_SKU_Empresa" bigint,
  "Ultimo_Evento_ID_Sucursal" bigint, "Ultimo_Evento_ID_Usuario" bigint, "Ultimo_Evento_ID_Asunto_Cliente" bigint,
  "Ultima_Factura_ID_DOCUMENTO" bigint, "ID_Vendedor" bigint)
language sql stable as $$
  with params as (
    select date_trunc('day', coalesce($1, localtimestamp)) as desde,
           date_trunc('day', localtimestamp) + interval '1 day' as hasta),
  abierto as (      -- latest open issue due in the span, per customer
    select distinct on (a."ID_Cliente") a.*
    from dbo."Asunto_Cliente" a, params
    where a."Estado" = 1 and coalesce(a."Vigencia", a."Fecha_Creacion") >= params.desde
      and coalesce(a."Vigencia", a."Fecha_Creacion") < params.hasta
    order by a."ID_Cliente", coalesce(a."Vigencia", a."Fecha_Creacion") desc, a."ID_Asunto_Cliente" desc),
  ultimo as (       -- latest issue of any state, per customer
    select distinct on (a."ID_Cliente") a.*
    from dbo."Asunto_Cliente" a
    order by a."ID_Cliente", coalesce(a."Vigencia", a."Fecha_Creacion") desc, a."ID_Asunto_Cliente" desc),
  eventos as (
    select ab."ID_Cliente", coalesce(ab."Vigencia", ab."Fecha_Creacion") as fecha_evento, 'Asunto'::text as tipo_evento,
           ab."ID_Asunto_Cliente" as id_asunto, ab."ID_Asunto_Cliente" as id_ultimo
    from abierto ab
    union all
    select c."ID_Cliente", coalesce(coalesce(u."Vigencia", u."Fecha_Creacion"), c."Fecha_Creacion") + c."LLamarCadaXDias" * interval '1 day',
           'Llamado Recurrente', null, u."ID_Asunto_Cliente"
    from dbo."Cliente" c
    left join ultimo u on u."ID_Cliente" = c."ID_Cliente"
    where c."LLamarCadaXDias" > 0 and not c."Borrado"
      and not exists (select 1 from dbo."Asunto_Cliente" a where a."ID_Cliente" = c."ID_Cliente" and a."Estado" = 1))
  select c."ID_Cliente", c."Numero_Registro_Impositivo",
         case when e2."ID_Cliente" is not null then 'Empleado' when m."ID_Cliente" is not null then 'Mayorista'
              when r."ID_Cliente" is not null then 'Retail' else 'Cliente' end,
         c."Nombre", r."Apellido", c."Cliente_Empresa", c."Telefono1", c."Telefono2", r."Celular", c."LLamarCadaXDias", c."Email",
         c."Condiciones_Facturacion", c."Notas", ev.fecha_evento, ev.tipo_evento,
         uf."Fecha_Documento", uf."Total_Final_Iva_Incl", ta."Nombre",
         ua."Comentarios", ua."Descripcion", ua."Vigencia", ua."ID_Documento", ua."ID_SKU_Empresa", ua."ID_Sucursal",
         ua."ID_Usuario_Responsable", ev.id_asunto, uf."ID_Documento", m."ID_Vendedor"
  from eventos ev
  cross join params
  join dbo."Cliente" c on c."ID_Cliente" = ev."ID_Cliente"
  left join dbo."Cliente_Retail" r on r."ID_Cliente" = c."ID_Cliente"
  left join dbo."Cliente_Mayorista" m on m."ID_Cliente" = c."ID_Cliente"
  left join dbo."Empleado" e2 on e2."ID_Cliente" = c."ID_Cliente"
  left join dbo."Asunto_Cliente" ua on ua."ID_Asunto_Cliente" = ev.id_ultimo
  left join dbo."Tipo_Asunto_Cliente" ta on ta."ID_Tipo_Asunto_Cliente" = ua."ID_Tipo_Asunto_Cliente"
  left join lateral (
    select d."ID_Documento", d."Fecha_Documento", f."Total_Final_Iva_Incl"
    from dbo."Factura" f join dbo."Documento" d on d."ID_Documento" = f."ID_Documento"
    where f."ID_Cliente" = c."ID_Cliente" and not f."Suspendida" and not d."Borrado"
    order by d."Fecha_Documento" desc, d."ID_Documento" desc limit 1) uf on true
  where not c."Borrado" and ev.fecha_evento >= params.desde and ev.fecha_evento < params.hasta
    and ($2 is null or m."ID_Vendedor" = $2)
  order by ev.fecha_evento, c."ID_Cliente"
$$;

-- GET_RESUMEN_VENTAS_CLIENTE: a customer's sales summary (idCliente null: every customer) between desde and hasta
-- (whole days; null: open), one row per customer, currency and company: cash and credit totals (credit notes
-- subtract), invoice and credit note counts, units sold (returns subtract) and the last document's date; suspended and
-- deleted invoices left out. Caller: ClienteCommonMgr.GetResumenVentasCliente (CommonFacade.PrestamosYSaldosCliente).
create or replace function dbo."GET_RESUMEN_VENTAS_CLIENTE"("idCliente" bigint, "desde" timestamp, "hasta" timestamp)
returns table ("id_cliente" bigint, "ID_Moneda" bigint, "ID_Empresa" bigint, "Total_Contado" numeric(18,4),
  "Total_Credito" numeric(18,4), "Cant_Facturas" integer, "Cant_NC" integer, "Unidades_Venta" double precision,
  "Ultimo_Documento" timestamp)
language sql stable as $$
  select f."ID_Cliente", d."ID_Moneda", d."ID_Empresa",
         coalesce(sum(case when t."Es_Contado" then f."Total_Final_Iva_Incl" * case when t."Es_Devolucion" then -1 else 1 end end), 0),
         coalesce(sum(case when not t."Es_Contado" then f."Total_Final_Iva_Incl" * case when t."Es_Devolucion" then -1 else 1 end end), 0),
         (count(*) filter (where not t."Es_Devolucion"))::integer,
         (count(*) filter (where t."Es_Devolucion"))::integer,
         coalesce(sum((select sum(l."Cantidad") from dbo."Factura_Linea" l where l."ID_Facura" = f."ID_Documento")
                      * case when t."Es_Devolucion" then -1 else 1 end), 0),
         max(d."Fecha_Documento")
  from dbo."Factura" f
  join dbo."Documento" d on d."ID_Documento" = f."ID_Documento"
  join dbo."Tipo_Documento" t on t."ID_Tipo_Documento" = d."ID_Tipo_Documento"
  where not f."Suspendida" and not d."Borrado"
    and ($1 is null or f."ID_Cliente" = $1)
    and ($2 is null or d."Fecha_Documento" >= $2)
    and ($3 is null or d."Fecha_Documento" < date_trunc('day', $3) + interval '1 day')
  group by f."ID_Cliente", d."ID_Moneda", d."ID_Empresa"
$$;

-- GET_SALDOS_CLIENTE: customers' balances at a date (whole day; null: now), per customer (idCliente null: every
-- customer), currency and company, as the code's balance logic (FacturacionCommonMgr.SaldoCliente/.SaldoClientePorSucursal) implies when read at a
-- date: credit invoices (those with a pending amount, i.e. not cash; credit notes subtract) issued by then, less the
-- receipts issued by then (their money plus the discount they granted); suspended and deleted documents left out.
-- Caller: ClienteCommonMgr.GetSaldosCliente (CommonFacade.PrestamosYSaldosCliente).
create or replace function dbo."GET_SALDOS_CLIENTE"("idCliente" bigint, "fecha" timestamp)
returns table ("id_Cliente" bigint, "id_Moneda" bigint, "id_Empresa" bigint, "SALDO" numeric(18,4))
language sql stable as $$
  with hasta as (select date_trunc('day', coalesce($2, localtimestamp)) + interval '1 day' as h),
  movs as (
    select f."ID_Cliente" as cli, d."ID_Moneda" as mon, d."ID_Empresa" as emp,
           f."Total_Final_Iva_Incl" * case when t."Es_Devolucion" then -1 else 1 end as importe
    from dbo."Factura" f
    join dbo."Documento" d on d."ID_Documento" = f."ID_Documento"
    join dbo."Tipo_Documento" t on t."ID_Tipo_Documento" = d."ID_Tipo_Documento", hasta
    where f."Importe_Pendiente" is not null and not f."Suspendida" and not d."Borrado" and f."ID_Cliente" is not null
      and ($1 is null or f."ID_Cliente" = $1) and d."Fecha_Documento" < hasta.h
    union all
    select r."ID_CLIENTE", d."ID_Moneda", d."ID_Empresa", -(r."Monto_Total" + r."Importe_Descuento_Total")
    from dbo."RECIBO" r
    join dbo."Documento" d on d."ID_Documento" = r."ID_DOCUMENTO", hasta
    where r."ID_CLIENTE" is not null and not d."Borrado"
      and ($1 is null or r."ID_CLIENTE" = $1) and d."Fecha_Documento" < hasta.h)
  select cli, mon, emp, sum(importe)::numeric(18,4) from movs group by cli, mon, emp order by cli, mon, emp
$$;

-- GET_REPOSICION_PROVEEDOR: restocking needs of a company's SKUs (of the supplier idProveedor, the product's
-- ID_PROVEEDOR; null: all): name, a barcode (internal first), start of sale, current stock (Resumen_Stock_Actual over
-- the branches), units pending in open purchase orders (ordered less delivered), minimum stock, units sold since
-- ventaDesde (returns subtract) and the daily average since ventaDesde or the start of sale, whichever is later.
-- Caller: ServerFacade.CategoriasWebYUnificaciones GetReposicionProveedor.
create or replace function dbo."GET_REPOSICION_PROVEEDOR"("ventaDesde" timestamp, "idEmpresa" bigint, "idProveedor" bigint)
returns table ("id_sku_empresa" bigint, "Nombre_Producto" text, "Codigo_Barras" text, "Fecha_Inicio_Venta" timestamp,
  "Stock_Actual" double precision, "Ordenes_Pendientes" double precision, "Stock_minimo" numeric(18,4), "Ventas" double precision,
  "Promedio_Venta_Diaria" double precision)
language sql stable as $$
  select se."ID_SKU_Empresa", p."Nombre",
         (select cb."Codigo_Barras" from dbo."Codigo_Barra" cb where cb."ID_SKU_Empresa" = se."ID_SKU_Empresa"
          order by cb."Es_Interno" desc, cb."ID_Codigo_Barra" limit 1),
         pe."Fecha_Inicio_Venta",
         coalesce((select sum(rs."Cant_Actual") from dbo."Resumen_Stock_Actual" rs where rs."ID_SKU_Empresa" = se."ID_SKU_Empresa"), 0),
         coalesce((select sum(greatest(os."Cantidad" - coalesce((
                     select sum(es."Cant_Entregada") from dbo."Orden_Entrega_Parcial_SKU" es
                     join dbo."Orden_Entrega_Parcial" e on e."ID_Orden_Entrega_Parcial" = es."ID_Orden_Entrega_Parcial"
                     where e."ID_Orden" = o."ID_Orden" and es."ID_SKU_Empresa" = os."ID_SKU_Empresa"), 0), 0))
                   from dbo."Orden_SKU" os join dbo."Orden" o on o."ID_Orden" = os."ID_Orden"
                   where os."ID_SKU_Empresa" = se."ID_SKU_Empresa" and o."Tipo_Orden" = 0 and not o."Finalizada"), 0),
         pe."Stock_Minimo",
         v.ventas,
         v.ventas / greatest(1, extract(day from localtimestamp - greatest($1, coalesce(pe."Fecha_Inicio_Venta", $1))))::double precision
  from dbo."SKU_Empresa" se
  join dbo."Producto_Empresa" pe on pe."ID_Producto_Empresa" = se."ID_Producto_Empresa"
  join dbo."Producto" p on p."ID_Producto" = pe."ID_Producto"
  cross join lateral (
    select coalesce(sum(l."Cantidad" * case when t."Es_Devolucion" then -1 else 1 end), 0) as ventas
    from dbo."Factura_Linea" l
    join dbo."Factura" f on f."ID_Documento" = l."ID_Facura"
    join dbo."Documento" d on d."ID_Documento" = f."ID_Documento"
    join dbo."Tipo_Documento" t on t."ID_Tipo_Documento" = d."ID_Tipo_Documento"
    where l."ID_SKU_Empresa" = se."ID_SKU_Empresa" and not f."Suspendida" and not d."Borrado" and t."Ventas"
      and d."Fecha_Documento" >= $1) v
  where se."ID_Empresa" = $2 and not se."Borrado" and ($3 is null or pe."ID_PROVEEDOR" = $3)
  order by p."Nombre", se."ID_SKU_Empresa"
$$;

-- UNIFICAR_CLIENTES: merges the second customer into the first: every row that refers to the customer to remove (any
-- foreign key to the customer tables: documents, orders, issues, cards, users...) moves to the one kept (rows that
-- would then repeat a key the kept one already has are dropped), then the removed customer's rows go (Cliente and its
-- subtype tables). Returns the kept customer's loyalty cards (Fidelizacion_Cliente), the rows its result type names.
-- Caller: ServerFacade.CategoriasWebYUnificaciones UnificarClientes.
create or replace function dbo."UNIFICAR_CLIENTES"("idClienteDejar" bigint, "idClienteEliminar" bigint)
returns table ("ID_Fidelizacion_Cliente" bigint, "Numero" bigint, "Puntos" numeric(18,4), "ID_Cliente" bigint,
  "ID_Tarjeta_Fidelizacion" bigint, "Usr_Creacion" bigint, "Fecha_Creacion" timestamp, "Usr_Modificacion" bigint,
  "Fecha_Modificacion" timestamp, "Row_Version" bytea, "Dato1" double precision, "Dato2" double precision,
  "Dato3" double precision, "Dato4" text, "Dato5" text, "Dato6" text, "Borrado" boolean, "Vencimiento" timestamp)
language plpgsql as $$
#variable_conflict use_column
declare
  dejar bigint := "idClienteDejar";
  eliminar bigint := "idClienteEliminar";
  jerarquia regclass[];
  tabla regclass;
  ref record;
  otras text;
begin
  if dejar is null or eliminar is null or dejar = eliminar then
    raise exception 'Hay que indicar dos clientes distintos';
  end if;
  if not exists (select 1 from dbo."Cliente" c where c."ID_Cliente" = dejar)
     or not exists (select 1 from dbo."Cliente" c where c."ID_Cliente" = eliminar) then
    raise exception 'No existe alguno de los clientes % y %', dejar, eliminar;
  end if;

  -- The customer tables: Cliente and the subtype tables keyed by it (Cliente_Retail, Empleado, ...), deepest last.
  with recursive h(tabla, nivel) as (
    select 'dbo."Cliente"'::regclass, 0
    union all
    select c.conrelid::regclass, h.nivel + 1
    from pg_constraint c join h on c.confrelid = h.tabla
    join pg_constraint pk on pk.conrelid = c.conrelid and pk.contype = 'p'
    where c.contype = 'f' and c.conkey = pk.conkey)
  select array_agg(tabla order by nivel desc) into jerarquia
    from (select tabla, max(nivel) as nivel from h group by tabla) x;

  -- Every other reference moves.
  for ref in
    select c.conrelid::regclass as tabla, a.attname as columna, pk.conkey as pkcols, c.conkey[1] as colnum
    from pg_constraint c
    join pg_attribute a on a.attrelid = c.conrelid and a.attnum = c.conkey[1]
    left join pg_constraint pk on pk.conrelid = c.conrelid and pk.contype = 'p'
    where c.contype = 'f' and array_length(c.conkey, 1) = 1
      and c.confrelid = any (jerarquia)
      and not (c.conrelid = any (jerarquia) and c.conkey = pk.conkey)
  loop
    if ref.colnum = any (ref.pkcols) then
      select string_agg(format('k.%1$I = e.%1$I', at.attname), ' and ') into otras
        from pg_attribute at where at.attrelid = ref.tabla and at.attnum = any (ref.pkcols) and at.attnum <> ref.colnum;
      execute format('delete from %1$s e where e.%2$I = $2 and exists (select 1 from %1$s k where k.%2$I = $1 and %3$s)',
                     ref.tabla, ref.columna, otras) using dejar, eliminar;
    end if;
    execute format('update %s set %I = $1 where %I = $2', ref.tabla, ref.columna, ref.columna) using dejar, eliminar;
  end loop;

  -- The removed customer goes, subtype rows first.
  foreach tabla in array jerarquia loop
    execute format('delete from %s where "ID_Cliente" = $1', tabla) using eliminar;
  end loop;

  return query
    select f."ID_Fidelizacion_Cliente", f."Numero", f."Puntos", f."ID_Cliente", f."ID_Tarjeta_Fidelizacion", f."Usr_Creacion",
           f."Fecha_Creacion"::timestamp, f."Usr_Modificacion", f."Fecha_Modificacion"::timestamp, f."Row_Version"::bytea, f."Dato1",
           f."Dato2", f."Dato3", f."Dato4", f."Dato5", f."Dato6", f."Borrado", f."Vencimiento"::timestamp
    from dbo."Fidelizacion_Cliente" f where f."ID_Cliente" = dejar order by f."ID_Fidelizacion_Cliente";
end $$;

-- GET_Facturante_Facturas_no_milelio: the invoices issued through Facturante that are not in MileLio, for the VAT
-- ledger: those of Facturante's record (stubs/Facturante) of the period and branch (null: all) with no MileLio
-- document of the same series and number. Caller: ServerFacade.ConciliacionYSKUs GenerarSubDiarioIVAReport.
create or replace function dbo."GET_Facturante_Facturas_no_milelio"("desde" timestamp, "hasta" timestamp, "idSucursal" bigint)
returns table ("ID_SUCURSAL" bigint, "fecha" timestamp, "referencia" bigint, "Serie" text, "Numero" bigint,
  "ID_TIPO_DOCMENTO" bigint, "tipo_comprobante_desc" text, "tipo_fac" text, "gravado" double precision,
  "exento" double precision, "tasa_iva" double precision, "iva" double precision, "iva_no_inscripto" double precision,
  "ingresos_brutos" double precision, "jurisdiccion_percepcion" double precision, "total" double precision,
  "Es_Devolucion" boolean)
language sql stable as $$
  select f.* from dbo."Facturante_Factura" f
  where f."fecha" between "desde" and "hasta" and ("idSucursal" is null or f."ID_SUCURSAL" = "idSucursal")
    and not exists (select 1 from dbo."Documento" d where d."Serie_Interna" = f."Serie" and d."Numero_Interno" = f."Numero")
$$;
