namespace Edm_EntityMappingGeneratedViews {

    using System.Collections.Generic;
    using System.Data.Mapping;
    
    public sealed partial class ViewsForBaseEntitySets4A3222ECBF370D4549A5FADA32A6BC1F56EC345CBE41496306466F668E2AC1C0 : EntityViewContainer
    {
        #region View construction methods

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView475()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.Factura_Linea_UF", @"
    SELECT VALUE -- Constructing Factura_Linea_UF
        [IPointModel.Factura_Linea_UF](T3.[Factura_Linea_UF.Factura_Linea], T3.[Factura_Linea_UF.Unidad_Fisica])
    FROM (
        SELECT -- Constructing Factura_Linea
            CreateRef(IPointEntities.FacturaLineaSet, row(T2.[Factura_Linea_UF.Factura_Linea.IDFacturaLinea]), [IPointModel.FacturaLinea]) AS [Factura_Linea_UF.Factura_Linea], 
            T2.[Factura_Linea_UF.Unidad_Fisica]
        FROM (
            SELECT -- Constructing Unidad_Fisica
                T1.[Factura_Linea_UF.Factura_Linea.IDFacturaLinea], 
                CreateRef(IPointEntities.UnidadFisicaSet, row(T1.[Factura_Linea_UF.Unidad_Fisica.IDUnidadFisica]), [IPointModel.UnidadFisica]) AS [Factura_Linea_UF.Unidad_Fisica]
            FROM (
                SELECT 
                    T.ID_Factura_Linea AS [Factura_Linea_UF.Factura_Linea.IDFacturaLinea], 
                    T.ID_Unidad_Fisica AS [Factura_Linea_UF.Unidad_Fisica.IDUnidadFisica], 
                    True AS _from0
                FROM IPointModelStoreContainer.Factura_Linea_UF AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView476()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.Grupo_Sucursales_Sucursal", @"
    SELECT VALUE -- Constructing Grupo_Sucursales_Sucursal
        [IPointModel.Grupo_Sucursales_Sucursal](T3.[Grupo_Sucursales_Sucursal.Grupo_Sucursales], T3.[Grupo_Sucursales_Sucursal.Sucursal])
    FROM (
        SELECT -- Constructing Grupo_Sucursales
            CreateRef(IPointEntities.GrupoSucursalesSet, row(T2.[Grupo_Sucursales_Sucursal.Grupo_Sucursales.IDGrupoSucursales]), [IPointModel.GrupoSucursales]) AS [Grupo_Sucursales_Sucursal.Grupo_Sucursales], 
            T2.[Grupo_Sucursales_Sucursal.Sucursal]
        FROM (
            SELECT -- Constructing Sucursal
                T1.[Grupo_Sucursales_Sucursal.Grupo_Sucursales.IDGrupoSucursales], 
                CreateRef(IPointEntities.SucursalSet, row(T1.[Grupo_Sucursales_Sucursal.Sucursal.IDSucursal]), [IPointModel.Sucursal]) AS [Grupo_Sucursales_Sucursal.Sucursal]
            FROM (
                SELECT 
                    T.ID_Grupo_Sucursales AS [Grupo_Sucursales_Sucursal.Grupo_Sucursales.IDGrupoSucursales], 
                    T.ID_Sucursal AS [Grupo_Sucursales_Sucursal.Sucursal.IDSucursal], 
                    True AS _from0
                FROM IPointModelStoreContainer.Grupo_Sucursales_Sucursal AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView477()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.Lista_Precio_Empresa", @"
    SELECT VALUE -- Constructing Lista_Precio_Empresa
        [IPointModel.Lista_Precio_Empresa](T3.[Lista_Precio_Empresa.Empresa], T3.[Lista_Precio_Empresa.Lista_Precio])
    FROM (
        SELECT -- Constructing Empresa
            CreateRef(IPointEntities.EmpresaSet, row(T2.[Lista_Precio_Empresa.Empresa.IDEmpresa]), [IPointModel.Empresa]) AS [Lista_Precio_Empresa.Empresa], 
            T2.[Lista_Precio_Empresa.Lista_Precio]
        FROM (
            SELECT -- Constructing Lista_Precio
                T1.[Lista_Precio_Empresa.Empresa.IDEmpresa], 
                CreateRef(IPointEntities.ListaPrecioSet, row(T1.[Lista_Precio_Empresa.Lista_Precio.IDListaPrecio]), [IPointModel.ListaPrecio]) AS [Lista_Precio_Empresa.Lista_Precio]
            FROM (
                SELECT 
                    T.ID_Empresa AS [Lista_Precio_Empresa.Empresa.IDEmpresa], 
                    T.ID_Lista_Precio AS [Lista_Precio_Empresa.Lista_Precio.IDListaPrecio], 
                    True AS _from0
                FROM IPointModelStoreContainer.Lista_Precio_Empresa AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView478()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.Mailing_Destinatarios", @"
    SELECT VALUE -- Constructing Mailing_Destinatarios
        [IPointModel.Mailing_Destinatarios](T3.[Mailing_Destinatarios.Cliente], T3.[Mailing_Destinatarios.Mailing])
    FROM (
        SELECT -- Constructing Cliente
            CreateRef(IPointEntities.ClienteSet, row(T2.[Mailing_Destinatarios.Cliente.IDCliente]), [IPointModel.Cliente]) AS [Mailing_Destinatarios.Cliente], 
            T2.[Mailing_Destinatarios.Mailing]
        FROM (
            SELECT -- Constructing Mailing
                T1.[Mailing_Destinatarios.Cliente.IDCliente], 
                CreateRef(IPointEntities.MailingSet, row(T1.[Mailing_Destinatarios.Mailing.IDMailing]), [IPointModel.Mailing]) AS [Mailing_Destinatarios.Mailing]
            FROM (
                SELECT 
                    T.ID_Cliente AS [Mailing_Destinatarios.Cliente.IDCliente], 
                    T.ID_Mailing AS [Mailing_Destinatarios.Mailing.IDMailing], 
                    True AS _from0
                FROM IPointModelStoreContainer.Mailing_Destinatarios AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView479()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.Mailing_Productos", @"
    SELECT VALUE -- Constructing Mailing_Productos
        [IPointModel.Mailing_Productos](T3.[Mailing_Productos.Mailing], T3.[Mailing_Productos.Producto])
    FROM (
        SELECT -- Constructing Mailing
            CreateRef(IPointEntities.MailingSet, row(T2.[Mailing_Productos.Mailing.IDMailing]), [IPointModel.Mailing]) AS [Mailing_Productos.Mailing], 
            T2.[Mailing_Productos.Producto]
        FROM (
            SELECT -- Constructing Producto
                T1.[Mailing_Productos.Mailing.IDMailing], 
                CreateRef(IPointEntities.ProductoSet, row(T1.[Mailing_Productos.Producto.IDProducto]), [IPointModel.Producto]) AS [Mailing_Productos.Producto]
            FROM (
                SELECT 
                    T.ID_Mailing AS [Mailing_Productos.Mailing.IDMailing], 
                    T.ID_Producto AS [Mailing_Productos.Producto.IDProducto], 
                    True AS _from0
                FROM IPointModelStoreContainer.Mailing_Productos AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView480()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.Orden_Entrega_Parcial_UF", @"
    SELECT VALUE -- Constructing Orden_Entrega_Parcial_UF
        [IPointModel.Orden_Entrega_Parcial_UF](T3.[Orden_Entrega_Parcial_UF.Orden_Entrega_Parcial_SKU], T3.[Orden_Entrega_Parcial_UF.Unidad_Fisica])
    FROM (
        SELECT -- Constructing Orden_Entrega_Parcial_SKU
            CreateRef(IPointEntities.OrdenEntregaParcialSKUSet, row(T2.[Orden_Entrega_Parcial_UF.Orden_Entrega_Parcial_SKU.IDOrdenEntregaParcialSKU]), [IPointModel.OrdenEntregaParcialSKU]) AS [Orden_Entrega_Parcial_UF.Orden_Entrega_Parcial_SKU], 
            T2.[Orden_Entrega_Parcial_UF.Unidad_Fisica]
        FROM (
            SELECT -- Constructing Unidad_Fisica
                T1.[Orden_Entrega_Parcial_UF.Orden_Entrega_Parcial_SKU.IDOrdenEntregaParcialSKU], 
                CreateRef(IPointEntities.UnidadFisicaSet, row(T1.[Orden_Entrega_Parcial_UF.Unidad_Fisica.IDUnidadFisica]), [IPointModel.UnidadFisica]) AS [Orden_Entrega_Parcial_UF.Unidad_Fisica]
            FROM (
                SELECT 
                    T.ID_Orden_Entrega_Parcial_SKU AS [Orden_Entrega_Parcial_UF.Orden_Entrega_Parcial_SKU.IDOrdenEntregaParcialSKU], 
                    T.ID_Unidad_Fisica AS [Orden_Entrega_Parcial_UF.Unidad_Fisica.IDUnidadFisica], 
                    True AS _from0
                FROM IPointModelStoreContainer.Orden_Entrega_Parcial_UF AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView481()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.Plan_Pagos_Sucursal", @"
    SELECT VALUE -- Constructing Plan_Pagos_Sucursal
        [IPointModel.Plan_Pagos_Sucursal](T3.[Plan_Pagos_Sucursal.Plan_Pagos], T3.[Plan_Pagos_Sucursal.Sucursal])
    FROM (
        SELECT -- Constructing Plan_Pagos
            CreateRef(IPointEntities.PlanPagosSet, row(T2.[Plan_Pagos_Sucursal.Plan_Pagos.IDPlanPagos]), [IPointModel.PlanPagos]) AS [Plan_Pagos_Sucursal.Plan_Pagos], 
            T2.[Plan_Pagos_Sucursal.Sucursal]
        FROM (
            SELECT -- Constructing Sucursal
                T1.[Plan_Pagos_Sucursal.Plan_Pagos.IDPlanPagos], 
                CreateRef(IPointEntities.SucursalSet, row(T1.[Plan_Pagos_Sucursal.Sucursal.IDSucursal]), [IPointModel.Sucursal]) AS [Plan_Pagos_Sucursal.Sucursal]
            FROM (
                SELECT 
                    T.ID_Plan_Pagos AS [Plan_Pagos_Sucursal.Plan_Pagos.IDPlanPagos], 
                    T.ID_Sucursal AS [Plan_Pagos_Sucursal.Sucursal.IDSucursal], 
                    True AS _from0
                FROM IPointModelStoreContainer.Plan_Pagos_Sucursal AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView482()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.Producto_Empresa_Propiedades", @"
    SELECT VALUE -- Constructing Producto_Empresa_Propiedades
        [IPointModel.Producto_Empresa_Propiedades](T3.[Producto_Empresa_Propiedades.Producto_Empresa], T3.[Producto_Empresa_Propiedades.Propiedad_Producto])
    FROM (
        SELECT -- Constructing Producto_Empresa
            CreateRef(IPointEntities.ProductoEmpresaSet, row(T2.[Producto_Empresa_Propiedades.Producto_Empresa.IDProductoEmpresa]), [IPointModel.ProductoEmpresa]) AS [Producto_Empresa_Propiedades.Producto_Empresa], 
            T2.[Producto_Empresa_Propiedades.Propiedad_Producto]
        FROM (
            SELECT -- Constructing Propiedad_Producto
                T1.[Producto_Empresa_Propiedades.Producto_Empresa.IDProductoEmpresa], 
                CreateRef(IPointEntities.PropiedadProductoSet, row(T1.[Producto_Empresa_Propiedades.Propiedad_Producto.IDPropiedadProducto]), [IPointModel.PropiedadProducto]) AS [Producto_Empresa_Propiedades.Propiedad_Producto]
            FROM (
                SELECT 
                    T.ID_Producto_Empresa AS [Producto_Empresa_Propiedades.Producto_Empresa.IDProductoEmpresa], 
                    T.ID_Propiedad_Producto AS [Producto_Empresa_Propiedades.Propiedad_Producto.IDPropiedadProducto], 
                    True AS _from0
                FROM IPointModelStoreContainer.Producto_Empresa_Propiedades AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView483()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.Producto_Valores_Asignados", @"
    SELECT VALUE -- Constructing Producto_Valores_Asignados
        [IPointModel.Producto_Valores_Asignados](T3.[Producto_Valores_Asignados.Producto], T3.[Producto_Valores_Asignados.Valor_Categoria])
    FROM (
        SELECT -- Constructing Producto
            CreateRef(IPointEntities.ProductoSet, row(T2.[Producto_Valores_Asignados.Producto.IDProducto]), [IPointModel.Producto]) AS [Producto_Valores_Asignados.Producto], 
            T2.[Producto_Valores_Asignados.Valor_Categoria]
        FROM (
            SELECT -- Constructing Valor_Categoria
                T1.[Producto_Valores_Asignados.Producto.IDProducto], 
                CreateRef(IPointEntities.ValorCategoriaSet, row(T1.[Producto_Valores_Asignados.Valor_Categoria.IDValorCategoria]), [IPointModel.ValorCategoria]) AS [Producto_Valores_Asignados.Valor_Categoria]
            FROM (
                SELECT 
                    T.ID_Producto AS [Producto_Valores_Asignados.Producto.IDProducto], 
                    T.ID_Valor_Categoria AS [Producto_Valores_Asignados.Valor_Categoria.IDValorCategoria], 
                    True AS _from0
                FROM IPointModelStoreContainer.Producto_Valores_Asignados AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView484()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.Rol_Funcion", @"
    SELECT VALUE -- Constructing Rol_Funcion
        [IPointModel.Rol_Funcion](T3.[Rol_Funcion.Funcion], T3.[Rol_Funcion.Rol])
    FROM (
        SELECT -- Constructing Funcion
            CreateRef(IPointEntities.FuncionSet, row(T2.[Rol_Funcion.Funcion.IDFuncion]), [IPointModel.Funcion]) AS [Rol_Funcion.Funcion], 
            T2.[Rol_Funcion.Rol]
        FROM (
            SELECT -- Constructing Rol
                T1.[Rol_Funcion.Funcion.IDFuncion], 
                CreateRef(IPointEntities.RolSet, row(T1.[Rol_Funcion.Rol.IDRol]), [IPointModel.Rol]) AS [Rol_Funcion.Rol]
            FROM (
                SELECT 
                    T.ID_Funcion AS [Rol_Funcion.Funcion.IDFuncion], 
                    T.ID_Rol AS [Rol_Funcion.Rol.IDRol], 
                    True AS _from0
                FROM IPointModelStoreContainer.Rol_Funcion AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView485()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.SKU_Empresa_Propiedades", @"
    SELECT VALUE -- Constructing SKU_Empresa_Propiedades
        [IPointModel.SKU_Empresa_Propiedades](T3.[SKU_Empresa_Propiedades.Propiedad_Producto], T3.[SKU_Empresa_Propiedades.SKU_Empresa])
    FROM (
        SELECT -- Constructing Propiedad_Producto
            CreateRef(IPointEntities.PropiedadProductoSet, row(T2.[SKU_Empresa_Propiedades.Propiedad_Producto.IDPropiedadProducto]), [IPointModel.PropiedadProducto]) AS [SKU_Empresa_Propiedades.Propiedad_Producto], 
            T2.[SKU_Empresa_Propiedades.SKU_Empresa]
        FROM (
            SELECT -- Constructing SKU_Empresa
                T1.[SKU_Empresa_Propiedades.Propiedad_Producto.IDPropiedadProducto], 
                CreateRef(IPointEntities.SKUEmpresaSet, row(T1.[SKU_Empresa_Propiedades.SKU_Empresa.IDSKUEmpresa]), [IPointModel.SKUEmpresa]) AS [SKU_Empresa_Propiedades.SKU_Empresa]
            FROM (
                SELECT 
                    T.ID_Propiedad_Producto AS [SKU_Empresa_Propiedades.Propiedad_Producto.IDPropiedadProducto], 
                    T.ID_SKU_Empresa AS [SKU_Empresa_Propiedades.SKU_Empresa.IDSKUEmpresa], 
                    True AS _from0
                FROM IPointModelStoreContainer.SKU_Empresa_Propiedades AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView486()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.SKU_Imagen", @"
    SELECT VALUE -- Constructing SKU_Imagen
        [IPointModel.SKU_Imagen](T3.[SKU_Imagen.Imagen], T3.[SKU_Imagen.SKU])
    FROM (
        SELECT -- Constructing Imagen
            CreateRef(IPointEntities.ImagenSet, row(T2.[SKU_Imagen.Imagen.IDImagen]), [IPointModel.Imagen]) AS [SKU_Imagen.Imagen], 
            T2.[SKU_Imagen.SKU]
        FROM (
            SELECT -- Constructing SKU
                T1.[SKU_Imagen.Imagen.IDImagen], 
                CreateRef(IPointEntities.SKUSet, row(T1.[SKU_Imagen.SKU.IDSKU]), [IPointModel.SKU]) AS [SKU_Imagen.SKU]
            FROM (
                SELECT 
                    T.ID_Imagen AS [SKU_Imagen.Imagen.IDImagen], 
                    T.ID_SKU AS [SKU_Imagen.SKU.IDSKU], 
                    True AS _from0
                FROM IPointModelStoreContainer.SKU_Imagen AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView487()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.SKU_Valores_Asignados", @"
    SELECT VALUE -- Constructing SKU_Valores_Asignados
        [IPointModel.SKU_Valores_Asignados](T3.[SKU_Valores_Asignados.Valor_Categoria], T3.[SKU_Valores_Asignados.SKU])
    FROM (
        SELECT -- Constructing Valor_Categoria
            CreateRef(IPointEntities.ValorCategoriaSet, row(T2.[SKU_Valores_Asignados.Valor_Categoria.IDValorCategoria]), [IPointModel.ValorCategoria]) AS [SKU_Valores_Asignados.Valor_Categoria], 
            T2.[SKU_Valores_Asignados.SKU]
        FROM (
            SELECT -- Constructing SKU
                T1.[SKU_Valores_Asignados.Valor_Categoria.IDValorCategoria], 
                CreateRef(IPointEntities.SKUSet, row(T1.[SKU_Valores_Asignados.SKU.IDSKU]), [IPointModel.SKU]) AS [SKU_Valores_Asignados.SKU]
            FROM (
                SELECT 
                    T.ID_Valor_Categoria AS [SKU_Valores_Asignados.Valor_Categoria.IDValorCategoria], 
                    T.ID_SKU AS [SKU_Valores_Asignados.SKU.IDSKU], 
                    True AS _from0
                FROM IPointModelStoreContainer.SKU_Valores_Asignados AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView488()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.Talleria_Producto_Talle", @"
    SELECT VALUE -- Constructing Talleria_Producto_Talle
        [IPointModel.Talleria_Producto_Talle](T3.[Talleria_Producto_Talle.Talleria_Producto], T3.[Talleria_Producto_Talle.Talle])
    FROM (
        SELECT -- Constructing Talleria_Producto
            CreateRef(IPointEntities.TalleriaProductoSet, row(T2.[Talleria_Producto_Talle.Talleria_Producto.IDTalleria]), [IPointModel.TalleriaProducto]) AS [Talleria_Producto_Talle.Talleria_Producto], 
            T2.[Talleria_Producto_Talle.Talle]
        FROM (
            SELECT -- Constructing Talle
                T1.[Talleria_Producto_Talle.Talleria_Producto.IDTalleria], 
                CreateRef(IPointEntities.TalleSet, row(T1.[Talleria_Producto_Talle.Talle.IDTalle]), [IPointModel.Talle]) AS [Talleria_Producto_Talle.Talle]
            FROM (
                SELECT 
                    T.ID_Talleria AS [Talleria_Producto_Talle.Talleria_Producto.IDTalleria], 
                    T.ID_Talle AS [Talleria_Producto_Talle.Talle.IDTalle], 
                    True AS _from0
                FROM IPointModelStoreContainer.Talleria_Producto_Talle AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView489()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.Tipo_Medio_Pago_Sucursal", @"
    SELECT VALUE -- Constructing Tipo_Medio_Pago_Sucursal
        [IPointModel.Tipo_Medio_Pago_Sucursal](T3.[Tipo_Medio_Pago_Sucursal.Sucursal], T3.[Tipo_Medio_Pago_Sucursal.Tipo_Medio_Pago])
    FROM (
        SELECT -- Constructing Sucursal
            CreateRef(IPointEntities.SucursalSet, row(T2.[Tipo_Medio_Pago_Sucursal.Sucursal.IDSucursal]), [IPointModel.Sucursal]) AS [Tipo_Medio_Pago_Sucursal.Sucursal], 
            T2.[Tipo_Medio_Pago_Sucursal.Tipo_Medio_Pago]
        FROM (
            SELECT -- Constructing Tipo_Medio_Pago
                T1.[Tipo_Medio_Pago_Sucursal.Sucursal.IDSucursal], 
                CreateRef(IPointEntities.TipoMedioPagoSet, row(T1.[Tipo_Medio_Pago_Sucursal.Tipo_Medio_Pago.IDTipoMedioPago]), [IPointModel.TipoMedioPago]) AS [Tipo_Medio_Pago_Sucursal.Tipo_Medio_Pago]
            FROM (
                SELECT 
                    T.ID_Sucursal AS [Tipo_Medio_Pago_Sucursal.Sucursal.IDSucursal], 
                    T.ID_Tipo_Medio_Pago AS [Tipo_Medio_Pago_Sucursal.Tipo_Medio_Pago.IDTipoMedioPago], 
                    True AS _from0
                FROM IPointModelStoreContainer.Tipo_Medio_Pago_Sucursal AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView490()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.Vale_Sucursal_Autorizada", @"
    SELECT VALUE -- Constructing Vale_Sucursal_Autorizada
        [IPointModel.Vale_Sucursal_Autorizada](T3.[Vale_Sucursal_Autorizada.Sucursal], T3.[Vale_Sucursal_Autorizada.Sucursal1])
    FROM (
        SELECT -- Constructing Sucursal
            CreateRef(IPointEntities.SucursalSet, row(T2.[Vale_Sucursal_Autorizada.Sucursal.IDSucursal]), [IPointModel.Sucursal]) AS [Vale_Sucursal_Autorizada.Sucursal], 
            T2.[Vale_Sucursal_Autorizada.Sucursal1]
        FROM (
            SELECT -- Constructing Sucursal1
                T1.[Vale_Sucursal_Autorizada.Sucursal.IDSucursal], 
                CreateRef(IPointEntities.SucursalSet, row(T1.[Vale_Sucursal_Autorizada.Sucursal1.IDSucursal]), [IPointModel.Sucursal]) AS [Vale_Sucursal_Autorizada.Sucursal1]
            FROM (
                SELECT 
                    T.ID_Sucursal_Origen AS [Vale_Sucursal_Autorizada.Sucursal.IDSucursal], 
                    T.ID_Sucursal_Autorizada AS [Vale_Sucursal_Autorizada.Sucursal1.IDSucursal], 
                    True AS _from0
                FROM IPointModelStoreContainer.Vale_Sucursal_Autorizada AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView491()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.Cliente_Retail_Direccion", @"
    SELECT VALUE -- Constructing Cliente_Retail_Direccion
        [IPointModel.Cliente_Retail_Direccion](T3.[Cliente_Retail_Direccion.Cliente_Retail], T3.[Cliente_Retail_Direccion.Direccion])
    FROM (
        SELECT -- Constructing Cliente_Retail
            CreateRef(IPointEntities.ClienteSet, row(T2.[Cliente_Retail_Direccion.Cliente_Retail.IDCliente]), [IPointModel.ClienteRetail]) AS [Cliente_Retail_Direccion.Cliente_Retail], 
            T2.[Cliente_Retail_Direccion.Direccion]
        FROM (
            SELECT -- Constructing Direccion
                T1.[Cliente_Retail_Direccion.Cliente_Retail.IDCliente], 
                CreateRef(IPointEntities.DireccionSet, row(T1.[Cliente_Retail_Direccion.Direccion.IDDireccion]), [IPointModel.Direccion]) AS [Cliente_Retail_Direccion.Direccion]
            FROM (
                SELECT 
                    T.ID_Cliente AS [Cliente_Retail_Direccion.Cliente_Retail.IDCliente], 
                    T.ID_Direccion AS [Cliente_Retail_Direccion.Direccion.IDDireccion], 
                    True AS _from0
                FROM IPointModelStoreContainer.Cliente_Retail_Direccion AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

#if NET40
#else
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
#endif
        private KeyValuePair<string, string> GetView492()
        {
            // Construct view definition.
            return new KeyValuePair<string,string>("IPointEntities.Empleado_Area", @"
    SELECT VALUE -- Constructing Empleado_Area
        [IPointModel.Empleado_Area](T3.[Empleado_Area.Area], T3.[Empleado_Area.Empleado])
    FROM (
        SELECT -- Constructing Area
            CreateRef(IPointEntities.AreaSet, row(T2.[Empleado_Area.Area.IDArea]), [IPointModel.Area]) AS [Empleado_Area.Area], 
            T2.[Empleado_Area.Empleado]
        FROM (
            SELECT -- Constructing Empleado
                T1.[Empleado_Area.Area.IDArea], 
                CreateRef(IPointEntities.ClienteSet, row(T1.[Empleado_Area.Empleado.IDCliente]), [IPointModel.Empleado]) AS [Empleado_Area.Empleado]
            FROM (
                SELECT 
                    T.ID_Area AS [Empleado_Area.Area.IDArea], 
                    T.ID_Cliente AS [Empleado_Area.Empleado.IDCliente], 
                    True AS _from0
                FROM IPointModelStoreContainer.Empleado_Area AS T
            ) AS T1
        ) AS T2
    ) AS T3");
            
        }

        #endregion
    }
}
