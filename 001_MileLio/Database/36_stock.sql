-- Current stock, kept in step with the stock movements. No code writes Resumen_Stock_Actual (stock per SKU and branch:
-- GetCantidadActualEnSucursales, GetFotoStockOtrasSucursales) nor SKU_Empresa_Ubicacion (stock per SKU and warehouse
-- location: the stock queries, GetStocksRealAFecha, GetStockTotalSKUEmpresa); every Movimiento_Stock written, changed
-- or deleted moves both by its quantity times the sign of its type (Tipo_Movimiento_Stock.Signo 0 positive, 1
-- negative, as StockCommonMgr.ConsultaStock undoes movements: `Signo == 0 ? 1 : -1`). A reversal books the same type with the
-- quantity negated (StockCommonMgr.BorrarRemito), and a pack is taken apart with a negative quantity (StockCommonMgr.OrdenesYPacks), so a
-- quantity's own sign counts too.

-- One row per SKU and location (StockCommonMgr.ConsultaStock builds a dictionary on it), so the trigger can add into it.
create unique index "IX_SKU_Empresa_Ubicacion_Ubicacion_SKU" on dbo."SKU_Empresa_Ubicacion" ("ID_Deposito_Ubicacion", "ID_SKU_Empresa");

create function dbo.aplicar_movimiento_stock(sku bigint, sucursal bigint, ubicacion bigint, tipo bigint, cantidad numeric, usuario bigint)
returns void language plpgsql as $$
declare
  efecto double precision := (cantidad * (select case when t."Signo" = 0 then 1 else -1 end
                                          from dbo."Tipo_Movimiento_Stock" t where t."ID_Tipo_Movimiento_Stock" = tipo))::double precision;
begin
  if coalesce(efecto, 0) = 0 then
    return;
  end if;
  insert into dbo."Resumen_Stock_Actual" as r ("ID_SKU_Empresa", "ID_Sucursal", "Cant_Actual") values (sku, sucursal, efecto)
  on conflict ("ID_SKU_Empresa", "ID_Sucursal") do update set "Cant_Actual" = r."Cant_Actual" + excluded."Cant_Actual";
  insert into dbo."SKU_Empresa_Ubicacion" as u ("ID_Deposito_Ubicacion", "ID_SKU_Empresa", "Cantidad", "Usr_Creacion", "Fecha_Creacion")
  values (ubicacion, sku, efecto, usuario, localtimestamp)
  on conflict ("ID_Deposito_Ubicacion", "ID_SKU_Empresa") do update
    set "Cantidad" = u."Cantidad" + excluded."Cantidad", "Usr_Modificacion" = excluded."Usr_Creacion", "Fecha_Modificacion" = localtimestamp;
end $$;

create function dbo.movimiento_stock_resumen() returns trigger language plpgsql as $$
begin
  if tg_op in ('UPDATE', 'DELETE') then
    perform dbo.aplicar_movimiento_stock(OLD."ID_SKU_Empresa", OLD."ID_SUCURSAL", OLD."ID_Deposito_Ubicacion", OLD."ID_Tipo_Movimiento_Stock",
                                         -OLD."Cantidad", OLD."ID_Usr_Responsable");
  end if;
  if tg_op in ('INSERT', 'UPDATE') then
    perform dbo.aplicar_movimiento_stock(NEW."ID_SKU_Empresa", NEW."ID_SUCURSAL", NEW."ID_Deposito_Ubicacion", NEW."ID_Tipo_Movimiento_Stock",
                                         NEW."Cantidad", NEW."ID_Usr_Responsable");
  end if;
  return null;
end $$;

create trigger resumen_stock after insert or delete or update of "ID_SKU_Empresa", "ID_SUCURSAL", "ID_Deposito_Ubicacion", "ID_Tipo_Movimiento_Stock", "Cantidad"
  on dbo."Movimiento_Stock" for each row execute function dbo.movimiento_stock_resumen();
