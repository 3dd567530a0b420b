/*
 * Supplies Entity Framework mapping views through the EntityViewContainer base: each private
 * method returns one store table's extent name paired with an Entity SQL query text for that
 * table. Every query reads a conceptual entity set in IPointEntities and builds rows of the
 * matching IPointModel.Store type, renaming each conceptual property to a store column alias. The
 * Cliente hierarchy lives in one conceptual set, ClienteSet, and is split across several tables by
 * IS OF (ONLY ...) filters, so one entity can feed several of these views under the same
 * IDCliente. Short queries are returned as one verbatim literal and longer ones are joined in a
 * StringBuilder. The methods share no state, so calling order does not matter.
 */
namespace Edm_EntityMappingGeneratedViews
{
    using System.Collections.Generic;
    using System.Data.Mapping;

    /// <summary>
    /// Class representing the Views
    /// </summary>
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        /// <summary>
        /// Gets the view for IPointModelStoreContainer.Carton_SKU
        /// </summary>
        /// <returns>A key/value pair containing the extent name and the corresponding commands tree</returns>
        private KeyValuePair<string, string> GetView11()
        {
            // The extent name in the pair must match the store container and table the query
            // builds, here Carton_SKU built from CartonSKUSet. The arguments of the
            // Store.Carton_SKU constructor in Entity SQL are positional. They must keep the order
            // of that type's properties, ID_Carton first and Row_Version last, or values land in
            // the wrong columns. Aliases hold a dot, as in Carton_SKU.ID_Carton, so they need
            // square brackets both where they are defined and where they are read.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Carton_SKU", @"
    SELECT VALUE -- Constructing Carton_SKU
        [IPointModel.Store.Carton_SKU](T1.[Carton_SKU.ID_Carton], T1.[Carton_SKU.ID_SKU_Empresa], T1.[Carton_SKU.Cantidad], T1.[Carton_SKU.Usr_Creacion], T1.[Carton_SKU.Fecha_Creacion], T1.[Carton_SKU.Usr_Modificacion], T1.[Carton_SKU.Fecha_Modificacion], T1.[Carton_SKU.Row_Version])
    FROM (
        SELECT 
            T.IDCarton AS [Carton_SKU.ID_Carton], 
            T.IDSKUEmpresa AS [Carton_SKU.ID_SKU_Empresa], 
            T.Cantidad AS [Carton_SKU.Cantidad], 
            T.UsrCreacion AS [Carton_SKU.Usr_Creacion], 
            T.FechaCreacion AS [Carton_SKU.Fecha_Creacion], 
            T.UsrModificacion AS [Carton_SKU.Usr_Modificacion], 
            T.FechaModificacion AS [Carton_SKU.Fecha_Modificacion], 
            T.RowVersion AS [Carton_SKU.Row_Version], 
            True AS _from0
        FROM IPointEntities.CartonSKUSet AS T
    ) AS T1");
        }

        /// <summary>
        /// Gets the view for IPointModelStoreContainer.Carton_SKU_UF
        /// </summary>
        /// <returns>A key/value pair containing the extent name and the corresponding commands tree</returns>
        private KeyValuePair<string, string> GetView12()
        {
            // Same shape as the Carton_SKU view: every CartonSKUUFSet entity gives exactly one
            // Carton_SKU_UF row, because there is no WHERE clause. The inner select renames each
            // property, for example IDUnidadFisica to the alias Carton_SKU_UF.ID_Unidad_Fisica.
            // The outer constructor then reads those aliases in its own argument order. The
            // constant _from0 column is projected in the inner select, but the outer constructor
            // does not pass it on.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Carton_SKU_UF", @"
    SELECT VALUE -- Constructing Carton_SKU_UF
        [IPointModel.Store.Carton_SKU_UF](T1.[Carton_SKU_UF.ID_Unidad_Fisica], T1.[Carton_SKU_UF.ID_Carton], T1.[Carton_SKU_UF.ID_SKU_Empresa], T1.[Carton_SKU_UF.Usr_Creacion], T1.[Carton_SKU_UF.Fecha_Creacion], T1.[Carton_SKU_UF.Usr_Modificacion], T1.[Carton_SKU_UF.Fecha_Modificacion], T1.[Carton_SKU_UF.Row_Version])
    FROM (
        SELECT 
            T.IDUnidadFisica AS [Carton_SKU_UF.ID_Unidad_Fisica], 
            T.IDCarton AS [Carton_SKU_UF.ID_Carton], 
            T.IDSKUEmpresa AS [Carton_SKU_UF.ID_SKU_Empresa], 
            T.UsrCreacion AS [Carton_SKU_UF.Usr_Creacion], 
            T.FechaCreacion AS [Carton_SKU_UF.Fecha_Creacion], 
            T.UsrModificacion AS [Carton_SKU_UF.Usr_Modificacion], 
            T.FechaModificacion AS [Carton_SKU_UF.Fecha_Modificacion], 
            T.RowVersion AS [Carton_SKU_UF.Row_Version], 
            True AS _from0
        FROM IPointEntities.CartonSKUUFSet AS T
    ) AS T1");
        }

        /// <summary>
        /// Gets the view for IPointModelStoreContainer.Categoria_Cliente_Retail
        /// </summary>
        /// <returns>A key/value pair containing the extent name and the corresponding commands tree</returns>
        private KeyValuePair<string, string> GetView13()
        {
            // The number given to StringBuilder is only its starting capacity. If the appended
            // text is longer, the buffer grows, so changing the query does not require changing
            // this number.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2652);
            // The appended pieces break in the middle of identifiers and whitespace, and only
            // their exact concatenation is valid Entity SQL. For example, "[IPointMode" followed
            // by "l.Store.Categoria_Cliente_Retail]" rebuilds
            // [IPointModel.Store.Categoria_Cliente_Retail]. Reordering, trimming or dropping a
            // piece corrupts the query text.
            builder.Append(@"
    SELECT VALUE -- Constructing Categoria_Cliente_Retail
        [IPointMode");
            builder.Append(@"l.Store.Categoria_Cliente_Retail](T1.[Categoria_Cliente_Retail.ID_Categoria_Clie");
            builder.Append(@"nte_Retail], T1.[Categoria_Cliente_Retail.Nombre], T1.[Categoria_Cliente_Retail.");
            builder.Append(@"Credito_Maximo], T1.[Categoria_Cliente_Retail.Descripcion], T1.[Categoria_Client");
            builder.Append(@"e_Retail.Descuento], T1.[Categoria_Cliente_Retail.Habilitado], T1.[Categoria_Cli");
            builder.Append(@"ente_Retail.Limite_Compra_Monto], T1.[Categoria_Cliente_Retail.Limite_Compra_Uni");
            builder.Append(@"dades], T1.[Categoria_Cliente_Retail.ID_Lista_Precio], T1.[Categoria_Cliente_Ret");
            builder.Append(@"ail.Usr_Creacion], T1.[Categoria_Cliente_Retail.Fecha_Creacion], T1.[Categoria_C");
            builder.Append(@"liente_Retail.Usr_Modificacion], T1.[Categoria_Cliente_Retail.Fecha_Modificacion");
            builder.Append(@"], T1.[Categoria_Cliente_Retail.Row_Version], T1.[Categoria_Cliente_Retail.Dato1");
            builder.Append(@"], T1.[Categoria_Cliente_Retail.Dato2], T1.[Categoria_Cliente_Retail.Dato3], T1.");
            builder.Append(@"[Categoria_Cliente_Retail.Dato4], T1.[Categoria_Cliente_Retail.Dato5], T1.[Categ");
            // The constructor's argument list ends here with Borrado. The inner select below must
            // define every alias used above, for instance
            // Categoria_Cliente_Retail.Limite_Compra_Unidades from LimiteCompraUnidades; a name
            // spelled differently on either side makes the query invalid.
            builder.Append(@"oria_Cliente_Retail.Dato6], T1.[Categoria_Cliente_Retail.Borrado])
    FROM (
        SELECT 
            T.IDCategoriaClienteRetail AS [Categoria_Cliente_Re");
            builder.Append(@"tail.ID_Categoria_Cliente_Retail], 
            T.Nombre AS [Categoria_Cliente_");
            builder.Append(@"Retail.Nombre], 
            T.CreditoMaximo AS [Categoria_Cliente_Retail.Credi");
            builder.Append(@"to_Maximo], 
            T.Descripcion AS [Categoria_Cliente_Retail.Descripcion");
            builder.Append(@"], 
            T.Descuento AS [Categoria_Cliente_Retail.Descuento], 
        ");
            builder.Append(@"    T.Habilitado AS [Categoria_Cliente_Retail.Habilitado], 
            T.Limit");
            builder.Append(@"eCompraMonto AS [Categoria_Cliente_Retail.Limite_Compra_Monto], 
            T.");
            builder.Append(@"LimiteCompraUnidades AS [Categoria_Cliente_Retail.Limite_Compra_Unidades], 
   ");
            builder.Append(@"         T.IDListaPrecio AS [Categoria_Cliente_Retail.ID_Lista_Precio], 
      ");
            builder.Append(@"      T.UsrCreacion AS [Categoria_Cliente_Retail.Usr_Creacion], 
            T.");
            builder.Append(@"FechaCreacion AS [Categoria_Cliente_Retail.Fecha_Creacion], 
            T.UsrM");
            builder.Append(@"odificacion AS [Categoria_Cliente_Retail.Usr_Modificacion], 
            T.Fech");
            builder.Append(@"aModificacion AS [Categoria_Cliente_Retail.Fecha_Modificacion], 
            T.");
            builder.Append(@"RowVersion AS [Categoria_Cliente_Retail.Row_Version], 
            T.Dato1 AS [");
            builder.Append(@"Categoria_Cliente_Retail.Dato1], 
            T.Dato2 AS [Categoria_Cliente_Ret");
            builder.Append(@"ail.Dato2], 
            T.Dato3 AS [Categoria_Cliente_Retail.Dato3], 
       ");
            builder.Append(@"     T.Dato4 AS [Categoria_Cliente_Retail.Dato4], 
            T.Dato5 AS [Cate");
            builder.Append(@"goria_Cliente_Retail.Dato5], 
            T.Dato6 AS [Categoria_Cliente_Retail.");
            builder.Append(@"Dato6], 
            T.Borrado AS [Categoria_Cliente_Retail.Borrado], 
       ");
            // True AS _from0 must keep a comma before it in the previous piece. The text after it
            // must still close the inner select with "FROM ... AS T" and the outer parenthesis "AS
            // T1".
            builder.Append(@"     True AS _from0
        FROM IPointEntities.CategoriaClienteRetailSet AS T
");
            builder.Append(@"    ) AS T1");
            // The key is Categoria_Cliente_Retail in IPointModelStoreContainer, while the query
            // reads CategoriaClienteRetailSet. The key names the store table the view produces,
            // not the set it reads.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Categoria_Cliente_Retail", builder.ToString());
        }

        /// <summary>
        /// Gets the view for IPointModelStoreContainer.Categoria_Producto
        /// </summary>
        /// <returns>A key/value pair containing the extent name and the corresponding commands tree</returns>
        private KeyValuePair<string, string> GetView14()
        {
            // Builds the Categoria_Producto view the same way, with 2147 only as an initial
            // capacity. The query copies IDCatProdpadre into the ID_Cat_Prod_padre column, so the
            // parent category reference passes through unchanged.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2147);
            builder.Append(@"
    SELECT VALUE -- Constructing Categoria_Producto
        [IPointModel.Stor");
            builder.Append(@"e.Categoria_Producto](T1.[Categoria_Producto.ID_Categoria_Producto], T1.[Categor");
            builder.Append(@"ia_Producto.Codigo], T1.[Categoria_Producto.Nombre], T1.[Categoria_Producto.ID_C");
            builder.Append(@"at_Prod_padre], T1.[Categoria_Producto.Cantidad_Digitos], T1.[Categoria_Producto");
            builder.Append(@".Usr_Creacion], T1.[Categoria_Producto.Fecha_Creacion], T1.[Categoria_Producto.E");
            builder.Append(@"s_Numerico], T1.[Categoria_Producto.Usr_Modificacion], T1.[Categoria_Producto.Fe");
            builder.Append(@"cha_Modificacion], T1.[Categoria_Producto.Row_Version], T1.[Categoria_Producto.D");
            builder.Append(@"ato1], T1.[Categoria_Producto.Dato2], T1.[Categoria_Producto.Dato3], T1.[Categor");
            builder.Append(@"ia_Producto.Dato4], T1.[Categoria_Producto.Dato5], T1.[Categoria_Producto.Dato6]");
            builder.Append(@", T1.[Categoria_Producto.Borrado], T1.[Categoria_Producto.Permite_Repetir_Codigo");
            // The closing parenthesis in this piece ends the positional argument list, after
            // Permite_Repetir_Codigos. A property added to the store type must be added here in
            // its declared position and also defined as an alias in the select below.
            builder.Append(@"s])
    FROM (
        SELECT 
            T.IDCategoriaProducto AS [Categori");
            builder.Append(@"a_Producto.ID_Categoria_Producto], 
            T.Codigo AS [Categoria_Producto");
            builder.Append(@".Codigo], 
            T.Nombre AS [Categoria_Producto.Nombre], 
            T");
            builder.Append(@".IDCatProdpadre AS [Categoria_Producto.ID_Cat_Prod_padre], 
            T.Canti");
            builder.Append(@"dadDigitos AS [Categoria_Producto.Cantidad_Digitos], 
            T.UsrCreacion");
            builder.Append(@" AS [Categoria_Producto.Usr_Creacion], 
            T.FechaCreacion AS [Categor");
            builder.Append(@"ia_Producto.Fecha_Creacion], 
            T.EsNumerico AS [Categoria_Producto.E");
            builder.Append(@"s_Numerico], 
            T.UsrModificacion AS [Categoria_Producto.Usr_Modifica");
            builder.Append(@"cion], 
            T.FechaModificacion AS [Categoria_Producto.Fecha_Modificaci");
            builder.Append(@"on], 
            T.RowVersion AS [Categoria_Producto.Row_Version], 
         ");
            builder.Append(@"   T.Dato1 AS [Categoria_Producto.Dato1], 
            T.Dato2 AS [Categoria_Pr");
            builder.Append(@"oducto.Dato2], 
            T.Dato3 AS [Categoria_Producto.Dato3], 
          ");
            builder.Append(@"  T.Dato4 AS [Categoria_Producto.Dato4], 
            T.Dato5 AS [Categoria_Pro");
            builder.Append(@"ducto.Dato5], 
            T.Dato6 AS [Categoria_Producto.Dato6], 
           ");
            builder.Append(@" T.Borrado AS [Categoria_Producto.Borrado], 
            T.PermiteRepetirCodigo");
            builder.Append(@"s AS [Categoria_Producto.Permite_Repetir_Codigos], 
            True AS _from0
");
            // The leading spaces in this piece are part of the query layout only, and Entity SQL
            // ignores them. The words FROM, the set name and the closing ") AS T1" must stay
            // intact.
            builder.Append(@"        FROM IPointEntities.CategoriaProductoSet AS T
    ) AS T1");
            // Returns the extent name with the joined text. ToString runs once, after the last
            // Append.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Categoria_Producto", builder.ToString());
        }

        /// <summary>
        /// Gets the view for IPointModelStoreContainer.Cliente
        /// </summary>
        /// <returns>A key/value pair containing the extent name and the corresponding commands tree</returns>
        private KeyValuePair<string, string> GetView15()
        {
            // Cliente has no WHERE clause, so every entity in ClienteSet gives one Cliente row,
            // whatever its subtype. That includes ClienteMayorista, ClienteRetail, Empleado and
            // ClienteFinalRetail instances, which the later views also pick out by type.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2521);
            builder.Append(@"
    SELECT VALUE -- Constructing Cliente
        [IPointModel.Store.Cliente](");
            // Aliases without a dot, such as Cliente_Nombre and Cliente_Email, are read without
            // brackets. Dotted ones such as [Cliente.ID_Cliente] need brackets. Both kinds must
            // match the alias spelling in the inner select exactly.
            builder.Append(@"T1.[Cliente.ID_Cliente], T1.Cliente_Nombre, T1.Cliente_Email, T1.Cliente_Notas, ");
            builder.Append(@"T1.[Cliente.Numero_Registro_Impositivo], T1.[Cliente.Cliente_Empresa], T1.Client");
            builder.Append(@"e_Suspendido, T1.Cliente_Telefono1, T1.Cliente_Telefono2, T1.Cliente_Fax, T1.[Cl");
            builder.Append(@"iente.ID_Empresa], T1.[Cliente.ID_Sucursal_Creacion], T1.[Cliente.Condicion_IVA]");
            builder.Append(@", T1.[Cliente.ID_Categoria_Cliente], T1.Cliente_Borrado, T1.[Cliente.Usr_Creacio");
            builder.Append(@"n], T1.[Cliente.Fecha_Creacion], T1.[Cliente.Usr_Modificacion], T1.[Cliente.Fech");
            builder.Append(@"a_Modificacion], T1.[Cliente.Row_Version], T1.Cliente_Dato1, T1.Cliente_Dato2, T");
            builder.Append(@"1.Cliente_Dato3, T1.Cliente_Dato4, T1.Cliente_Dato5, T1.Cliente_Dato6, T1.[Clien");
            builder.Append(@"te.Datos_Envio], T1.[Cliente.Condiciones_Facturacion], T1.[Cliente.Estado_Avisos");
            builder.Append(@"], T1.Cliente_LLamarCadaXDias)
    FROM (
        SELECT 
            T.IDCli");
            builder.Append(@"ente AS [Cliente.ID_Cliente], 
            T.Nombre AS Cliente_Nombre, 
      ");
            builder.Append(@"      T.Email AS Cliente_Email, 
            T.Notas AS Cliente_Notas, 
      ");
            builder.Append(@"      T.NumeroRegistroImpositivo AS [Cliente.Numero_Registro_Impositivo], 
    ");
            // Column names do not always follow property names: EmpresaCliente fills
            // Cliente.Cliente_Empresa and tCondicionIVA fills Cliente.Condicion_IVA. Edits must go
            // by the alias, not by the likeness of the names.
            builder.Append(@"        T.EmpresaCliente AS [Cliente.Cliente_Empresa], 
            T.Suspendid");
            builder.Append(@"o AS Cliente_Suspendido, 
            T.Telefono1 AS Cliente_Telefono1, 
     ");
            builder.Append(@"       T.Telefono2 AS Cliente_Telefono2, 
            T.Fax AS Cliente_Fax, 
 ");
            builder.Append(@"           T.IDEmpresa AS [Cliente.ID_Empresa], 
            T.IDSucursalCreaci");
            builder.Append(@"on AS [Cliente.ID_Sucursal_Creacion], 
            T.tCondicionIVA AS [Cliente.");
            builder.Append(@"Condicion_IVA], 
            T.IDCategoriaCliente AS [Cliente.ID_Categoria_Clie");
            builder.Append(@"nte], 
            T.Borrado AS Cliente_Borrado, 
            T.UsrCreacion AS");
            builder.Append(@" [Cliente.Usr_Creacion], 
            T.FechaCreacion AS [Cliente.Fecha_Creacio");
            builder.Append(@"n], 
            T.UsrModificacion AS [Cliente.Usr_Modificacion], 
           ");
            builder.Append(@" T.FechaModificacion AS [Cliente.Fecha_Modificacion], 
            T.RowVersion");
            builder.Append(@" AS [Cliente.Row_Version], 
            T.Dato1 AS Cliente_Dato1, 
           ");
            builder.Append(@" T.Dato2 AS Cliente_Dato2, 
            T.Dato3 AS Cliente_Dato3, 
           ");
            builder.Append(@" T.Dato4 AS Cliente_Dato4, 
            T.Dato5 AS Cliente_Dato5, 
           ");
            builder.Append(@" T.Dato6 AS Cliente_Dato6, 
            T.DatosEnvio AS [Cliente.Datos_Envio], 
");
            builder.Append(@"            T.CondicionesFacturacion AS [Cliente.Condiciones_Facturacion], 
 ");
            // tEstadoAvisos goes to Cliente.Estado_Avisos, and LLamarCadaXDias goes to the
            // unbracketed alias Cliente_LLamarCadaXDias. The constructor above reads that alias as
            // its last argument.
            builder.Append(@"           T.tEstadoAvisos AS [Cliente.Estado_Avisos], 
            T.LLamarCad");
            builder.Append(@"aXDias AS Cliente_LLamarCadaXDias, 
            True AS _from0
        FROM IP");
            builder.Append(@"ointEntities.ClienteSet AS T
    ) AS T1");
            // Every ClienteSet entity appears in this Cliente table. Subtype tables such as
            // Cliente_Mayorista or Empleado add rows that share the same IDCliente.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Cliente", builder.ToString());
        }

        /// <summary>
        /// Gets the view for IPointModelStoreContainer.Cliente_Mayorista
        /// </summary>
        /// <returns>A key/value pair containing the extent name and the corresponding commands tree</returns>
        private KeyValuePair<string, string> GetView16()
        {
            // Only entities that are exactly ClienteMayorista reach this table. ONLY in the IS OF
            // filter excludes subtypes of ClienteMayorista, so such an instance would get a
            // Cliente row but no Cliente_Mayorista row.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2736);
            builder.Append(@"
    SELECT VALUE -- Constructing Cliente_Mayorista
        [IPointModel.Store");
            builder.Append(@".Cliente_Mayorista](T1.[Cliente_Mayorista.ID_Cliente], T1.[Cliente_Mayorista.Nro");
            builder.Append(@"_Cliente_Contabilidad], T1.[Cliente_Mayorista.Codigo], T1.[Cliente_Mayorista.Can");
            builder.Append(@"t_Max_Mostrar_Stock], T1.[Cliente_Mayorista.Nombre_Usuario], T1.[Cliente_Mayoris");
            builder.Append(@"ta.Password], T1.[Cliente_Mayorista.ID_Datos_Empresa], T1.[Cliente_Mayorista.Pri");
            builder.Append(@"oridad_Entrega], T1.[Cliente_Mayorista.ID_Vendedor], T1.[Cliente_Mayorista.ID_Te");
            builder.Append(@"rmino_Pago_Default], T1.[Cliente_Mayorista.Credito_Moneda], T1.[Cliente_Mayorist");
            builder.Append(@"a.Credito_Valor], T1.[Cliente_Mayorista.ID_Tipo_Doc_Default], T1.[Cliente_Mayori");
            builder.Append(@"sta.ID_Moneda_Facturacion_Default], T1.[Cliente_Mayorista.ID_LISTA_PRECIO], T1.[");
            builder.Append(@"Cliente_Mayorista.ID_TipoDoc_Remito_Default])
    FROM (
        SELECT 
    ");
            // IDCliente is read straight from T, but each subtype property is read through TREAT(T
            // AS [IPointModel.ClienteMayorista]). T is typed as the set's element type, and TREAT
            // gives access to members declared on the subtype. CreditoIDMoneda fills
            // Credito_Moneda, and IDTipoDoc_RemitoDefault fills ID_TipoDoc_Remito_Default.
            builder.Append(@"        T.IDCliente AS [Cliente_Mayorista.ID_Cliente], 
            TREAT(T AS ");
            builder.Append(@"[IPointModel.ClienteMayorista]).NroClienteContabilidad AS [Cliente_Mayorista.Nro");
            builder.Append(@"_Cliente_Contabilidad], 
            TREAT(T AS [IPointModel.ClienteMayorista])");
            builder.Append(@".Codigo AS [Cliente_Mayorista.Codigo], 
            TREAT(T AS [IPointModel.Cli");
            builder.Append(@"enteMayorista]).CantMaxMostrarStock AS [Cliente_Mayorista.Cant_Max_Mostrar_Stock");
            builder.Append(@"], 
            TREAT(T AS [IPointModel.ClienteMayorista]).NombreUsuario AS [Cl");
            builder.Append(@"iente_Mayorista.Nombre_Usuario], 
            TREAT(T AS [IPointModel.ClienteMa");
            builder.Append(@"yorista]).Password AS [Cliente_Mayorista.Password], 
            TREAT(T AS [IP");
            builder.Append(@"ointModel.ClienteMayorista]).IDDatosEmpresa AS [Cliente_Mayorista.ID_Datos_Empre");
            builder.Append(@"sa], 
            TREAT(T AS [IPointModel.ClienteMayorista]).PrioridadEntrega A");
            builder.Append(@"S [Cliente_Mayorista.Prioridad_Entrega], 
            TREAT(T AS [IPointModel.C");
            builder.Append(@"lienteMayorista]).IDVendedor AS [Cliente_Mayorista.ID_Vendedor], 
            T");
            builder.Append(@"REAT(T AS [IPointModel.ClienteMayorista]).IDTerminoPagoDefault AS [Cliente_Mayor");
            builder.Append(@"ista.ID_Termino_Pago_Default], 
            TREAT(T AS [IPointModel.ClienteMayo");
            builder.Append(@"rista]).CreditoIDMoneda AS [Cliente_Mayorista.Credito_Moneda], 
            TRE");
            builder.Append(@"AT(T AS [IPointModel.ClienteMayorista]).CreditoValor AS [Cliente_Mayorista.Credi");
            builder.Append(@"to_Valor], 
            TREAT(T AS [IPointModel.ClienteMayorista]).IDTipoDocDef");
            builder.Append(@"ault AS [Cliente_Mayorista.ID_Tipo_Doc_Default], 
            TREAT(T AS [IPoin");
            builder.Append(@"tModel.ClienteMayorista]).IDMonedaFacturacionDefault AS [Cliente_Mayorista.ID_Mo");
            builder.Append(@"neda_Facturacion_Default], 
            TREAT(T AS [IPointModel.ClienteMayorist");
            builder.Append(@"a]).IDListaPrecio AS [Cliente_Mayorista.ID_LISTA_PRECIO], 
            TREAT(T ");
            builder.Append(@"AS [IPointModel.ClienteMayorista]).IDTipoDoc_RemitoDefault AS [Cliente_Mayorista");
            builder.Append(@".ID_TipoDoc_Remito_Default], 
            True AS _from0
        FROM IPointEn");
            // The WHERE filter is split across two pieces ("ClienteMayorist" and "a])"). Together
            // they form WHERE T IS OF (ONLY [IPointModel.ClienteMayorista]).
            builder.Append(@"tities.ClienteSet AS T
        WHERE T IS OF (ONLY [IPointModel.ClienteMayorist");
            builder.Append(@"a])
    ) AS T1");
            // For a ClienteMayorista with IDCliente 7, this view and the Cliente view each produce
            // a row keyed 7. No other subtype view matches it.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Cliente_Mayorista", builder.ToString());
        }

        /// <summary>
        /// Gets the view for IPointModelStoreContainer.Cliente_Retail
        /// </summary>
        /// <returns>A key/value pair containing the extent name and the corresponding commands tree</returns>
        private KeyValuePair<string, string> GetView17()
        {
            // Rows come from instances that are exactly ClienteRetail, Empleado or
            // ClienteFinalRetail, each listed with ONLY. In Entity SQL, TREAT gives null for an
            // instance that is not of the named type. An Empleado with IDCliente 9 gets rows keyed
            // 9 in Cliente, Cliente_Retail and Empleado. A ClienteFinalRetail gets rows in
            // Cliente, Cliente_Retail and Cliente_Final_Retail. tEstadoCivil and tSexo are stored
            // under Estado_Civil and Sexo.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Cliente_Retail", @"
    SELECT VALUE -- Constructing Cliente_Retail
        [IPointModel.Store.Cliente_Retail](T1.[Cliente_Retail.ID_Cliente], T1.[Cliente_Retail.Apellido], T1.[Cliente_Retail.Celular], T1.[Cliente_Retail.Credito], T1.[Cliente_Retail.ID_Tipo_Doc_Identidad], T1.[Cliente_Retail.Documento_Identidad], T1.[Cliente_Retail.Estado_Civil], T1.[Cliente_Retail.Fecha_Nacimiento], T1.[Cliente_Retail.Sexo])
    FROM (
        SELECT 
            T.IDCliente AS [Cliente_Retail.ID_Cliente], 
            TREAT(T AS [IPointModel.ClienteRetail]).Apellido AS [Cliente_Retail.Apellido], 
            TREAT(T AS [IPointModel.ClienteRetail]).Celular AS [Cliente_Retail.Celular], 
            TREAT(T AS [IPointModel.ClienteRetail]).Credito AS [Cliente_Retail.Credito], 
            TREAT(T AS [IPointModel.ClienteRetail]).IDTipoDocIdentidad AS [Cliente_Retail.ID_Tipo_Doc_Identidad], 
            TREAT(T AS [IPointModel.ClienteRetail]).DocumentoIdentidad AS [Cliente_Retail.Documento_Identidad], 
            TREAT(T AS [IPointModel.ClienteRetail]).tEstadoCivil AS [Cliente_Retail.Estado_Civil], 
            TREAT(T AS [IPointModel.ClienteRetail]).FechaNacimiento AS [Cliente_Retail.Fecha_Nacimiento], 
            TREAT(T AS [IPointModel.ClienteRetail]).tSexo AS [Cliente_Retail.Sexo], 
            True AS _from0
        FROM IPointEntities.ClienteSet AS T
        WHERE (T IS OF (ONLY [IPointModel.ClienteRetail]) OR T IS OF (ONLY [IPointModel.Empleado]) OR T IS OF (ONLY [IPointModel.ClienteFinalRetail]))
    ) AS T1");
        }

        /// <summary>
        /// Gets the view for IPointModelStoreContainer.Cliente_Final_Retail
        /// </summary>
        /// <returns>A key/value pair containing the extent name and the corresponding commands tree</returns>
        private KeyValuePair<string, string> GetView18()
        {
            // The Cliente_Final_Retail table gets only the key, IDCliente, for each entity that is
            // exactly ClienteFinalRetail. Its other data reaches the store through the Cliente and
            // Cliente_Retail views, whose filters also include this type.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Cliente_Final_Retail", @"
    SELECT VALUE -- Constructing Cliente_Final_Retail
        [IPointModel.Store.Cliente_Final_Retail](T1.[Cliente_Final_Retail.ID_Cliente])
    FROM (
        SELECT 
            T.IDCliente AS [Cliente_Final_Retail.ID_Cliente], 
            True AS _from0
        FROM IPointEntities.ClienteSet AS T
        WHERE T IS OF (ONLY [IPointModel.ClienteFinalRetail])
    ) AS T1");
        }

        /// <summary>
        /// Gets the view for IPointModelStoreContainer.Empleado
        /// </summary>
        /// <returns>A key/value pair containing the extent name and the corresponding commands tree</returns>
        private KeyValuePair<string, string> GetView19()
        {
            // Matches entities that are exactly Empleado and reads the employee properties through
            // TREAT as Empleado. These include monthly limits and the monthly amounts and units
            // remaining. Because the Cliente_Retail filter also lists Empleado, an employee's
            // retail fields live in Cliente_Retail, not in this table.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Empleado", @"
    SELECT VALUE -- Constructing Empleado
        [IPointModel.Store.Empleado](T1.[Empleado.ID_Cliente], T1.[Empleado.Numero_Empleado], T1.[Empleado.Empleado_Habilitado], T1.[Empleado.Limite_Mes_Monto], T1.[Empleado.Limite_Mes_Unidades], T1.[Empleado.Monto_Restante_Mes], T1.[Empleado.Unidades_Restantes_Mes], T1.[Empleado.ID_Tipo_Empleado], T1.[Empleado.Fecha_Inicio_Trabajo], T1.[Empleado.Fecha_Ultimo_Cambio_Puesto])
    FROM (
        SELECT 
            T.IDCliente AS [Empleado.ID_Cliente], 
            TREAT(T AS [IPointModel.Empleado]).NumeroEmpleado AS [Empleado.Numero_Empleado], 
            TREAT(T AS [IPointModel.Empleado]).EmpleadoHabilitado AS [Empleado.Empleado_Habilitado], 
            TREAT(T AS [IPointModel.Empleado]).LimiteMesMonto AS [Empleado.Limite_Mes_Monto], 
            TREAT(T AS [IPointModel.Empleado]).LimiteMesUnidades AS [Empleado.Limite_Mes_Unidades], 
            TREAT(T AS [IPointModel.Empleado]).MontoRestanteMes AS [Empleado.Monto_Restante_Mes], 
            TREAT(T AS [IPointModel.Empleado]).UnidadesRestantesMes AS [Empleado.Unidades_Restantes_Mes], 
            TREAT(T AS [IPointModel.Empleado]).IDTipoEmpleado AS [Empleado.ID_Tipo_Empleado], 
            TREAT(T AS [IPointModel.Empleado]).FechaInicioTrabajo AS [Empleado.Fecha_Inicio_Trabajo], 
            TREAT(T AS [IPointModel.Empleado]).FechaUltimoCambioPuesto AS [Empleado.Fecha_Ultimo_Cambio_Puesto], 
            True AS _from0
        FROM IPointEntities.ClienteSet AS T
        WHERE T IS OF (ONLY [IPointModel.Empleado])
    ) AS T1");
        }

        /// <summary>
        /// Gets the view for IPointModelStoreContainer.Cliente_Suspenciones
        /// </summary>
        /// <returns>A key/value pair containing the extent name and the corresponding commands tree</returns>
        private KeyValuePair<string, string> GetView20()
        {
            // The Cliente_Suspenciones view reads its own set, ClienteSuspencionesSet, with no
            // type filter, so each entity there gives one row. IDCliente is copied into
            // Cliente_Suspenciones.ID_Cliente, next to its own key ID_Cliente_Suspenciones.
            System.Text.StringBuilder builder = new System.Text.StringBuilder(2083);
            builder.Append(@"
    SELECT VALUE -- Constructing Cliente_Suspenciones
        [IPointModel.St");
            builder.Append(@"ore.Cliente_Suspenciones](T1.[Cliente_Suspenciones.ID_Cliente_Suspenciones], T1.");
            builder.Append(@"[Cliente_Suspenciones.Suspendido], T1.[Cliente_Suspenciones.Motivo], T1.[Cliente");
            builder.Append(@"_Suspenciones.Responsable], T1.[Cliente_Suspenciones.ID_Cliente], T1.[Cliente_Su");
            builder.Append(@"spenciones.Vigencia_Hasta], T1.[Cliente_Suspenciones.Usr_Creacion], T1.[Cliente_");
            builder.Append(@"Suspenciones.Fecha_Creacion], T1.[Cliente_Suspenciones.Usr_Modificacion], T1.[Cl");
            builder.Append(@"iente_Suspenciones.Fecha_Modificacion], T1.[Cliente_Suspenciones.Row_Version], T");
            builder.Append(@"1.[Cliente_Suspenciones.Dato1], T1.[Cliente_Suspenciones.Dato2], T1.[Cliente_Sus");
            builder.Append(@"penciones.Dato3], T1.[Cliente_Suspenciones.Dato4], T1.[Cliente_Suspenciones.Dato");
            // Here one piece closes the constructor after Borrado and starts the keyword FROM,
            // which the next piece finishes ("FRO" + "M ("). The two must stay adjacent.
            builder.Append(@"5], T1.[Cliente_Suspenciones.Dato6], T1.[Cliente_Suspenciones.Borrado])
    FRO");
            builder.Append(@"M (
        SELECT 
            T.IDClienteSuspenciones AS [Cliente_Suspencion");
            builder.Append(@"es.ID_Cliente_Suspenciones], 
            T.Suspendido AS [Cliente_Suspenciones");
            builder.Append(@".Suspendido], 
            T.Motivo AS [Cliente_Suspenciones.Motivo], 
       ");
            builder.Append(@"     T.Responsable AS [Cliente_Suspenciones.Responsable], 
            T.IDClie");
            builder.Append(@"nte AS [Cliente_Suspenciones.ID_Cliente], 
            T.VigenciaHasta AS [Clie");
            builder.Append(@"nte_Suspenciones.Vigencia_Hasta], 
            T.UsrCreacion AS [Cliente_Suspen");
            builder.Append(@"ciones.Usr_Creacion], 
            T.FechaCreacion AS [Cliente_Suspenciones.Fec");
            builder.Append(@"ha_Creacion], 
            T.UsrModificacion AS [Cliente_Suspenciones.Usr_Modif");
            builder.Append(@"icacion], 
            T.FechaModificacion AS [Cliente_Suspenciones.Fecha_Modif");
            builder.Append(@"icacion], 
            T.RowVersion AS [Cliente_Suspenciones.Row_Version], 
   ");
            builder.Append(@"         T.Dato1 AS [Cliente_Suspenciones.Dato1], 
            T.Dato2 AS [Cli");
            builder.Append(@"ente_Suspenciones.Dato2], 
            T.Dato3 AS [Cliente_Suspenciones.Dato3],");
            builder.Append(@" 
            T.Dato4 AS [Cliente_Suspenciones.Dato4], 
            T.Dato5 AS");
            builder.Append(@" [Cliente_Suspenciones.Dato5], 
            T.Dato6 AS [Cliente_Suspenciones.Da");
            builder.Append(@"to6], 
            T.Borrado AS [Cliente_Suspenciones.Borrado], 
            T");
            // The word True is split as well ("T" at the end of the previous piece, "rue" here).
            // This piece also ends the query with the set name and ") AS T1".
            builder.Append(@"rue AS _from0
        FROM IPointEntities.ClienteSuspencionesSet AS T
    ) AS T1");
            // Returns the Cliente_Suspenciones extent name with the assembled query. Because each
            // call starts a new StringBuilder, repeated calls give equal strings.
            return new KeyValuePair<string, string>("IPointModelStoreContainer.Cliente_Suspenciones", builder.ToString());
        }
    }
}
