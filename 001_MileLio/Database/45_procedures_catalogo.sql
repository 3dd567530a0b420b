-- MileLio catalogue procedures (price lists, product import, category tables, images) as PostgreSQL functions
-- in dbo, with the callers' names and parameter names. Helpers of these procedures are named dbo.catalogo_*.

-- Rejection of one import row: raised with this SQLSTATE, caught by the row loop and written to the log.
create function dbo.catalogo_rechazo(p_mensaje text) returns void language plpgsql as $$
begin
  raise exception using errcode = 'ML001', message = p_mensaje;
end $$;

-- The list a price list takes its base prices from (Lista_Precio.ID_Lista_Precio_Base -> Lista_Precio_Base
-- .ID_Lista_Precio), or null when it has none.
create function dbo.catalogo_lista_padre(p_lista bigint) returns bigint language sql stable as $$
  select b."ID_Lista_Precio"
  from dbo."Lista_Precio" l left join dbo."Lista_Precio_Base" b on b."ID_Lista_Precio_Base" = l."ID_Lista_Precio_Base"
  where l."ID_Lista_Precio" = p_lista
$$;

-- Real price of a SKU in a list, the rule of ProductoCommonMgr.GetPrecioRealSKUEmpresa: the list's own row gives
-- Precio (Tipo_Precios 0, COMUN) or the base list's real price times 1 + Porcentaje/100 (1, PORCENTAJE; null
-- without a base price); without an own row the base list answers; null at the end of the chain.
create function dbo.catalogo_precio_real(p_lista bigint, p_sku_empresa bigint, p_nivel integer default 0)
returns numeric language plpgsql stable as $$
declare
  v_tipo integer; v_padre bigint; v_precio numeric; v_porcentaje double precision; v_base numeric;
begin
  if p_lista is null or p_nivel > 50 then return null; end if;
  select l."Tipo_Precios", dbo.catalogo_lista_padre(l."ID_Lista_Precio") into v_tipo, v_padre
  from dbo."Lista_Precio" l where l."ID_Lista_Precio" = p_lista;
  if not found then return null; end if;
  select p."Precio", p."Porcentaje" into v_precio, v_porcentaje
  from dbo."Precio_SKU" p where p."ID_Lista_Precio" = p_lista and p."ID_SKU_Empresa" = p_sku_empresa
  order by p."ID_Precio_SKU" limit 1;
  if found then
    if v_tipo = 0 then return v_precio; end if;
    if v_tipo = 1 then
      v_base := dbo.catalogo_precio_real(v_padre, p_sku_empresa, p_nivel + 1);
      return v_base * (1 + v_porcentaje::numeric / 100);
    end if;
  end if;
  return dbo.catalogo_precio_real(v_padre, p_sku_empresa, p_nivel + 1);
end $$;

-- APLANAR_LISTA_PRECIOS: writes every price visible from ID_LISTA_PRECIO_ACTUAL (its own and those it inherits,
-- percentages resolved) into ID_NUEVA_LISTA_PRECIO as fixed Precio_SKU rows; the new list becomes a fixed-price
-- list, and QUITAR_HERENCIA takes its base list away. Caller: CommonFacade.PreciosConfiguracionYStock.cs AplanarListaPreciosExcecute.
create function dbo."APLANAR_LISTA_PRECIOS"("ID_LISTA_PRECIO_ACTUAL" bigint, "ID_NUEVA_LISTA_PRECIO" bigint,
                                           "QUITAR_HERENCIA" boolean default false)
returns void language plpgsql as $$
declare
  v_actual bigint := "ID_LISTA_PRECIO_ACTUAL"; v_nueva bigint := "ID_NUEVA_LISTA_PRECIO";
  v_quitar boolean := coalesce("QUITAR_HERENCIA", false); v_usr bigint; v_tipo_nueva integer;
begin
  if not exists (select 1 from dbo."Lista_Precio" where "ID_Lista_Precio" = v_actual) then
    raise exception 'La lista de precios % no existe', v_actual;
  end if;
  select coalesce(l."Usr_Modificacion", l."Usr_Creacion"), l."Tipo_Precios" into v_usr, v_tipo_nueva
  from dbo."Lista_Precio" l where l."ID_Lista_Precio" = v_nueva;
  if not found then raise exception 'La lista de precios % no existe', v_nueva; end if;

  -- Prices are worked out before anything is written: the SKUs priced in the list or in any list above it,
  -- plus, when the new list holds percentages, its own rows (they become fixed prices too).
  if to_regclass('pg_temp.catalogo_aplanar') is not null then drop table pg_temp.catalogo_aplanar; end if;
  create temp table catalogo_aplanar on commit drop as
  with recursive cadena(id, nivel) as (
    select v_actual, 0
    union all
    select dbo.catalogo_lista_padre(c.id), c.nivel + 1 from cadena c
    where dbo.catalogo_lista_padre(c.id) is not null and c.nivel < 50)
  select s.sku, round(dbo.catalogo_precio_real(v_actual, s.sku), 4) as precio
  from (select distinct p."ID_SKU_Empresa" as sku from dbo."Precio_SKU" p join cadena c on c.id = p."ID_Lista_Precio") s;
  delete from catalogo_aplanar where precio is null;
  if v_tipo_nueva = 1 then
    insert into catalogo_aplanar
    select p."ID_SKU_Empresa", round(dbo.catalogo_precio_real(v_nueva, p."ID_SKU_Empresa"), 4)
    from dbo."Precio_SKU" p
    where p."ID_Lista_Precio" = v_nueva and not exists (select 1 from catalogo_aplanar a where a.sku = p."ID_SKU_Empresa");
    delete from dbo."Precio_SKU" p using catalogo_aplanar a
    where p."ID_Lista_Precio" = v_nueva and a.sku = p."ID_SKU_Empresa" and a.precio is null;
    delete from catalogo_aplanar where precio is null;
  end if;

  update dbo."Precio_SKU" p set "Precio" = a.precio, "Porcentaje" = 0, "Usr_Modificacion" = v_usr,
                                "Fecha_Modificacion" = localtimestamp
  from catalogo_aplanar a
  where p."ID_Lista_Precio" = v_nueva and p."ID_SKU_Empresa" = a.sku and (p."Precio" <> a.precio or p."Porcentaje" <> 0);
  insert into dbo."Precio_SKU" ("Porcentaje", "Precio", "ID_Lista_Precio", "ID_SKU_Empresa", "Usr_Creacion", "Fecha_Creacion")
  select 0, a.precio, v_nueva, a.sku, v_usr, localtimestamp from catalogo_aplanar a
  where not exists (select 1 from dbo."Precio_SKU" p where p."ID_Lista_Precio" = v_nueva and p."ID_SKU_Empresa" = a.sku);

  update dbo."Lista_Precio" set "Tipo_Precios" = 0,
         "ID_Lista_Precio_Base" = case when v_quitar then null else "ID_Lista_Precio_Base" end,
         "Usr_Modificacion" = v_usr, "Fecha_Modificacion" = localtimestamp
  where "ID_Lista_Precio" = v_nueva;
  drop table pg_temp.catalogo_aplanar;
end $$;

-- Value of a category for an import row: by its id, else by code, else by name; a value not found is created
-- (CREAR_VALORES_CATEGORIAS, as ProductoMgr.AddValorToCategoria does), or replaced by the value coded
-- COD_VAL_CAT_NO_ENCONTRADO, or rejects the row.
create function dbo.catalogo_valor_categoria(p_categoria bigint, p_id bigint, p_codigo text, p_nombre text,
                                             p_crear boolean, p_codigo_no_encontrado text, p_usuario bigint)
returns bigint language plpgsql as $$
declare
  v_id bigint; v_nombre_categoria text; v_digitos integer;
begin
  select coalesce(c."Nombre", c."Codigo", c."ID_Categoria_Producto"::text), c."Cantidad_Digitos"
  into v_nombre_categoria, v_digitos
  from dbo."Categoria_Producto" c where c."ID_Categoria_Producto" = p_categoria;
  -- Codes are kept left-padded with zeros to the category's digits (ProductoMgr.SaveNewCategoria).
  if length(p_codigo) < v_digitos then p_codigo := lpad(p_codigo, v_digitos, '0'); end if;
  if length(p_codigo_no_encontrado) < v_digitos then p_codigo_no_encontrado := lpad(p_codigo_no_encontrado, v_digitos, '0'); end if;
  if p_id is not null then
    select v."ID_Valor_Categoria" into v_id from dbo."Valor_Categoria" v
    where v."ID_Valor_Categoria" = p_id and v."ID_Categoria_Producto" = p_categoria;
    if v_id is null then
      perform dbo.catalogo_rechazo(format('El valor %s no pertenece a la categoría %s', p_id, v_nombre_categoria));
    end if;
    return v_id;
  end if;
  if p_codigo is not null then
    select v."ID_Valor_Categoria" into v_id from dbo."Valor_Categoria" v
    where v."ID_Categoria_Producto" = p_categoria and not v."Borrado" and upper(trim(v."Codigo")) = upper(p_codigo)
    order by v."ID_Valor_Categoria" limit 1;
  else
    select v."ID_Valor_Categoria" into v_id from dbo."Valor_Categoria" v
    where v."ID_Categoria_Producto" = p_categoria and not v."Borrado" and upper(trim(v."Valor")) = upper(p_nombre)
    order by v."ID_Valor_Categoria" limit 1;
  end if;
  if v_id is not null then return v_id; end if;
  if p_crear then
    insert into dbo."Valor_Categoria" ("Codigo", "COLOR_RGB", "Valor", "ID_Categoria_Producto", "Borrado",
                                       "Usr_Creacion", "Fecha_Creacion")
    values (coalesce(p_codigo, p_nombre), '0,0,0', coalesce(p_nombre, p_codigo), p_categoria, false, p_usuario, localtimestamp)
    returning "ID_Valor_Categoria" into v_id;
    return v_id;
  end if;
  if p_codigo_no_encontrado is not null then
    select v."ID_Valor_Categoria" into v_id from dbo."Valor_Categoria" v
    where v."ID_Categoria_Producto" = p_categoria and not v."Borrado" and upper(trim(v."Codigo")) = upper(p_codigo_no_encontrado)
    order by v."ID_Valor_Categoria" limit 1;
    if v_id is not null then return v_id; end if;
  end if;
  perform dbo.catalogo_rechazo(format('El valor %s no existe en la categoría %s', coalesce(p_codigo, p_nombre), v_nombre_categoria));
  return null;
end $$;

-- Assigns a value to a product (or SKU), replacing the value it had in the same category.
create function dbo.catalogo_asignar_valor(p_producto bigint, p_sku bigint, p_valor bigint) returns void language plpgsql as $$
declare
  v_categoria bigint := (select "ID_Categoria_Producto" from dbo."Valor_Categoria" where "ID_Valor_Categoria" = p_valor);
begin
  if p_sku is null then
    delete from dbo."Producto_Valores_Asignados" a using dbo."Valor_Categoria" v
    where a."ID_Producto" = p_producto and v."ID_Valor_Categoria" = a."ID_Valor_Categoria"
      and v."ID_Categoria_Producto" = v_categoria and a."ID_Valor_Categoria" <> p_valor;
    insert into dbo."Producto_Valores_Asignados" ("ID_Producto", "ID_Valor_Categoria") values (p_producto, p_valor)
    on conflict do nothing;
  else
    delete from dbo."SKU_Valores_Asignados" a using dbo."Valor_Categoria" v
    where a."ID_SKU" = p_sku and v."ID_Valor_Categoria" = a."ID_Valor_Categoria"
      and v."ID_Categoria_Producto" = v_categoria and a."ID_Valor_Categoria" <> p_valor;
    insert into dbo."SKU_Valores_Asignados" ("ID_Valor_Categoria", "ID_SKU") values (p_valor, p_sku) on conflict do nothing;
  end if;
end $$;

-- Sets the cost of a product (Costo_A_Nivel_Producto: Producto_Empresa.ID_Costo) or of a SKU (SKU_Empresa
-- .ID_Costo_SKU), creating the Costo_SKU row when there is none; a zero cost counts only with p_ceros.
-- Returns a text for the log, or null when nothing was done.
create function dbo.catalogo_fijar_costo(p_producto_empresa bigint, p_sku_empresa bigint, p_costo numeric,
                                         p_moneda bigint, p_ceros boolean, p_usuario bigint)
returns text language plpgsql as $$
declare
  v_nivel_producto boolean; v_id_costo bigint; v_empresa bigint; v_moneda bigint;
begin
  if p_costo is null or (p_costo = 0 and not p_ceros) then return null; end if;
  select pe."Costo_A_Nivel_Producto", pe."ID_Empresa", coalesce(p_moneda, e."ID_Moneda_Local")
  into v_nivel_producto, v_empresa, v_moneda
  from dbo."Producto_Empresa" pe join dbo."Empresa" e on e."ID_Empresa" = pe."ID_Empresa"
  where pe."ID_Producto_Empresa" = p_producto_empresa;
  if v_nivel_producto or p_sku_empresa is null then
    select "ID_Costo" into v_id_costo from dbo."Producto_Empresa" where "ID_Producto_Empresa" = p_producto_empresa;
  else
    select "ID_Costo_SKU" into v_id_costo from dbo."SKU_Empresa" where "ID_SKU_Empresa" = p_sku_empresa;
  end if;
  if v_id_costo is null then
    insert into dbo."Costo_SKU" ("Costo", "Costo_Financiero", "Prtje_Costo_Segunda", "Prtje_Prevision_Obs", "ID_EMPRESA",
                                 "ID_Moneda", "Usr_Creacion", "Fecha_Creacion")
    values (p_costo, 0, 0, 0, v_empresa, v_moneda, p_usuario, localtimestamp) returning "ID_Costo_SKU" into v_id_costo;
    if v_nivel_producto or p_sku_empresa is null then
      update dbo."Producto_Empresa" set "ID_Costo" = v_id_costo where "ID_Producto_Empresa" = p_producto_empresa;
    else
      update dbo."SKU_Empresa" set "ID_Costo_SKU" = v_id_costo where "ID_SKU_Empresa" = p_sku_empresa;
    end if;
  else
    update dbo."Costo_SKU" set "Costo" = p_costo, "ID_Moneda" = v_moneda, "Usr_Modificacion" = p_usuario,
                               "Fecha_Modificacion" = localtimestamp
    where "ID_Costo_SKU" = v_id_costo;
  end if;
  return 'costo ' || p_costo;
end $$;

-- Writes the price of a SKU in a list (stored without VAT: a price with VAT is divided by 1 + the product's
-- tax rate); a zero price counts only with p_ceros, and an existing price is kept with p_ignorar_actualizacion.
-- Returns a text for the log, or null when nothing was written.
create function dbo.catalogo_fijar_precio(p_lista bigint, p_sku_empresa bigint, p_precio numeric, p_iva_inc boolean,
                                          p_ceros boolean, p_ignorar_actualizacion boolean, p_usuario bigint)
returns text language plpgsql as $$
declare
  v_neto numeric; v_tasa double precision; v_id bigint;
begin
  if p_lista is null or p_precio is null or (p_precio = 0 and not p_ceros) then return null; end if;
  v_neto := p_precio;
  if p_iva_inc then
    select i."Tasa" into v_tasa
    from dbo."SKU_Empresa" se join dbo."Producto_Empresa" pe on pe."ID_Producto_Empresa" = se."ID_Producto_Empresa"
         join dbo."Impuesto" i on i."ID_Impuesto" = pe."ID_Impuesto"
    where se."ID_SKU_Empresa" = p_sku_empresa;
    v_neto := p_precio / (1 + coalesce(v_tasa, 0)::numeric / 100);
  end if;
  v_neto := round(v_neto, 4);
  select "ID_Precio_SKU" into v_id from dbo."Precio_SKU"
  where "ID_Lista_Precio" = p_lista and "ID_SKU_Empresa" = p_sku_empresa order by "ID_Precio_SKU" limit 1;
  if v_id is null then
    insert into dbo."Precio_SKU" ("Porcentaje", "Precio", "ID_Lista_Precio", "ID_SKU_Empresa", "Usr_Creacion", "Fecha_Creacion")
    values (0, v_neto, p_lista, p_sku_empresa, p_usuario, localtimestamp);
  elsif p_ignorar_actualizacion then
    return null;
  else
    update dbo."Precio_SKU" set "Precio" = v_neto, "Usr_Modificacion" = p_usuario, "Fecha_Modificacion" = localtimestamp
    where "ID_Precio_SKU" = v_id;
  end if;
  return format('lista %s: %s', p_lista, v_neto);
end $$;

-- Categories whose values define the SKU for a management unit: those whose nearest structure, on the unit or
-- up its parents, has Define_SKU (UnidadGestion.EstructurasUnidadesGestionHeredadas keeps the nearest one).
create function dbo.catalogo_categorias_sku(p_unidad_gestion bigint) returns setof bigint language sql stable as $$
  with recursive ug(id, nivel) as (
    select p_unidad_gestion, 0
    union all
    select u."ID_Unidad_Gestion_Padre", ug.nivel + 1 from ug join dbo."Unidad_Gestion" u on u."ID_Unidad_Gestion" = ug.id
    where u."ID_Unidad_Gestion_Padre" is not null and ug.nivel < 50)
  select e.categoria from (
    select distinct on (e."ID_Categoria_Producto") e."ID_Categoria_Producto" as categoria, e."Define_SKU"
    from dbo."Estructura_Unidad_Gestion" e join ug on ug.id = e."ID_Unidad_Gestion"
    order by e."ID_Categoria_Producto", ug.nivel, e."ID_Estructura_Unidad_Gestion") e
  where e."Define_SKU"
$$;

-- One staged product row: finds or creates the product (Producto + Producto_Empresa), the SKU (SKU + SKU_Empresa +
-- internal and extra barcodes, with the defaults ProductoMgr.SaveProducto/CreateSKUEmpresa give), assigns the
-- category values (product or SKU level by dbo.catalogo_categorias_sku), and sets cost and prices.
-- Rejections raise ML001. Log_Type is OK or IGNORADO.
create function dbo.catalogo_importar_producto(r dbo."__Load_Productos_Entry", p_empresa bigint, p_iva_inc boolean,
    p_cod_no_encontrado text, p_ignorar_act_precio boolean, p_ignorar_existentes boolean, p_ceros boolean,
    p_usuario bigint, p_crear_valores boolean, p_listas bigint[], p_creados bigint[],
    out tipo text, out mensaje text, out id_producto bigint, out creado boolean)
language plpgsql as $$
declare
  fila jsonb := to_jsonb(r);
  v_cod text := nullif(trim(r."Codigo_Producto"), '');
  v_cod_sku text := nullif(trim(r."Codigo_Interno_SKU"), '');
  v_cod_adic text := nullif(trim(r."CodigoBarras_Adic_SKU"), '');
  v_prod dbo."Producto"; v_ug dbo."Unidad_Gestion";
  v_pe bigint; v_sku bigint; v_se bigint; v_talle bigint; v_calidad bigint; v_impuesto bigint; v_temporada bigint;
  v_proveedor bigint; v_temporalidad integer; v_valor bigint; v_otro text;
  v_valores_prod bigint[] := '{}'; v_valores_sku bigint[] := '{}'; v_hecho text[] := '{}'; v_txt text; n integer;
  cat record;
begin
  tipo := 'OK'; creado := false;
  if v_cod is null then perform dbo.catalogo_rechazo('Falta el código de producto'); end if;
  if v_cod_sku is null then perform dbo.catalogo_rechazo('Falta el código interno del SKU'); end if;

  select * into v_prod from dbo."Producto" p where upper(trim(p."Codigo_Interno")) = upper(v_cod)
  order by p."Borrado", p."ID_Producto" limit 1;
  if v_prod."ID_Producto" is not null and p_ignorar_existentes and not (v_prod."ID_Producto" = any(p_creados)) then
    tipo := 'IGNORADO'; mensaje := format('SKU %s: el producto ya existe', v_cod_sku); id_producto := v_prod."ID_Producto";
    return;
  end if;

  -- Codes the row names must exist.
  if nullif(trim(r."Codigo_TEMPORADA"), '') is not null then
    select "ID_Temporada" into v_temporada from dbo."Temporada" where upper(trim("Codigo")) = upper(trim(r."Codigo_TEMPORADA"))
    order by "ID_Temporada" limit 1;
    if v_temporada is null then perform dbo.catalogo_rechazo(format('La temporada %s no existe', r."Codigo_TEMPORADA")); end if;
  end if;
  if nullif(trim(r."Codigo_PROVEEDOR"), '') is not null then
    select "ID_Proveedor" into v_proveedor from dbo."Proveedor"
    where upper(trim("Codigo")) = upper(trim(r."Codigo_PROVEEDOR")) and not "Borrado" and ("ID_Empresa" is null or "ID_Empresa" = p_empresa)
    order by "ID_Proveedor" limit 1;
    if v_proveedor is null then perform dbo.catalogo_rechazo(format('El proveedor %s no existe', r."Codigo_PROVEEDOR")); end if;
  end if;
  if nullif(trim(r."CODIGO_IMPUESTO_IVA"), '') is not null then
    select "ID_Impuesto" into v_impuesto from dbo."Impuesto" where upper(trim("Codigo")) = upper(trim(r."CODIGO_IMPUESTO_IVA"))
    and not "Borrado" order by "ID_Impuesto" limit 1;
    if v_impuesto is null then perform dbo.catalogo_rechazo(format('El impuesto %s no existe', r."CODIGO_IMPUESTO_IVA")); end if;
  end if;
  if nullif(trim(r."TEMPORALIDAD"), '') is not null then
    v_temporalidad := case upper(trim(r."TEMPORALIDAD")) when '0' then 0 when 'MODA_CONTINUO' then 0 when '1' then 1
      when 'BASICO' then 1 when '2' then 2 when 'MODA' then 2 when 'COLECCION' then 2 end;
    if v_temporalidad is null then perform dbo.catalogo_rechazo(format('Temporalidad %s no válida', r."TEMPORALIDAD")); end if;
  end if;

  if v_prod."ID_Producto" is null then
    if nullif(trim(r."Nombre"), '') is null then perform dbo.catalogo_rechazo('Falta el nombre del producto'); end if;
    if nullif(trim(r."Codigo_UNIDAD_GESTION"), '') is null then perform dbo.catalogo_rechazo('Falta la unidad de gestión'); end if;
    select * into v_ug from dbo."Unidad_Gestion" where upper(trim("Codigo")) = upper(trim(r."Codigo_UNIDAD_GESTION"))
    order by "ID_Unidad_Gestion" limit 1;
    if v_ug."ID_Unidad_Gestion" is null then
      perform dbo.catalogo_rechazo(format('La unidad de gestión %s no existe', r."Codigo_UNIDAD_GESTION"));
    end if;
    if length(v_cod) > v_ug."Largo_Max_Cod_Prod" then
      perform dbo.catalogo_rechazo(format('El código %s supera el largo máximo %s de la unidad de gestión', v_cod, v_ug."Largo_Max_Cod_Prod"));
    end if;
    insert into dbo."Producto" ("Codigo_Origen", "Codigo_Interno", "Descripcion", "Descripcion_Abreviada", "Nombre",
        "Requiere_Talle", "Cambiar_Desc", "Cambiar_Precio", "Usa_Lote", "Stock_A_Nivel_Producto", "Contabiliza_Stock_Defecto",
        "Temporalidad", "ID_Temporada", "ID_Tipo_Producto", "ID_Unidad_Gestion", "ID_Unidad_Medida", "ID_Unidad_Vta_Defecto",
        "ID_Unidad_Stock_Defecto", "Temporada_A_Nivel_Producto", "Usr_Creacion", "Fecha_Creacion", "Borrado",
        "Habilitado_Canales_Web", "Estadistica_Reportes")
    values (r."Codigo_Origen", v_cod, r."Descripcion", r."Descripcion_Abreviada", trim(r."Nombre"), v_ug."Usa_Talles",
        false, false, false, false, true, coalesce(v_temporalidad, 2), v_temporada, v_ug."ID_Tipo_Producto_Default",
        v_ug."ID_Unidad_Gestion", v_ug."ID_Unidad_Medida_Default", v_ug."ID_Unidad_Medida_Default",
        v_ug."ID_Unidad_Medida_Default", true, p_usuario, localtimestamp, false, true, true)
    returning * into v_prod;
    creado := true; v_hecho := v_hecho || 'producto creado'::text;
  else
    select * into v_ug from dbo."Unidad_Gestion" where "ID_Unidad_Gestion" = v_prod."ID_Unidad_Gestion";
    update dbo."Producto" p set
      "Nombre" = coalesce(nullif(trim(r."Nombre"), ''), p."Nombre"),
      "Descripcion" = coalesce(r."Descripcion", p."Descripcion"),
      "Descripcion_Abreviada" = coalesce(r."Descripcion_Abreviada", p."Descripcion_Abreviada"),
      "Codigo_Origen" = coalesce(r."Codigo_Origen", p."Codigo_Origen"),
      "Temporalidad" = coalesce(v_temporalidad, p."Temporalidad"),
      "ID_Temporada" = coalesce(v_temporada, p."ID_Temporada"),
      "Usr_Modificacion" = p_usuario, "Fecha_Modificacion" = localtimestamp
    where p."ID_Producto" = v_prod."ID_Producto"
    returning * into v_prod;
  end if;
  id_producto := v_prod."ID_Producto";

  select "ID_Producto_Empresa" into v_pe from dbo."Producto_Empresa"
  where "ID_Producto" = v_prod."ID_Producto" and "ID_Empresa" = p_empresa order by "Borrado", "ID_Producto_Empresa" limit 1;
  if v_pe is null then
    v_impuesto := coalesce(v_impuesto, v_ug."ID_Impuesto_Default");
    if v_impuesto is null then perform dbo.catalogo_rechazo('Falta el impuesto IVA del producto'); end if;
    insert into dbo."Producto_Empresa" ("A_Liquidar", "Es_Saldo", "Edad_Requerida_VTA", "Saldo_Nivel_Producto",
        "Habilitado_Venta", "Importado", "TAG_ON", "Costo_A_Nivel_Producto", "Precio_Comp_Nivel_Prod", "Precio_Prov_Nivel_Prod",
        "Garantia_Dias", "ID_Producto", "ID_Empresa", "ID_Impuesto", "Activo", "ACTIVE_FOR_REPLICATION", "Borrado",
        "ID_PROVEEDOR", "Fecha_Inicio_Venta", "Usr_Creacion", "Fecha_Creacion")
    values (false, coalesce(r."ES_SALDO", false), 0, coalesce(r."SALDO_NIVEL_PRODUCTO", true), true,
        coalesce(r."ES_IMPORTADO", false), coalesce(r."ES_TAG_ON", false), coalesce(r."COSTO_NIVEL_PRODUCTO", true), true, false,
        0, v_prod."ID_Producto", p_empresa, v_impuesto, true, true, false, v_proveedor, r."Fecha_Inicio_Venta",
        p_usuario, localtimestamp)
    returning "ID_Producto_Empresa" into v_pe;
    if not creado then v_hecho := v_hecho || 'producto asignado a la empresa'::text; end if;
  else
    update dbo."Producto_Empresa" pe set
      "ID_Impuesto" = coalesce(v_impuesto, pe."ID_Impuesto"),
      "ID_PROVEEDOR" = coalesce(v_proveedor, pe."ID_PROVEEDOR"),
      "Fecha_Inicio_Venta" = coalesce(r."Fecha_Inicio_Venta", pe."Fecha_Inicio_Venta"),
      "Es_Saldo" = case when pe."Saldo_Nivel_Producto" then coalesce(r."ES_SALDO", pe."Es_Saldo") else pe."Es_Saldo" end,
      "Usr_Modificacion" = p_usuario, "Fecha_Modificacion" = localtimestamp
    where pe."ID_Producto_Empresa" = v_pe;
  end if;

  -- Size (a product without sizes uses size -1, as ProductoMgr.SaveProducto) and quality (the first one by Orden,
  -- as GetCalidadPrimeraID, when the row names none).
  if nullif(trim(r."Codigo_TALLE"), '') is null then
    v_talle := -1;
  else
    select "ID_Talle" into v_talle from dbo."Talle" where upper(trim("Codigo")) = upper(trim(r."Codigo_TALLE"))
    order by "Borrado", "ID_Talle" limit 1;
    if v_talle is null then perform dbo.catalogo_rechazo(format('El talle %s no existe', r."Codigo_TALLE")); end if;
  end if;
  if v_prod."Requiere_Talle" and v_talle = -1 then perform dbo.catalogo_rechazo('El producto requiere talle'); end if;
  if nullif(trim(r."Codigo_CALIDAD"), '') is null then
    select "ID_Calidad" into v_calidad from dbo."Calidad" order by "Orden", "ID_Calidad" limit 1;
  else
    select "ID_Calidad" into v_calidad from dbo."Calidad" where upper(trim("Codigo")) = upper(trim(r."Codigo_CALIDAD"))
    order by "Borrado", "ID_Calidad" limit 1;
    if v_calidad is null then perform dbo.catalogo_rechazo(format('La calidad %s no existe', r."Codigo_CALIDAD")); end if;
  end if;

  -- Category values staged as ID_CAT_n / COD_CAT_n / NOM_CAT_n for category n.
  for cat in select c."ID_Categoria_Producto" as id,
                    (fila ->> ('ID_CAT_' || c."ID_Categoria_Producto"))::bigint as id_valor,
                    nullif(trim(fila ->> ('COD_CAT_' || c."ID_Categoria_Producto")), '') as codigo,
                    nullif(trim(fila ->> ('NOM_CAT_' || c."ID_Categoria_Producto")), '') as nombre
             from dbo."Categoria_Producto" c order by c."ID_Categoria_Producto" loop
    continue when cat.id_valor is null and cat.codigo is null and cat.nombre is null;
    v_valor := dbo.catalogo_valor_categoria(cat.id, cat.id_valor, cat.codigo, cat.nombre, p_crear_valores,
                                            nullif(trim(p_cod_no_encontrado), ''), p_usuario);
    if cat.id in (select dbo.catalogo_categorias_sku(v_prod."ID_Unidad_Gestion")) then v_valores_sku := v_valores_sku || v_valor;
    else v_valores_prod := v_valores_prod || v_valor; end if;
  end loop;

  -- The SKU: by its internal code in the company, else by size and SKU-level values among the product's SKUs.
  select se."ID_SKU_Empresa", se."ID_SKU", p."Codigo_Interno" into v_se, v_sku, v_otro
  from dbo."Codigo_Barra" cb join dbo."SKU_Empresa" se on se."ID_SKU_Empresa" = cb."ID_SKU_Empresa"
       join dbo."SKU" s on s."ID_SKU" = se."ID_SKU" join dbo."Producto" p on p."ID_Producto" = s."ID_Producto"
  where upper(trim(cb."Codigo_Barras")) = upper(v_cod_sku) and se."ID_Empresa" = p_empresa
  order by cb."Es_Interno" desc, se."ID_SKU_Empresa" limit 1;
  if v_se is not null and v_sku is not null
     and not exists (select 1 from dbo."SKU" where "ID_SKU" = v_sku and "ID_Producto" = v_prod."ID_Producto") then
    perform dbo.catalogo_rechazo(format('El código %s pertenece al producto %s', v_cod_sku, v_otro));
  end if;
  if v_se is null then
    select s."ID_SKU" into v_sku from dbo."SKU" s
    where s."ID_Producto" = v_prod."ID_Producto" and not s."Borrado" and s."ID_Talle" is not distinct from v_talle
      and coalesce((select array_agg(a."ID_Valor_Categoria" order by a."ID_Valor_Categoria") from dbo."SKU_Valores_Asignados" a
                    join dbo."Valor_Categoria" v on v."ID_Valor_Categoria" = a."ID_Valor_Categoria"
                    where a."ID_SKU" = s."ID_SKU"
                      and v."ID_Categoria_Producto" in (select dbo.catalogo_categorias_sku(v_prod."ID_Unidad_Gestion"))), '{}')
          = (select coalesce(array_agg(x order by x), '{}') from unnest(v_valores_sku) x)
    order by s."ID_SKU" limit 1;
    if v_sku is null then
      insert into dbo."SKU" ("Contabiliza_Stock", "ID_Talle", "ID_Producto", "Borrado", "ID_Temporada", "Comentarios",
                             "Usr_Creacion", "Fecha_Creacion")
      values (v_prod."Contabiliza_Stock_Defecto", v_talle, v_prod."ID_Producto", false, v_prod."ID_Temporada",
              r."Comentarios_SKU", p_usuario, localtimestamp)
      returning "ID_SKU" into v_sku;
    else
      select cb."Codigo_Barras" into v_otro from dbo."SKU_Empresa" se join dbo."Codigo_Barra" cb on cb."ID_SKU_Empresa" = se."ID_SKU_Empresa"
      where se."ID_SKU" = v_sku and se."ID_Empresa" = p_empresa and se."ID_Calidad" = v_calidad
      order by cb."Es_Interno" desc, cb."ID_Codigo_Barra" limit 1;
      if found then perform dbo.catalogo_rechazo(format('El SKU ya existe con el código %s', v_otro)); end if;
    end if;
    insert into dbo."SKU_Empresa" ("ID_SKU", "Es_Saldo", "Estado", "ID_Producto_Empresa", "ID_Empresa", "ID_Unidad_Stock",
        "ID_Unidad_Venta", "ID_Calidad", "ACTIVE_FOR_REPLICATION", "Borrado", "MOTIVO_CAMBIO_ESTADO", "Usr_Creacion", "Fecha_Creacion")
    values (v_sku, coalesce(r."ES_SALDO", false), case when r."BLOQUEADO" then 1 else 0 end, v_pe, p_empresa,
        v_prod."ID_Unidad_Stock_Defecto", v_prod."ID_Unidad_Vta_Defecto", v_calidad, true, false,
        case when r."BLOQUEADO" then r."MOTIVO_BLOQUEO" end, p_usuario, localtimestamp)
    returning "ID_SKU_Empresa" into v_se;
    insert into dbo."Codigo_Barra" ("Codigo_Barras", "Es_Interno", "ID_SKU_Empresa", "Usr_Creacion", "Fecha_Creacion")
    values (v_cod_sku, true, v_se, p_usuario, localtimestamp);
    v_hecho := v_hecho || format('SKU %s creado', v_cod_sku);
  else
    update dbo."SKU_Empresa" se set
      "Estado" = case when coalesce(r."BLOQUEADO", false) then 1 else 0 end,
      "MOTIVO_CAMBIO_ESTADO" = case when coalesce(r."BLOQUEADO", false) then r."MOTIVO_BLOQUEO" else se."MOTIVO_CAMBIO_ESTADO" end,
      "Es_Saldo" = coalesce(r."ES_SALDO", se."Es_Saldo"), "Usr_Modificacion" = p_usuario, "Fecha_Modificacion" = localtimestamp
    where se."ID_SKU_Empresa" = v_se;
    update dbo."SKU" set "Comentarios" = coalesce(r."Comentarios_SKU", "Comentarios") where "ID_SKU" = v_sku;
    v_hecho := v_hecho || format('SKU %s actualizado', v_cod_sku);
  end if;

  if v_cod_adic is not null then
    select p."Codigo_Interno" into v_otro from dbo."Codigo_Barra" cb join dbo."SKU_Empresa" se on se."ID_SKU_Empresa" = cb."ID_SKU_Empresa"
         join dbo."SKU" s on s."ID_SKU" = se."ID_SKU" join dbo."Producto" p on p."ID_Producto" = s."ID_Producto"
    where upper(trim(cb."Codigo_Barras")) = upper(v_cod_adic) and se."ID_Empresa" = p_empresa and se."ID_SKU_Empresa" <> v_se limit 1;
    if found then perform dbo.catalogo_rechazo(format('El código de barras %s pertenece al producto %s', v_cod_adic, v_otro)); end if;
    if not exists (select 1 from dbo."Codigo_Barra" where "ID_SKU_Empresa" = v_se and upper(trim("Codigo_Barras")) = upper(v_cod_adic)) then
      insert into dbo."Codigo_Barra" ("Codigo_Barras", "Es_Interno", "ID_SKU_Empresa", "Usr_Creacion", "Fecha_Creacion")
      values (v_cod_adic, false, v_se, p_usuario, localtimestamp);
    end if;
  end if;

  foreach v_valor in array v_valores_prod loop perform dbo.catalogo_asignar_valor(v_prod."ID_Producto", null, v_valor); end loop;
  foreach v_valor in array v_valores_sku loop perform dbo.catalogo_asignar_valor(null, v_sku, v_valor); end loop;

  v_txt := dbo.catalogo_fijar_costo(v_pe, v_se, r."Precio_Costo", r."ID_MONEDA_COSTO", p_ceros, p_usuario);
  if v_txt is not null then v_hecho := v_hecho || v_txt; end if;
  for n in 1..6 loop
    v_txt := dbo.catalogo_fijar_precio(p_listas[n], v_se, (fila ->> ('Precio_Lista_' || n))::numeric, p_iva_inc, p_ceros,
                                       p_ignorar_act_precio, p_usuario);
    if v_txt is not null then v_hecho := v_hecho || ('precio ' || v_txt); end if;
  end loop;
  mensaje := array_to_string(v_hecho, '; ');
end $$;

-- Writes one line of __Load_Productos_Log; Log_Date is the clock time, so the reader's order is the run order.
create function dbo.catalogo_log(p_proceso bigint, p_tipo text, p_codigo text, p_mensaje text) returns void language sql as $$
  insert into dbo."__Load_Productos_Log" ("Process_ID", "Log_Date", "Log_Type", "Codigo_Producto", "Log_Message")
  values (p_proceso, clock_timestamp()::timestamp(3), p_tipo, p_codigo, p_mensaje)
$$;

-- LOAD_PRODUCTOS: applies the rows staged in __Load_Productos_Entry under Process_ID (products, SKUs, barcodes,
-- category values, cost, the prices of the lists ID_LISTA_PRECIOS_1..6), one log line per row in
-- __Load_Productos_Log (rejected rows with the reason, nothing of them written). APLICAR_ACTUALIZACION false only
-- checks: every row is run and logged as SIMULACION, then undone. BLOQUEAR_SKUS_INEXISTENTES blocks the company's
-- SKUs of the imported products that the file does not list. The imported products' category tables and web
-- catalogue rows are refreshed as after SaveProducto. Caller: ServerFacade.ImportacionProductos.cs ImporProductosExcecute,
-- after ImportProductos_CopyToEntryTable; the back office reads the log with GetImportProductosLog.
create function dbo."LOAD_PRODUCTOS"("Process_ID" bigint, "ID_EMPRESA" bigint, "PRECIOS_IVA_INC" boolean default false,
    "BLOQUEAR_SKUS_INEXISTENTES" boolean default false, "APLICAR_ACTUALIZACION" boolean default true,
    "COD_VAL_CAT_NO_ENCONTRADO" text default null, "IGNORAR_ACTUALIZACIONES_PRECIO" boolean default false,
    "IGNORAR_PRODUCTOS_EXISTENTES" boolean default false, "PROCESAR_PRECIOS_COSTOS_CEROS" boolean default false,
    "ID_USUARIO_EJECUCION" bigint default null, "CREAR_VALORES_CATEGORIAS" boolean default false,
    "ID_LISTA_PRECIOS_1" bigint default null, "ID_LISTA_PRECIOS_2" bigint default null, "ID_LISTA_PRECIOS_3" bigint default null,
    "ID_LISTA_PRECIOS_4" bigint default null, "ID_LISTA_PRECIOS_5" bigint default null, "ID_LISTA_PRECIOS_6" bigint default null)
returns void language plpgsql as $$
declare
  v_proceso bigint := "Process_ID"; v_empresa bigint := "ID_EMPRESA"; v_aplicar boolean := coalesce("APLICAR_ACTUALIZACION", true);
  v_bloquear boolean := coalesce("BLOQUEAR_SKUS_INEXISTENTES", false); v_usr bigint := "ID_USUARIO_EJECUCION";
  v_listas bigint[] := array["ID_LISTA_PRECIOS_1", "ID_LISTA_PRECIOS_2", "ID_LISTA_PRECIOS_3", "ID_LISTA_PRECIOS_4",
                             "ID_LISTA_PRECIOS_5", "ID_LISTA_PRECIOS_6"];
  v_iva boolean := coalesce("PRECIOS_IVA_INC", false); v_cod_no_encontrado text := "COD_VAL_CAT_NO_ENCONTRADO";
  v_ignorar_precio boolean := coalesce("IGNORAR_ACTUALIZACIONES_PRECIO", false);
  v_ignorar_existentes boolean := coalesce("IGNORAR_PRODUCTOS_EXISTENTES", false);
  v_ceros boolean := coalesce("PROCESAR_PRECIOS_COSTOS_CEROS", false); v_crear boolean := coalesce("CREAR_VALORES_CATEGORIAS", false);
  v_creados bigint[] := '{}'; v_productos bigint[] := '{}'; v_codigos text[] := '{}';
  v_ok integer := 0; v_error integer := 0; v_ignorados integer := 0; v_bloqueados integer := 0; v_producto bigint;
  r dbo."__Load_Productos_Entry"; res record;
begin
  if v_usr is null then v_usr := 0; end if;
  for r in select * from dbo."__Load_Productos_Entry" e where e."Process_ID" = v_proceso order by e.ctid loop
    begin
      res := dbo.catalogo_importar_producto(r, v_empresa, v_iva, v_cod_no_encontrado, v_ignorar_precio, v_ignorar_existentes,
                                            v_ceros, v_usr, v_crear, v_listas, v_creados);
      if res.tipo = 'IGNORADO' then
        v_ignorados := v_ignorados + 1;
        perform dbo.catalogo_log(v_proceso, 'IGNORADO', r."Codigo_Producto", res.mensaje);
      elsif not v_aplicar then
        raise exception using errcode = 'ML002', message = res.mensaje;
      else
        v_ok := v_ok + 1;
        if res.creado then v_creados := v_creados || res.id_producto; end if;
        v_productos := v_productos || res.id_producto; v_codigos := v_codigos || upper(trim(r."Codigo_Interno_SKU"));
        perform dbo.catalogo_log(v_proceso, 'OK', r."Codigo_Producto", res.mensaje);
      end if;
    exception
      when sqlstate 'ML002' then
        v_ok := v_ok + 1;
        perform dbo.catalogo_log(v_proceso, 'SIMULACION', r."Codigo_Producto", sqlerrm);
      when others then
        v_error := v_error + 1;
        perform dbo.catalogo_log(v_proceso, 'ERROR', r."Codigo_Producto",
                                 coalesce('SKU ' || nullif(trim(r."Codigo_Interno_SKU"), '') || ': ', '') || sqlerrm);
    end;
  end loop;

  if v_bloquear and v_aplicar then
    with bloqueados as (
      update dbo."SKU_Empresa" se set "Estado" = 1, "MOTIVO_CAMBIO_ESTADO" = 'Importación de productos ' || v_proceso,
             "Usr_Modificacion" = v_usr, "Fecha_Modificacion" = localtimestamp
      from dbo."SKU" s
      where s."ID_SKU" = se."ID_SKU" and s."ID_Producto" = any(v_productos) and se."ID_Empresa" = v_empresa
        and se."Estado" <> 1 and not se."Borrado"
        and not exists (select 1 from dbo."Codigo_Barra" cb where cb."ID_SKU_Empresa" = se."ID_SKU_Empresa"
                        and upper(trim(cb."Codigo_Barras")) = any(v_codigos))
      returning se."ID_SKU_Empresa")
    select count(*) into v_bloqueados from bloqueados;
  end if;

  -- The category tables and the web catalogue of the imported products, as SaveProducto refreshes them.
  for v_producto in select distinct x from unnest(v_productos) x loop
    begin
      perform dbo."UPDATE_Producto_Categorias_Table"(v_producto);
      perform dbo."INSERT_CATEGORIAS_WEB"(v_producto);
    exception when others then
      perform dbo.catalogo_log(v_proceso, 'ERROR', (select "Codigo_Interno" from dbo."Producto" where "ID_Producto" = v_producto), sqlerrm);
    end;
  end loop;

  perform dbo.catalogo_log(v_proceso, 'FIN', null,
    format('%s filas aplicadas%s, %s rechazadas, %s ignoradas%s', v_ok, case when v_aplicar then '' else ' (simulación)' end,
           v_error, v_ignorados, case when v_bloquear and v_aplicar then format(', %s SKUs no listados bloqueados', v_bloqueados) else '' end));
end $$;

-- UPDATE_PRECIOS: the company's SKUs a staged code names. TIPO_COD_PRODUCTOS true: Codigo_Producto is a product
-- code, and Codigo_CALIDAD (when given) picks one quality of its SKUs; false: Codigo_Producto is a SKU barcode
-- (UpdatePreciosPorSKU_CopyToEntryTable stages the internal code there).
create function dbo.catalogo_skus_por_codigo(p_empresa bigint, p_codigo text, p_calidad text, p_por_producto boolean)
returns table (id_sku_empresa bigint, id_producto_empresa bigint) language sql stable as $$
  select se."ID_SKU_Empresa", se."ID_Producto_Empresa"
  from dbo."SKU_Empresa" se join dbo."SKU" s on s."ID_SKU" = se."ID_SKU" join dbo."Producto" p on p."ID_Producto" = s."ID_Producto"
       left join dbo."Calidad" c on c."ID_Calidad" = se."ID_Calidad"
  where p_por_producto and se."ID_Empresa" = p_empresa and not se."Borrado" and not p."Borrado"
    and upper(trim(p."Codigo_Interno")) = upper(trim(p_codigo))
    and (nullif(trim(p_calidad), '') is null or upper(trim(c."Codigo")) = upper(trim(p_calidad)))
  union
  select se."ID_SKU_Empresa", se."ID_Producto_Empresa"
  from dbo."Codigo_Barra" cb join dbo."SKU_Empresa" se on se."ID_SKU_Empresa" = cb."ID_SKU_Empresa"
  where not p_por_producto and se."ID_Empresa" = p_empresa and not se."Borrado"
    and upper(trim(cb."Codigo_Barras")) = upper(trim(p_codigo))
$$;

-- UPDATE_PRECIOS: applies the prices and cost staged in __Update_precios_Productos_Entry under Process_ID to the
-- SKUs each code names (TIPO_COD_PRODUCTOS: product code + quality, else SKU code), with the same flags as
-- LOAD_PRODUCTOS, logging each row to __Load_Productos_Log. Caller: ServerFacade.ImportacionProductos.cs UpdatePreciosExcecute, after
-- UpdatePrecios[PorSKU]_CopyToEntryTable.
create function dbo."UPDATE_PRECIOS"("Process_ID" bigint, "ID_EMPRESA" bigint, "PRECIOS_IVA_INC" boolean default false,
    "APLICAR_ACTUALIZACION" boolean default true, "IGNORAR_ACTUALIZACIONES_PRECIO" boolean default false,
    "PROCESAR_PRECIOS_COSTOS_CEROS" boolean default false, "ID_USUARIO_EJECUCION" bigint default null,
    "ID_LISTA_PRECIOS_1" bigint default null, "ID_LISTA_PRECIOS_2" bigint default null, "ID_LISTA_PRECIOS_3" bigint default null,
    "ID_LISTA_PRECIOS_4" bigint default null, "ID_LISTA_PRECIOS_5" bigint default null, "ID_LISTA_PRECIOS_6" bigint default null,
    "TIPO_COD_PRODUCTOS" boolean default true)
returns void language plpgsql as $$
declare
  v_proceso bigint := "Process_ID"; v_empresa bigint := "ID_EMPRESA"; v_aplicar boolean := coalesce("APLICAR_ACTUALIZACION", true);
  v_iva boolean := coalesce("PRECIOS_IVA_INC", false); v_ignorar_precio boolean := coalesce("IGNORAR_ACTUALIZACIONES_PRECIO", false);
  v_ceros boolean := coalesce("PROCESAR_PRECIOS_COSTOS_CEROS", false); v_usr bigint := coalesce("ID_USUARIO_EJECUCION", 0);
  v_por_producto boolean := coalesce("TIPO_COD_PRODUCTOS", true);
  v_listas bigint[] := array["ID_LISTA_PRECIOS_1", "ID_LISTA_PRECIOS_2", "ID_LISTA_PRECIOS_3", "ID_LISTA_PRECIOS_4",
                             "ID_LISTA_PRECIOS_5", "ID_LISTA_PRECIOS_6"];
  v_ok integer := 0; v_error integer := 0; v_skus integer; v_cambios integer; v_txt text; v_hecho text[]; n integer;
  r dbo."__Update_precios_Productos_Entry"; fila jsonb; s record; v_pes bigint[];
begin
  for r in select * from dbo."__Update_precios_Productos_Entry" e where e."Process_ID" = v_proceso order by e.ctid loop
    begin
      fila := to_jsonb(r); v_skus := 0; v_cambios := 0; v_hecho := '{}'; v_pes := '{}';
      if nullif(trim(r."Codigo_Producto"), '') is null then perform dbo.catalogo_rechazo('Falta el código'); end if;
      for s in select * from dbo.catalogo_skus_por_codigo(v_empresa, r."Codigo_Producto", r."Codigo_CALIDAD", v_por_producto) loop
        v_skus := v_skus + 1;
        -- A product-level cost is written once per product.
        if not (s.id_producto_empresa = any(v_pes)) or not exists
           (select 1 from dbo."Producto_Empresa" where "ID_Producto_Empresa" = s.id_producto_empresa and "Costo_A_Nivel_Producto") then
          v_txt := dbo.catalogo_fijar_costo(s.id_producto_empresa, s.id_sku_empresa, r."Precio_Costo", r."ID_MONEDA_COSTO", v_ceros, v_usr);
          if v_txt is not null then v_cambios := v_cambios + 1; if not (v_txt = any(v_hecho)) then v_hecho := v_hecho || v_txt; end if; end if;
          v_pes := v_pes || s.id_producto_empresa;
        end if;
        for n in 1..6 loop
          v_txt := dbo.catalogo_fijar_precio(v_listas[n], s.id_sku_empresa, (fila ->> ('Precio_Lista_' || n))::numeric, v_iva, v_ceros,
                                             v_ignorar_precio, v_usr);
          if v_txt is not null then
            v_cambios := v_cambios + 1; v_txt := 'precio ' || v_txt;
            if not (v_txt = any(v_hecho)) then v_hecho := v_hecho || v_txt; end if;
          end if;
        end loop;
      end loop;
      if v_skus = 0 then
        perform dbo.catalogo_rechazo(case when v_por_producto then format('El producto %s%s no existe en la empresa', r."Codigo_Producto",
                                            coalesce(' calidad ' || nullif(trim(r."Codigo_CALIDAD"), ''), ''))
                                          else format('El SKU %s no existe en la empresa', r."Codigo_Producto") end);
      end if;
      v_txt := format('%s SKUs, %s cambios%s', v_skus, v_cambios, coalesce(': ' || nullif(array_to_string(v_hecho, '; '), ''), ''));
      if not v_aplicar then raise exception using errcode = 'ML002', message = v_txt; end if;
      v_ok := v_ok + 1;
      perform dbo.catalogo_log(v_proceso, 'OK', r."Codigo_Producto", v_txt);
    exception
      when sqlstate 'ML002' then
        v_ok := v_ok + 1;
        perform dbo.catalogo_log(v_proceso, 'SIMULACION', r."Codigo_Producto", sqlerrm);
      when others then
        v_error := v_error + 1;
        perform dbo.catalogo_log(v_proceso, 'ERROR', r."Codigo_Producto", sqlerrm);
    end;
  end loop;
  perform dbo.catalogo_log(v_proceso, 'FIN', null, format('%s filas aplicadas%s, %s rechazadas', v_ok,
                           case when v_aplicar then '' else ' (simulación)' end, v_error));
end $$;

-- UPDATE_Producto_Categorias_Table: refreshes the product's row of Producto_All_Categorias and its SKUs' rows of
-- SKU_All_Categorias (a NOM_CAT_n column per category n, as ConfiguracionCommonMgr.CreateCategoriasTables builds
-- them: product-level categories in the first, SKU-defining ones in the second), adding the NOM_CAT_n column of a
-- category the table lacks. Caller: ServerFacade.Productos.cs SaveProducto, after the save; read by ExecuteConsulta
-- ([GetCategoriaValores()]) and the web catalogue (ServerFacadeWebCategorias).
create function dbo."UPDATE_Producto_Categorias_Table"("ID_PRODUCTO" bigint) returns void language plpgsql as $$
declare
  v_producto bigint := "ID_PRODUCTO"; t record; v_ids bigint[]; v_idcol text; v_cols text; v_vals text; c record;
begin
  for t in select * from (values ('Producto_All_Categorias', 'Producto_Valores_Asignados', 'ID_PRODUCTO', 'ID_Producto', false),
                                 ('SKU_All_Categorias', 'SKU_Valores_Asignados', 'ID_SKU', 'ID_SKU', true))
                         as x(tabla, asignados, idcol, idasig, define_sku) loop
    if to_regclass(format('dbo.%I', t.tabla)) is null then
      execute format('create table dbo.%I (%I bigint not null primary key)', t.tabla, t.idcol);
    end if;
    -- The table may have been rebuilt by SELECT INTO, so its columns are matched without regard to case.
    select column_name into v_idcol from information_schema.columns
    where table_schema = 'dbo' and table_name = t.tabla and upper(column_name) = t.idcol;
    for c in select distinct e."ID_Categoria_Producto" as id from dbo."Estructura_Unidad_Gestion" e
             where e."Define_SKU" = t.define_sku
               and not exists (select 1 from information_schema.columns where table_schema = 'dbo' and table_name = t.tabla
                               and upper(column_name) = 'NOM_CAT_' || e."ID_Categoria_Producto") loop
      execute format('alter table dbo.%I add column %I text', t.tabla, 'NOM_CAT_' || c.id);
    end loop;
    if t.define_sku then
      select coalesce(array_agg("ID_SKU"), '{}') into v_ids from dbo."SKU" where "ID_Producto" = v_producto;
    else
      v_ids := array[v_producto];
    end if;
    execute format('delete from dbo.%I where %I = any($1)', t.tabla, v_idcol) using v_ids;
    select string_agg(format('%I', column_name), ', ' order by column_name),
           string_agg(format('max(case when v."ID_Categoria_Producto" = %s then v."Valor" end)', substr(column_name, 9)), ', ' order by column_name)
    into v_cols, v_vals
    from information_schema.columns
    where table_schema = 'dbo' and table_name = t.tabla and upper(column_name) ~ '^NOM_CAT_[0-9]+$';
    execute format('insert into dbo.%I (%I%s) select a.%I%s from dbo.%I a join dbo."Valor_Categoria" v '
                   'on v."ID_Valor_Categoria" = a."ID_Valor_Categoria" where a.%I = any($1) group by a.%I',
                   t.tabla, v_idcol, coalesce(', ' || v_cols, ''), t.idasig, coalesce(', ' || v_vals, ''), t.asignados,
                   t.idasig, t.idasig)
      using v_ids;
  end loop;
end $$;

-- INSERT_CATEGORIAS_WEB: gives each web-enabled product (Habilitado_Canales_Web; all of them when ID_PRODUCTO is
-- null, as its caller passes) a CATEGORIAS_WEB row for every shop (the WEB of CATEGORIAS_WEB_ATRIBUTOS and
-- CATEGORIAS_WEB) it lacks, named as the product and not yet enabled, for the back office to complete
-- (SaveCategoriasProductosWeb). Caller: ServerFacade.Productos.cs SaveProducto, for a web-enabled product.
create function dbo."INSERT_CATEGORIAS_WEB"("ID_PRODUCTO" bigint default null) returns void language plpgsql as $$
declare
  v_producto bigint := "ID_PRODUCTO";
begin
  insert into dbo."CATEGORIAS_WEB" ("Id_Producto", "WEB", "HABILITADO", "Prioridad_HOME", "Prioridad_CATEGORIA",
                                    "Stock_Seguridad", "NOMBRE_PRODUCTO")
  select p."ID_Producto", w.web, false, 0, 0, 0, p."Nombre"
  from dbo."Producto" p
       cross join (select "WEB" as web from dbo."CATEGORIAS_WEB_ATRIBUTOS" union select "WEB" from dbo."CATEGORIAS_WEB") w
  where p."Habilitado_Canales_Web" and not p."Borrado" and (v_producto is null or p."ID_Producto" = v_producto)
    and not exists (select 1 from dbo."CATEGORIAS_WEB" cw where cw."Id_Producto" = p."ID_Producto" and cw."WEB" = w.web);
end $$;

-- UNIFICAR_VALORES_CATEGORIA_PRODUCTO: moves every use of the value ID_VALOR_ELIMINAR (products, SKUs, management
-- unit defaults and allowed values, child values, image variants, daily sales plans) to ID_VALOR_DEJAR of the same
-- category, deletes the first and refreshes the category tables of the products involved. Caller: ServerFacade.CategoriasWebYUnificaciones.cs
-- UnificarValroresCategorias.
create function dbo."UNIFICAR_VALORES_CATEGORIA_PRODUCTO"("ID_VALOR_DEJAR" bigint, "ID_VALOR_ELIMINAR" bigint)
returns void language plpgsql as $$
declare
  v_dejar bigint := "ID_VALOR_DEJAR"; v_eliminar bigint := "ID_VALOR_ELIMINAR"; v_cat_dejar bigint; v_cat_eliminar bigint;
  v_productos bigint[]; v_producto bigint; n integer;
begin
  select "ID_Categoria_Producto" into v_cat_dejar from dbo."Valor_Categoria" where "ID_Valor_Categoria" = v_dejar;
  select "ID_Categoria_Producto" into v_cat_eliminar from dbo."Valor_Categoria" where "ID_Valor_Categoria" = v_eliminar;
  if v_cat_dejar is null then raise exception 'El valor de categoría % no existe', v_dejar; end if;
  if v_cat_eliminar is null then raise exception 'El valor de categoría % no existe', v_eliminar; end if;
  if v_dejar = v_eliminar then return; end if;
  if v_cat_dejar <> v_cat_eliminar then
    raise exception 'Los valores % y % son de categorías distintas', v_dejar, v_eliminar;
  end if;

  select coalesce(array_agg(distinct x), '{}') into v_productos from (
    select "ID_Producto" as x from dbo."Producto_Valores_Asignados" where "ID_Valor_Categoria" = v_eliminar
    union select s."ID_Producto" from dbo."SKU_Valores_Asignados" a join dbo."SKU" s on s."ID_SKU" = a."ID_SKU"
          where a."ID_Valor_Categoria" = v_eliminar) q;

  insert into dbo."Producto_Valores_Asignados" ("ID_Producto", "ID_Valor_Categoria")
  select "ID_Producto", v_dejar from dbo."Producto_Valores_Asignados" where "ID_Valor_Categoria" = v_eliminar on conflict do nothing;
  delete from dbo."Producto_Valores_Asignados" where "ID_Valor_Categoria" = v_eliminar;
  insert into dbo."SKU_Valores_Asignados" ("ID_Valor_Categoria", "ID_SKU")
  select v_dejar, "ID_SKU" from dbo."SKU_Valores_Asignados" where "ID_Valor_Categoria" = v_eliminar on conflict do nothing;
  delete from dbo."SKU_Valores_Asignados" where "ID_Valor_Categoria" = v_eliminar;
  insert into dbo."Estructura_Gestion_Valor" ("ID_Estructura_Unidad_Gestion", "ID_Valor_Categoria")
  select "ID_Estructura_Unidad_Gestion", v_dejar from dbo."Estructura_Gestion_Valor" where "ID_Valor_Categoria" = v_eliminar
  on conflict do nothing;
  delete from dbo."Estructura_Gestion_Valor" where "ID_Valor_Categoria" = v_eliminar;
  update dbo."Estructura_Unidad_Gestion" set "ID_Valor_Categoria_Defecto" = v_dejar where "ID_Valor_Categoria_Defecto" = v_eliminar;
  update dbo."Valor_Categoria" set "ID_Valor_Categoria_Padre" = v_dejar where "ID_Valor_Categoria_Padre" = v_eliminar;
  update dbo."Producto_Imagen" set "ID_CATEGORIA_VARIANTE" = v_dejar where "ID_CATEGORIA_VARIANTE" = v_eliminar;
  for n in 1..9 loop
    execute format('update dbo."PLAN_VENTA_DIARIA" set %1$I = $1 where %1$I = $2', 'ID_CAT_PLAN_' || n) using v_dejar, v_eliminar;
  end loop;
  delete from dbo."Valor_Categoria" where "ID_Valor_Categoria" = v_eliminar;

  foreach v_producto in array v_productos loop
    perform dbo."UPDATE_Producto_Categorias_Table"(v_producto);
  end loop;
end $$;

-- FIX_PRODUCTO_IMAGEN_NRO_IMAGEN_AND_IMG_PRINCIPAL: numbers the images of each product and colour variant 1, 2, ...
-- (the main image first, then by their old number, then by id), so that each variant has a single image 1, and
-- gives a product with images and no main image its first image without variant as main image (else its first
-- one). Not in the SSDL: ProductoCommonMgr.SKUsPorFiltro.cs LoadImagesIntoSKUs runs it (EXEC in text) when it finds several
-- images 1 for one product and colour.
create function dbo."FIX_PRODUCTO_IMAGEN_NRO_IMAGEN_AND_IMG_PRINCIPAL"() returns void language plpgsql as $$
begin
  update dbo."Producto" p set "ID_Imagen_Principal" = pi."ID_Imagen"
  from (select distinct on (i."ID_Producto") i."ID_Producto", i."ID_Imagen" from dbo."Producto_Imagen" i
        order by i."ID_Producto", (i."ID_CATEGORIA_VARIANTE" is not null), nullif(i."Nro_Imagen", 0) nulls last, i."ID_Imagen") pi
  where pi."ID_Producto" = p."ID_Producto" and p."ID_Imagen_Principal" is null;

  update dbo."Producto_Imagen" i set "Nro_Imagen" = n.nro
  from (select x."ID_Producto", x."ID_Imagen",
               row_number() over (partition by x."ID_Producto", x."ID_CATEGORIA_VARIANTE"
                                  order by (x."ID_Imagen" = p."ID_Imagen_Principal") desc nulls last,
                                           nullif(x."Nro_Imagen", 0) nulls last, x."ID_Imagen")::integer as nro
        from dbo."Producto_Imagen" x join dbo."Producto" p on p."ID_Producto" = x."ID_Producto") n
  where n."ID_Producto" = i."ID_Producto" and n."ID_Imagen" = i."ID_Imagen" and i."Nro_Imagen" is distinct from n.nro;
end $$;

-- ASOCIAR_IMAGENES_PRODUCTOS_POR_NOMBRE: links each product image (Imagen.Dato4 PRODUCTO, as SaveImagen stores the
-- category) that no product uses yet to the product whose code its name carries: "<code>[_<colour code>][_<n>]"
-- with any file extension, the colour being a value of the product's SKUs (Producto_Imagen.ID_CATEGORIA_VARIANTE)
-- and n the image number (1 without it); then numbers the images and sets missing main images as
-- FIX_PRODUCTO_IMAGEN_NRO_IMAGEN_AND_IMG_PRINCIPAL (images of one number go in the order they came). Caller: CommonFacade.PrestamosYSaldosCliente.cs AsociarImagenesProductos.
create function dbo."ASOCIAR_IMAGENES_PRODUCTOS_POR_NOMBRE"() returns void language plpgsql as $$
declare
  img record; v_producto bigint; v_codigo text; v_resto text[]; v_token text; v_variante bigint; v_nro integer;
begin
  for img in select i."ID_Imagen", i."Usr_Creacion",
                    upper(trim(regexp_replace(trim(i."Nombre"), '\.[A-Za-z0-9]{1,5}$', ''))) as base
             from dbo."Imagen" i
             where coalesce(i."Dato4", 'PRODUCTO') = 'PRODUCTO' and nullif(trim(i."Nombre"), '') is not null
               and not exists (select 1 from dbo."Producto_Imagen" pi where pi."ID_Imagen" = i."ID_Imagen")
               and not exists (select 1 from dbo."Producto" p where p."ID_Imagen_Principal" = i."ID_Imagen")
             order by i."ID_Imagen" loop
    select p."ID_Producto", upper(trim(p."Codigo_Interno")) into v_producto, v_codigo
    from dbo."Producto" p
    where not p."Borrado" and nullif(trim(p."Codigo_Interno"), '') is not null
      and (img.base = upper(trim(p."Codigo_Interno")) or left(img.base, length(trim(p."Codigo_Interno")) + 1) = upper(trim(p."Codigo_Interno")) || '_')
    order by length(trim(p."Codigo_Interno")) desc, p."ID_Producto" limit 1;
    continue when v_producto is null;
    v_variante := null; v_nro := null;
    v_resto := case when img.base = v_codigo then '{}'::text[] else string_to_array(substr(img.base, length(v_codigo) + 2), '_') end;
    foreach v_token in array v_resto loop
      if v_token ~ '^[0-9]{1,6}$' then
        v_nro := v_token::integer;
      elsif v_variante is null then
        select v."ID_Valor_Categoria" into v_variante
        from dbo."SKU" s join dbo."SKU_Valores_Asignados" a on a."ID_SKU" = s."ID_SKU"
             join dbo."Valor_Categoria" v on v."ID_Valor_Categoria" = a."ID_Valor_Categoria"
        where s."ID_Producto" = v_producto and upper(trim(v."Codigo")) = v_token
        order by v."ID_Valor_Categoria" limit 1;
      end if;
    end loop;
    insert into dbo."Producto_Imagen" ("ID_Producto", "ID_Imagen", "Nro_Imagen", "ID_CATEGORIA_VARIANTE", "Usr_Creacion", "Fecha_Creacion")
    values (v_producto, img."ID_Imagen", coalesce(v_nro, 1), v_variante, img."Usr_Creacion", localtimestamp);
  end loop;
  perform dbo."FIX_PRODUCTO_IMAGEN_NRO_IMAGEN_AND_IMG_PRINCIPAL"();
end $$;
