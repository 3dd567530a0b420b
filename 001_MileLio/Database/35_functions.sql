-- MileLio functions the code's SQL names: the stock and sales table-valued functions and the branch-schedule scalar
-- function. Stock is Movimiento_Stock.Cantidad times the sign of its Tipo_Movimiento_Stock (Signo 0 positive, 1
-- negative). Result columns are named with the case the SQL Server stand-in resolves the callers' bare names to (the
-- case the tables give them; DataTable readers match any case).

-- Stock of each SKU in each warehouse at `fecha` (movements up to it in the warehouse's locations), and the goods in
-- transit to the warehouse then: lines of delivery notes handed over (FECHA_ENTREGADO, when their stock left the origin)
-- and not yet received (FECHA_RECIBIDO), as sent less not found, void notes aside. A null warehouse / SKU means all.
create function dbo."GET_STOCK_DEPOSITOS_A_FECHA"(fecha timestamp, id_deposito bigint, id_sku_empresa bigint)
returns table ("ID_Deposito" bigint, "ID_SKU_Empresa" bigint, "Stock_Deposito" numeric(18,4), "Stock_Transito" numeric(18,4))
language sql stable as $$
  select coalesce(s.dep, t.dep), coalesce(s.sku, t.sku), coalesce(s.cant, 0), coalesce(t.cant, 0)
  from (select u."ID_Deposito" as dep, m."ID_SKU_Empresa" as sku,
               sum(m."Cantidad" * case when tm."Signo" = 0 then 1 else -1 end) as cant
        from dbo."Movimiento_Stock" m
        join dbo."Tipo_Movimiento_Stock" tm on tm."ID_Tipo_Movimiento_Stock" = m."ID_Tipo_Movimiento_Stock"
        join dbo."Deposito_Ubicacion" u on u."ID_Deposito_Ubicacion" = m."ID_Deposito_Ubicacion"
        where m."Fecha" <= fecha and (id_deposito is null or u."ID_Deposito" = id_deposito)
          and (id_sku_empresa is null or m."ID_SKU_Empresa" = id_sku_empresa)
        group by u."ID_Deposito", m."ID_SKU_Empresa") s
  full join (
        select r."ID_Deposito_Destino" as dep, l."ID_SKU_Empresa" as sku, sum(l."Cantidad_Enviar" - l."Cantidad_No_Encontrada")::numeric(18,4) as cant
        from dbo."Remito" r join dbo."Remito_Linea" l on l."ID_Documento" = r."ID_Documento"
        where r."ID_Deposito_Destino" is not null and r."FECHA_ENTREGADO" <= fecha and (r."FECHA_RECIBIDO" is null or r."FECHA_RECIBIDO" > fecha)
          and r."Estado" <> 11 and (id_deposito is null or r."ID_Deposito_Destino" = id_deposito)
          and (id_sku_empresa is null or l."ID_SKU_Empresa" = id_sku_empresa)
        group by r."ID_Deposito_Destino", l."ID_SKU_Empresa") t on t.dep = s.dep and t.sku = s.sku
$$;

-- The same per SKU and branch (the warehouses of each branch added up).
create function dbo."GET_STOCK_SKU_SUCURSALES_A_FECHA"(fecha timestamp)
returns table ("ID_SKU_Empresa" bigint, "ID_Sucursal" bigint, "Stock_Deposito" numeric(18,4), "Stock_Transito" numeric(18,4))
language sql stable as $$
  select g."ID_SKU_Empresa", d."ID_Sucursal", sum(g."Stock_Deposito"), sum(g."Stock_Transito")
  from dbo."GET_STOCK_DEPOSITOS_A_FECHA"(fecha, null, null) g join dbo."Deposito" d on d."ID_Deposito" = g."ID_Deposito"
  group by g."ID_SKU_Empresa", d."ID_Sucursal"
$$;

-- Packs (SKUs with components, SKU_Componente) available in each warehouse at `fecha`: the packs held as such plus the
-- whole packs their components' stock makes up (the component that runs out first decides). A null warehouse / pack
-- means all.
create function dbo."GET_STOCK_PACKS_DEPOSITOS_A_FECHA"(fecha timestamp, id_deposito bigint, id_sku_empresa bigint)
returns table ("ID_SKU_Empresa" bigint, "ID_Deposito" bigint, "Stock_Deposito" numeric(18,4))
language sql stable as $$
  with st as (select * from dbo."GET_STOCK_DEPOSITOS_A_FECHA"(fecha, id_deposito, null))
  select c."ID_Compuesto", d."ID_Deposito",
         (coalesce(min(own."Stock_Deposito"), 0)
          + greatest(floor(min(coalesce(cs."Stock_Deposito", 0) / nullif(c."Cantidad", 0)::numeric)), 0))::numeric(18,4)
  from dbo."SKU_Componente" c
  cross join dbo."Deposito" d
  left join st cs on cs."ID_SKU_Empresa" = c."ID_Componente" and cs."ID_Deposito" = d."ID_Deposito"
  left join st own on own."ID_SKU_Empresa" = c."ID_Compuesto" and own."ID_Deposito" = d."ID_Deposito"
  where not d."Borrado" and (id_deposito is null or d."ID_Deposito" = id_deposito)
    and (id_sku_empresa is null or c."ID_Compuesto" = id_sku_empresa)
  group by c."ID_Compuesto", d."ID_Deposito"
$$;

-- Units and amount sold per SKU, invoicing branch and currency between `desde` and `hasta` (null: unbounded), from the
-- lines of the issued sales documents; returns count negative (FacturacionCommonMgr.VentasPorArticulo GetVentasPorArticulo).
create function dbo."VW_Ventas_Articulos"(desde timestamp, hasta timestamp)
returns table ("ID_SKU_Empresa" bigint, "ID_Sucursal_Factura" bigint, "ID_MONEDA" bigint, "CANTIDAD" double precision,
               "Importe_Articulos" double precision)
language sql stable as $$
  select fl."ID_SKU_Empresa", f."ID_Sucursal_Factura", coalesce(d."ID_Moneda", e."ID_Moneda_Local"),
         sum(fl."Cantidad" * case when td."Es_Devolucion" then -1 else 1 end),
         sum(fl."Total_Linea" * case when td."Es_Devolucion" then -1 else 1 end)::double precision
  from dbo."Factura_Linea" fl
  join dbo."Factura" f on f."ID_Documento" = fl."ID_Facura"
  join dbo."Documento" d on d."ID_Documento" = f."ID_Documento"
  join dbo."Tipo_Documento" td on td."ID_Tipo_Documento" = d."ID_Tipo_Documento"
  join dbo."Empresa" e on e."ID_Empresa" = d."ID_Empresa"
  where td."Ventas" and not f."Suspendida" and (desde is null or d."Fecha_Documento" >= desde) and (hasta is null or d."Fecha_Documento" <= hasta)
  group by fl."ID_SKU_Empresa", f."ID_Sucursal_Factura", coalesce(d."ID_Moneda", e."ID_Moneda_Local")
$$;

-- The same lines kept apart per unit cost, tax rate, unit price and clearance flag, with the last sale date of each
-- (FacturacionCommonMgr.VentasPorArticulo GetVentasPortArticutloHistorialEnUnidades).
create function dbo."VW_Ventas_Articulos_Historico"(desde timestamp, hasta timestamp)
returns table ("ID_SKU_Empresa" bigint, "ID_Sucursal_Factura" bigint, "ID_MONEDA" bigint, "CANTIDAD" double precision,
               "Importe_Articulos" double precision, "COSTO_SKU" numeric(18,4), "IMPUESTO" numeric(18,4), "PRECIO_UNITARIO" numeric(18,4),
               "ES_SALDO" boolean, "ULTIMA_VENTA" timestamp(3))
language sql stable as $$
  select fl."ID_SKU_Empresa", f."ID_Sucursal_Factura", coalesce(d."ID_Moneda", e."ID_Moneda_Local"),
         sum(fl."Cantidad" * case when td."Es_Devolucion" then -1 else 1 end),
         sum(fl."Total_Linea" * case when td."Es_Devolucion" then -1 else 1 end)::double precision,
         coalesce(fl."Costo_SKU", 0), fl."Impuesto", fl."Precio_Unitario", fl."Es_Saldo", max(d."Fecha_Documento")
  from dbo."Factura_Linea" fl
  join dbo."Factura" f on f."ID_Documento" = fl."ID_Facura"
  join dbo."Documento" d on d."ID_Documento" = f."ID_Documento"
  join dbo."Tipo_Documento" td on td."ID_Tipo_Documento" = d."ID_Tipo_Documento"
  join dbo."Empresa" e on e."ID_Empresa" = d."ID_Empresa"
  where td."Ventas" and not f."Suspendida" and (desde is null or d."Fecha_Documento" >= desde) and (hasta is null or d."Fecha_Documento" <= hasta)
  group by fl."ID_SKU_Empresa", f."ID_Sucursal_Factura", coalesce(d."ID_Moneda", e."ID_Moneda_Local"), coalesce(fl."Costo_SKU", 0),
           fl."Impuesto", fl."Precio_Unitario", fl."Es_Saldo"
$$;

-- 1 when a branch is open now by its Config_Alertas_Sync schedule (ServerFacade.SincronizacionYTablasCustom GetAlertasSincronizacion), else 0.
-- Each weekday's Tipo_Horario_* picks the day's hours: true the full ones (Horario_Completo_*), false the partial ones
-- (Horario_Parcial_*), null closed all day; of the Horario_* values only the time of day counts, and hours that close
-- before they open run past midnight.
create function dbo."Get_Sucursal_Abierta_AHORA"(completo_apertura timestamp, completo_cierre timestamp, parcial_apertura timestamp,
  parcial_cierre timestamp, domingo boolean, lunes boolean, martes boolean, miercoles boolean, jueves boolean, viernes boolean, sabado boolean)
returns integer language plpgsql stable as $$
declare
  ahora time := localtimestamp::time;
  completo boolean := (array[domingo, lunes, martes, miercoles, jueves, viernes, sabado])[extract(dow from localtimestamp)::int + 1];
  abre time;
  cierra time;
begin
  if completo is null then
    return 0;
  end if;
  abre := (case when completo then completo_apertura else parcial_apertura end)::time;
  cierra := (case when completo then completo_cierre else parcial_cierre end)::time;
  if abre is null or cierra is null then
    return 0;
  end if;
  if abre <= cierra then
    return case when ahora between abre and cierra then 1 else 0 end;
  end if;
  return case when ahora >= abre or ahora <= cierra then 1 else 0 end;
end $$;
