/*
 * Builds the Entity Framework object context that the rest of the code uses to reach the MileLio
 * model. Each constructor runs Initialize. Initialize sets the context options and the command
 * timeout, attaches HandleObjectMaterialized to every entity that is loaded, and then calls
 * OnContextCreated to hook saving and plan caching. A set of lazily cached ObjectQuery properties
 * gives several views of each entity set. The views differ in whether rows with Borrado set are
 * filtered out and whether related entities are eagerly loaded. Thin virtual wrappers expose some
 * of those queries as IQueryable, along with delete, save, connection and transaction access.
 */
using System;
using System.Linq;
using System.Data.Objects;
using System.Data.EntityClient;
namespace MileLio.Entities
{    
    public partial class MileLioEntities
    {
        /// <summary>
        /// Casts the cached query for the OrdenWebLinea set to IQueryable. ObjectQuery&lt;T&gt;
        /// implements IQueryable&lt;T&gt;, so the cast cannot fail. Because the method is virtual,
        /// a subclass can override it to return a different IQueryable, such as an in-memory
        /// sequence. Callers then never depend on the concrete ObjectQuery type. The Get...Set
        /// methods below all follow this same pattern, each for its own property.
        /// </summary>
        public virtual System.Linq.IQueryable<MileLio.Entities.OrdenWebLinea> GetEmptyOrdenWebLineaSet()
        {
            return ((IQueryable<OrdenWebLinea>)EmptyOrdenWebLineaSet);
        }
        
        public virtual System.Linq.IQueryable<MileLio.Entities.OrdenWeb> GetEmptyOrdenWebSet()
        {
            return ((IQueryable<OrdenWeb>)EmptyOrdenWebSet);
        }
        
        public virtual System.Linq.IQueryable<MileLio.Entities.SKUEmpresa> GetEmptySKUEmpresaSet()
        {
            return ((IQueryable<SKUEmpresa>)EmptySKUEmpresaSet);
        }
        
        public virtual System.Linq.IQueryable<MileLio.Entities.Remito> GetEmptyRemitoSet()
        {
            return ((IQueryable<Remito>)EmptyRemitoSet);
        }
        
        public virtual System.Linq.IQueryable<MileLio.Entities.Deposito> GetEmptyDepositoSet()
        {
            return ((IQueryable<Deposito>)EmptyDepositoSet);
        }
    
        /// <summary>
        /// The underscore name wraps the _EmptyDepositoSet property rather than EmptyDepositoSet.
        /// The two are different queries, so pick the wrapper that matches the filtering and
        /// includes the caller needs.
        /// </summary>
        public virtual System.Linq.IQueryable<MileLio.Entities.Deposito> Get_EmptyDepositoSet()
        {
            return ((IQueryable<Deposito>)_EmptyDepositoSet);
        }
        
        public virtual System.Linq.IQueryable<MileLio.Entities.Sucursal> GetEmptySucursalSet()
        {
            return ((IQueryable<Sucursal>)EmptySucursalSet);
        }
        
        public virtual System.Linq.IQueryable<MileLio.Entities.DepositoUbicacion> GetEmptyDepositoUbicacionSet()
        {
            return ((IQueryable<DepositoUbicacion>)EmptyDepositoUbicacionSet);
        }
    
        public virtual System.Linq.IQueryable<MileLio.Entities.TipoDocumento> GetEmptyTipoDocumentoSet()
        {
            return ((IQueryable<TipoDocumento>)EmptyTipoDocumentoSet);
        }
        
        public virtual System.Linq.IQueryable<MileLio.Entities.RemitoLinea> GetEmptyRemitoLineaSet()
        {
            return ((IQueryable<RemitoLinea>)EmptyRemitoLineaSet);
        }
        
        public virtual System.Linq.IQueryable<MileLio.Entities.Factura> GetEmptyFacturaSet()
        {
            return ((IQueryable<Factura>)EmptyFacturaSet);
        }
        
        public virtual System.Linq.IQueryable<MileLio.Entities.FacturaLinea> GetEmptyFacturaLineaSet()
        {
            return ((IQueryable<FacturaLinea>)EmptyFacturaLineaSet);
        }
        
        public virtual System.Linq.IQueryable<MileLio.Entities.SKUEmpresaUbicacion> GetEmptySKUEmpresaUbicacionSet()
        {
            return ((IQueryable<SKUEmpresaUbicacion>)EmptySKUEmpresaUbicacionSet);
        }
    
        public virtual System.Linq.IQueryable<MileLio.Entities.Pedido> GetEmptyPedidoSet()
        {
            return ((IQueryable<Pedido>)EmptyPedidoSet);
        }
        
        public virtual System.Linq.IQueryable<MileLio.Entities.Notificacion> GetEmptyNotificacionSet()
        {
            return ((IQueryable<Notificacion>)EmptyNotificacionSet);
        }
        
        public virtual System.Linq.IQueryable<MileLio.Entities.MovimientoStock> GetEmptyMovimientoStockSet()
        {
            return ((IQueryable<MovimientoStock>)EmptyMovimientoStockSet);
        }
        
        public virtual System.Linq.IQueryable<MileLio.Entities.OrdenEntregaParcialSKU> GetEmptyOrdenEntregaParcialSKUSet()
        {
            return ((IQueryable<OrdenEntregaParcialSKU>)EmptyOrdenEntregaParcialSKUSet);
        }
        
        public virtual System.Linq.IQueryable<MileLio.Entities.OrdenSKU> GetEmptyOrdenSKUSet()
        {
            return ((IQueryable<OrdenSKU>)EmptyOrdenSKUSet);
        }
        

        /// <summary>
        /// Delegates to ObjectContext.DeleteObject, which only marks the entity for deletion in
        /// this context. No row is removed until SaveChanges runs. Declaring it virtual on this
        /// class lets callers who hold a MileLioEntities reference substitute the behaviour.
        /// </summary>
        public virtual void DeleteObject(object entity)
        {
            base.DeleteObject(entity);
        }
    
        /// <summary>
        /// Calls the base save, which raises SavingChanges first, so OnSavingChanges (attached in
        /// OnContextCreated) runs before any command is sent. The result is the number of affected
        /// objects as reported by ObjectContext.
        /// </summary>
        public virtual int SaveChanges()
        {
            return base.SaveChanges();
        }
    
        /// <summary>
        /// Returns the context's own connection, an EntityConnection, as its DbConnection base
        /// type. Opening or closing it here affects every query this context runs afterwards.
        /// </summary>
        public virtual System.Data.Common.DbConnection GetConnection()
        {
            return Connection;
        }
    
        /// <summary>
        /// Begins the transaction on the context's EntityConnection.
        /// EntityConnection.BeginTransaction needs that connection already open, so the caller
        /// opens it first, for example through GetConnection().Open().
        /// </summary>
        public virtual System.Data.Common.DbTransaction BeginTransaction()
        {
            return Connection.BeginTransaction();
        }
    }
    
    ///<summary>
    /// No Metadata Documentation available.
    ///</summary>
    public partial class MileLioEntities : ObjectContext
    {
        
	#region Constructors
	
        /// <summary>
        /// Constructs a new MileLioEntities object using the connection string found in the 'MileLioEntities' section of the application configuration file.
        /// </summary>
        public MileLioEntities() : 
                base("name=MileLioEntities", "MileLioEntities")
        {
            // Every constructor ends in Initialize. Options and event handlers are therefore set
            // exactly once per instance, whichever overload is used.
            this.Initialize();
        }

        /// <summary>
        /// Constructs a new MileLioEntities object.
        /// </summary>
        public MileLioEntities(string connectionString) : 
                base(connectionString, "MileLioEntities")
        {
            // The string passed here may be a full entity connection string or a "name=..."
            // reference to a configuration entry. The default container name is always
            // MileLioEntities.
            this.Initialize();
        }

        /// <summary>
        /// Constructs a new MileLioEntities object.
        /// </summary>
        public MileLioEntities(EntityConnection connection) : 
                base(connection, "MileLioEntities")
        {
            // With an existing EntityConnection the context does not build its own connection from
            // configuration, but it still uses MileLioEntities as its default container.
            this.Initialize();
        }
	
	#endregion
	
    	#region Partial Methods

        /// <summary>
        /// There are no comments for Initialize in the schema.
        /// </summary>
        private void Initialize()
        {			
            // Proxy creation is off, so materialized objects are instances of the entity classes
            // themselves, not generated subclasses.
            this.ContextOptions.ProxyCreationEnabled = false;
            // Lazy loading stays on even without proxies. Whether a navigation property loads on
            // first access therefore depends on how the entity classes are generated, not on this
            // context.
            this.ContextOptions.LazyLoadingEnabled = true;
            // CommandTimeout is in seconds. Parsing the literal yields 120, so every store command
            // from this context may run up to two minutes before it times out.
            CommandTimeout = System.Int32.Parse("120");
            // The handler is attached before OnContextCreated runs and before any query executes.
            // This way every entity the context materializes passes through it, including entities
            // from the first query.
            this.ObjectMaterialized += new ObjectMaterializedEventHandler(HandleObjectMaterialized);
            // Runs last so that the saving hook and plan caching are set up on a context whose
            // options are already final.
            OnContextCreated();
        }

        
        #region Handle ObjectMaterialized
        /// <summary>
        /// Runs once for each object the context materializes from the store. Only entities
        /// implementing IObjectWithChangeTracker are handled; every other object passes through
        /// untouched.
        /// </summary>
        private void HandleObjectMaterialized(object sender, ObjectMaterializedEventArgs e)
        {
            // The as-cast returns null for types without the interface, and the null check then
            // skips them.
            IObjectWithChangeTracker entity = e.Entity as IObjectWithChangeTracker;
            if (entity != null)
            {
                // Saves the tracking flag before calling MarkAsUnchanged. The entity therefore
                // ends up with the same ChangeTrackingEnabled value it had when it was
                // materialized.
                bool state = entity.ChangeTracker.ChangeTrackingEnabled;
                try
                {
                    // Marks the freshly loaded entity as unchanged, so a value that has just come
                    // from the database is not treated as a pending edit.
                    entity.MarkAsUnchanged();
                }
                finally
                {
                    // Restoring the flag in finally keeps it intact even if MarkAsUnchanged
                    // throws. In that case the exception still propagates and
                    // StoreReferenceKeyValues below is skipped.
                    entity.ChangeTracker.ChangeTrackingEnabled = state;				
                }
                // Runs only after MarkAsUnchanged has completed without throwing, and only for
                // change-tracking entities.
                this.StoreReferenceKeyValues(entity);
            }
        }
        #endregion

        #region ContextCreated
        /// <summary>
        /// There are no comments for OnContextCreated in the schema.
        /// </summary>
        private void OnContextCreated()
        {
	        // Any SaveChanges on this context, including the wrapper above, raises SavingChanges.
	        // OnSavingChanges therefore sees the pending changes before they are written.
	        this.SavingChanges += new EventHandler(OnSavingChanges);	
            // Called once per context after the saving hook is attached. It runs before any of the
            // query properties below are first read.
            this.EnablePlanCaching();  
        }
        #endregion

    	#endregion
	
	
		#region ObjectSet Properties
		
        /// <summary>
        /// Each property in this region caches its query in a private field on first read. Later
        /// reads on the same context return that same ObjectQuery instance. Builder methods such as
        /// Where and Include return new queries, so a caller who composes further on a returned
        /// query does not alter the cached one.
        /// </summary>
        private global::System.Data.Objects.ObjectQuery<AdelantoSueldo> _empty_adelantoSueldoSet;
        public global::System.Data.Objects.ObjectQuery<AdelantoSueldo> EmptyAdelantoSueldoSet
        {
            get{
				// Null means the property has not been read yet on this context instance. The
				// cache lives only as long as the context does.
				if ((_empty_adelantoSueldoSet == null))
				{
					// The string passed to CreateObjectSet is the entity set name in the
					// container. If the name does not exist in the model, the first read of this
					// property throws.
					_empty_adelantoSueldoSet = base.CreateObjectSet<AdelantoSueldo>("AdelantoSueldoSet");
				}
				return _empty_adelantoSueldoSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<AdelantoSueldo> _adelantoSueldoSet;
        /// <summary>
        /// This variant eagerly loads the SucursalEmision and Usuario navigation properties with
        /// every AdelantoSueldo row. The Empty variant above returns only the entity itself.
        /// </summary>
        public global::System.Data.Objects.ObjectQuery<AdelantoSueldo> AdelantoSueldoSet
        {
            get
			{
				if ((_adelantoSueldoSet == null))
				{
					// Each Include names a navigation property on AdelantoSueldo. The paths are
					// checked against the model when the query runs, so a misspelled path fails at
					// execution rather than at compile time.
					_adelantoSueldoSet = base.CreateObjectSet<AdelantoSueldo>("AdelantoSueldoSet").Include("SucursalEmision").Include("Usuario");
				}
				return _adelantoSueldoSet;
			}
        }
	
        /// <summary>
        /// For entity types that have a Borrado flag, up to four cached views exist: Empty
        /// (filtered, no includes), plain (filtered, with includes), underscore (unfiltered, with
        /// includes) and underscore Empty (unfiltered, no includes). Area has no includes, so its
        /// plain and Empty views build the same query.
        /// </summary>
        private global::System.Data.Objects.ObjectQuery<Area> _empty_areaSet;
        public global::System.Data.Objects.ObjectQuery<Area> EmptyAreaSet
        {
            get{
				if ((_empty_areaSet == null))
				{
					// The Entity SQL predicate uses it, the default alias ObjectQuery gives the
					// current row. Only rows whose Borrado is false are returned, so rows flagged
					// as deleted never reach callers of this view.
					_empty_areaSet = base.CreateObjectSet<Area>("AreaSet").Where("it.Borrado = false"); 
				}
				return _empty_areaSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<Area> _areaSet;
        public global::System.Data.Objects.ObjectQuery<Area> AreaSet
        {
            get
			{
				if ((_areaSet == null))
				{
					// Returns the same rows as EmptyAreaSet, but as a separate cached instance in
					// its own field.
					_areaSet = base.CreateObjectSet<Area>("AreaSet").Where("it.Borrado = false"); 
				}
				return _areaSet;
			}
        }
	
        /// <summary>
        /// The All views skip the Borrado filter, so they return flagged rows as well. Reach for
        /// them when deleted records must still be found, for example to resolve an old reference.
        /// </summary>
        private global::System.Data.Objects.ObjectQuery<Area> _All_areaSet;
        /// <summary>
        /// The leading underscore distinguishes this unfiltered view from the filtered AreaSet
        /// property. Both read the same AreaSet entity set.
        /// </summary>
        public global::System.Data.Objects.ObjectQuery<Area> _AreaSet
        {
            get
			{
				if ((_All_areaSet == null))
				{
					// Without the Where call, every row in AreaSet comes back, whatever its
					// Borrado value.
					_All_areaSet = base.CreateObjectSet<Area>("AreaSet");
				}
				return _All_areaSet;
			}
        }

        /// <summary>
        /// Unfiltered and without includes. For Area this builds the same query as _AreaSet, held
        /// in a separate field.
        /// </summary>
        private global::System.Data.Objects.ObjectQuery<Area> _EmptyAll_areaSet;
        public global::System.Data.Objects.ObjectQuery<Area> _EmptyAreaSet
        {
            get{
				if ((_EmptyAll_areaSet == null))
				{
					// Holds the bare entity set with neither a filter nor Include calls.
					_EmptyAll_areaSet = base.CreateObjectSet<Area>("AreaSet");
				}
				return _EmptyAll_areaSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<ArqueoCaja> _empty_arqueoCajaSet;
        public global::System.Data.Objects.ObjectQuery<ArqueoCaja> EmptyArqueoCajaSet
        {
            get{
				if ((_empty_arqueoCajaSet == null))
				{
					_empty_arqueoCajaSet = base.CreateObjectSet<ArqueoCaja>("ArqueoCajaSet");
				}
				return _empty_arqueoCajaSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<ArqueoCaja> _arqueoCajaSet;
        public global::System.Data.Objects.ObjectQuery<ArqueoCaja> ArqueoCajaSet
        {
            get
			{
				if ((_arqueoCajaSet == null))
				{
					// Loads four related entities with each ArqueoCaja in the same query. Several
					// of them target related types, which enlarges the result compared with
					// EmptyArqueoCajaSet.
					_arqueoCajaSet = base.CreateObjectSet<ArqueoCaja>("ArqueoCajaSet").Include("Caja").Include("Usuario").Include("AperturaCaja").Include("UsuarioAuditoria");
				}
				return _arqueoCajaSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<ArqueoValorCaja> _empty_arqueoValorCajaSet;
        public global::System.Data.Objects.ObjectQuery<ArqueoValorCaja> EmptyArqueoValorCajaSet
        {
            get{
				if ((_empty_arqueoValorCajaSet == null))
				{
					_empty_arqueoValorCajaSet = base.CreateObjectSet<ArqueoValorCaja>("ArqueoValorCajaSet");
				}
				return _empty_arqueoValorCajaSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<ArqueoValorCaja> _arqueoValorCajaSet;
        public global::System.Data.Objects.ObjectQuery<ArqueoValorCaja> ArqueoValorCajaSet
        {
            get
			{
				if ((_arqueoValorCajaSet == null))
				{
					// Six Include paths are joined into the generated SQL. Removing one leaves
					// that navigation property unloaded unless lazy loading fetches it later.
					_arqueoValorCajaSet = base.CreateObjectSet<ArqueoValorCaja>("ArqueoValorCajaSet").Include("ArqueoCaja").Include("TipoMedioPago").Include("Moneda").Include("PlanPagos").Include("TipoMovCajaManual").Include("TipoDocVale");
				}
				return _arqueoValorCajaSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<AsuntoCliente> _empty_asuntoClienteSet;
        public global::System.Data.Objects.ObjectQuery<AsuntoCliente> EmptyAsuntoClienteSet
        {
            get{
				if ((_empty_asuntoClienteSet == null))
				{
					_empty_asuntoClienteSet = base.CreateObjectSet<AsuntoCliente>("AsuntoClienteSet");
				}
				return _empty_asuntoClienteSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<AsuntoCliente> _asuntoClienteSet;
        public global::System.Data.Objects.ObjectQuery<AsuntoCliente> AsuntoClienteSet
        {
            get
			{
				if ((_asuntoClienteSet == null))
				{
					// This is the widest eager load in the region, with eight related entities per
					// AsuntoCliente. Callers that need only the asunto itself can use
					// EmptyAsuntoClienteSet to avoid the extra joins.
					_asuntoClienteSet = base.CreateObjectSet<AsuntoCliente>("AsuntoClienteSet").Include("Area").Include("TipoAsuntoCliente").Include("UnidadFisica").Include("Cliente").Include("Factura").Include("SKUEmpresa").Include("Sucursal").Include("UsuarioResponsable");
				}
				return _asuntoClienteSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<AsuntoClienteEvento> _empty_asuntoClienteEventoSet;
        public global::System.Data.Objects.ObjectQuery<AsuntoClienteEvento> EmptyAsuntoClienteEventoSet
        {
            get{
				if ((_empty_asuntoClienteEventoSet == null))
				{
					_empty_asuntoClienteEventoSet = base.CreateObjectSet<AsuntoClienteEvento>("AsuntoClienteEventoSet");
				}
				return _empty_asuntoClienteEventoSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<AsuntoClienteEvento> _asuntoClienteEventoSet;
        public global::System.Data.Objects.ObjectQuery<AsuntoClienteEvento> AsuntoClienteEventoSet
        {
            get
			{
				if ((_asuntoClienteEventoSet == null))
				{
					_asuntoClienteEventoSet = base.CreateObjectSet<AsuntoClienteEvento>("AsuntoClienteEventoSet").Include("AsuntoCliente").Include("Usuario");
				}
				return _asuntoClienteEventoSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<Banco> _empty_bancoSet;
        public global::System.Data.Objects.ObjectQuery<Banco> EmptyBancoSet
        {
            get{
				if ((_empty_bancoSet == null))
				{
					// This Empty view keeps the Borrado filter but drops the Pais include. Bancos
					// flagged as deleted are excluded, yet the related Pais is not loaded with
					// them.
					_empty_bancoSet = base.CreateObjectSet<Banco>("BancoSet").Where("it.Borrado = false"); 
				}
				return _empty_bancoSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<Banco> _bancoSet;
        public global::System.Data.Objects.ObjectQuery<Banco> BancoSet
        {
            get
			{
				if ((_bancoSet == null))
				{
					// Include is applied before Where. Entity SQL builder methods compose in
					// sequence, so the resulting query loads Pais only for Bancos that pass the
					// filter.
					_bancoSet = base.CreateObjectSet<Banco>("BancoSet").Include("Pais").Where("it.Borrado = false"); 
				}
				return _bancoSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<Banco> _All_bancoSet;
        public global::System.Data.Objects.ObjectQuery<Banco> _BancoSet
        {
            get
			{
				if ((_All_bancoSet == null))
				{
					// Same include as BancoSet but without the Borrado filter. A Banco flagged as
					// deleted still comes back here, together with its Pais.
					_All_bancoSet = base.CreateObjectSet<Banco>("BancoSet").Include("Pais");
				}
				return _All_bancoSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<Banco> _EmptyAll_bancoSet;
        public global::System.Data.Objects.ObjectQuery<Banco> _EmptyBancoSet
        {
            get{
				if ((_EmptyAll_bancoSet == null))
				{
					// The only Banco view with neither the filter nor the Pais include. Every row
					// in BancoSet is returned bare.
					_EmptyAll_bancoSet = base.CreateObjectSet<Banco>("BancoSet");
				}
				return _EmptyAll_bancoSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<Caja> _empty_cajaSet;
        public global::System.Data.Objects.ObjectQuery<Caja> EmptyCajaSet
        {
            get{
				if ((_empty_cajaSet == null))
				{
					_empty_cajaSet = base.CreateObjectSet<Caja>("CajaSet").Where("it.Borrado = false"); 
				}
				return _empty_cajaSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<Caja> _cajaSet;
        public global::System.Data.Objects.ObjectQuery<Caja> CajaSet
        {
            get
			{
				if ((_cajaSet == null))
				{
					// Loads the Sucursal and the CajaADondeRemesa reference for each non-deleted
					// Caja. The name indicates CajaADondeRemesa is another Caja, but this filter
					// does not apply to that loaded reference.
					_cajaSet = base.CreateObjectSet<Caja>("CajaSet").Include("Sucursal").Include("CajaADondeRemesa").Where("it.Borrado = false"); 
				}
				return _cajaSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<Caja> _All_cajaSet;
        public global::System.Data.Objects.ObjectQuery<Caja> _CajaSet
        {
            get
			{
				if ((_All_cajaSet == null))
				{
					// Unfiltered counterpart of CajaSet with the same two includes, so Cajas
					// flagged as deleted appear along with their related entities.
					_All_cajaSet = base.CreateObjectSet<Caja>("CajaSet").Include("Sucursal").Include("CajaADondeRemesa");
				}
				return _All_cajaSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<Caja> _EmptyAll_cajaSet;
        public global::System.Data.Objects.ObjectQuery<Caja> _EmptyCajaSet
        {
            get{
				if ((_EmptyAll_cajaSet == null))
				{
					// Bare CajaSet: all rows, no related entities loaded.
					_EmptyAll_cajaSet = base.CreateObjectSet<Caja>("CajaSet");
				}
				return _EmptyAll_cajaSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<Calidad> _empty_calidadSet;
        public global::System.Data.Objects.ObjectQuery<Calidad> EmptyCalidadSet
        {
            get{
				if ((_empty_calidadSet == null))
				{
					_empty_calidadSet = base.CreateObjectSet<Calidad>("CalidadSet").Where("it.Borrado = false"); 
				}
				return _empty_calidadSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<Calidad> _calidadSet;
        public global::System.Data.Objects.ObjectQuery<Calidad> CalidadSet
        {
            get
			{
				if ((_calidadSet == null))
				{
					// Calidad has no navigation includes, so this query matches EmptyCalidadSet.
					// Both filter on Borrado but live in separate cache fields.
					_calidadSet = base.CreateObjectSet<Calidad>("CalidadSet").Where("it.Borrado = false"); 
				}
				return _calidadSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<Calidad> _All_calidadSet;
        public global::System.Data.Objects.ObjectQuery<Calidad> _CalidadSet
        {
            get
			{
				if ((_All_calidadSet == null))
				{
					_All_calidadSet = base.CreateObjectSet<Calidad>("CalidadSet");
				}
				return _All_calidadSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<Calidad> _EmptyAll_calidadSet;
        public global::System.Data.Objects.ObjectQuery<Calidad> _EmptyCalidadSet
        {
            get{
				if ((_EmptyAll_calidadSet == null))
				{
					_EmptyAll_calidadSet = base.CreateObjectSet<Calidad>("CalidadSet");
				}
				return _EmptyAll_calidadSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<CampanaPublicitaria> _empty_campanaPublicitariaSet;
        public global::System.Data.Objects.ObjectQuery<CampanaPublicitaria> EmptyCampanaPublicitariaSet
        {
            get{
				if ((_empty_campanaPublicitariaSet == null))
				{
					// CampanaPublicitaria follows the same four-view pattern as Calidad. The
					// filtered views exclude rows with Borrado set, and neither view loads related
					// entities.
					_empty_campanaPublicitariaSet = base.CreateObjectSet<CampanaPublicitaria>("CampanaPublicitariaSet").Where("it.Borrado = false"); 
				}
				return _empty_campanaPublicitariaSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<CampanaPublicitaria> _campanaPublicitariaSet;
        public global::System.Data.Objects.ObjectQuery<CampanaPublicitaria> CampanaPublicitariaSet
        {
            get
			{
				if ((_campanaPublicitariaSet == null))
				{
					_campanaPublicitariaSet = base.CreateObjectSet<CampanaPublicitaria>("CampanaPublicitariaSet").Where("it.Borrado = false"); 
				}
				return _campanaPublicitariaSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<CampanaPublicitaria> _All_campanaPublicitariaSet;
        public global::System.Data.Objects.ObjectQuery<CampanaPublicitaria> _CampanaPublicitariaSet
        {
            get
			{
				if ((_All_campanaPublicitariaSet == null))
				{
					_All_campanaPublicitariaSet = base.CreateObjectSet<CampanaPublicitaria>("CampanaPublicitariaSet");
				}
				return _All_campanaPublicitariaSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<CampanaPublicitaria> _EmptyAll_campanaPublicitariaSet;
        public global::System.Data.Objects.ObjectQuery<CampanaPublicitaria> _EmptyCampanaPublicitariaSet
        {
            get{
				if ((_EmptyAll_campanaPublicitariaSet == null))
				{
					_EmptyAll_campanaPublicitariaSet = base.CreateObjectSet<CampanaPublicitaria>("CampanaPublicitariaSet");
				}
				return _EmptyAll_campanaPublicitariaSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<Carton> _empty_cartonSet;
        public global::System.Data.Objects.ObjectQuery<Carton> EmptyCartonSet
        {
            get{
				if ((_empty_cartonSet == null))
				{
					// Carton has no Borrado filter in any view. Its only choice is between the
					// bare set here and the included set below.
					_empty_cartonSet = base.CreateObjectSet<Carton>("CartonSet");
				}
				return _empty_cartonSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<Carton> _cartonSet;
        public global::System.Data.Objects.ObjectQuery<Carton> CartonSet
        {
            get
			{
				if ((_cartonSet == null))
				{
					// Brings in the DepositoUbicacion, Remito and TipoCarton for each Carton. A
					// Carton with no Remito still comes back, with that reference left null.
					_cartonSet = base.CreateObjectSet<Carton>("CartonSet").Include("DepositoUbicacion").Include("Remito").Include("TipoCarton");
				}
				return _cartonSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<CartonSKU> _empty_cartonSKUSet;
        public global::System.Data.Objects.ObjectQuery<CartonSKU> EmptyCartonSKUSet
        {
            get{
				if ((_empty_cartonSKUSet == null))
				{
					_empty_cartonSKUSet = base.CreateObjectSet<CartonSKU>("CartonSKUSet");
				}
				return _empty_cartonSKUSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<CartonSKU> _cartonSKUSet;
        public global::System.Data.Objects.ObjectQuery<CartonSKU> CartonSKUSet
        {
            get
			{
				if ((_cartonSKUSet == null))
				{
					_cartonSKUSet = base.CreateObjectSet<CartonSKU>("CartonSKUSet").Include("Carton").Include("SKUEmpresa");
				}
				return _cartonSKUSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<CartonSKUUF> _empty_cartonSKUUFSet;
        public global::System.Data.Objects.ObjectQuery<CartonSKUUF> EmptyCartonSKUUFSet
        {
            get{
				if ((_empty_cartonSKUUFSet == null))
				{
					_empty_cartonSKUUFSet = base.CreateObjectSet<CartonSKUUF>("CartonSKUUFSet");
				}
				return _empty_cartonSKUUFSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<CartonSKUUF> _cartonSKUUFSet;
        public global::System.Data.Objects.ObjectQuery<CartonSKUUF> CartonSKUUFSet
        {
            get
			{
				if ((_cartonSKUUFSet == null))
				{
					// Loads the parent CartonSKU and the UnidadFisica for each row, but not the
					// Carton behind that CartonSKU. Reaching it still requires the CartonSKUSet
					// query or a lazy load.
					_cartonSKUUFSet = base.CreateObjectSet<CartonSKUUF>("CartonSKUUFSet").Include("CartonSKU").Include("UnidadFisica");
				}
				return _cartonSKUUFSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<CategoriaClienteRetail> _empty_categoriaClienteRetailSet;
        public global::System.Data.Objects.ObjectQuery<CategoriaClienteRetail> EmptyCategoriaClienteRetailSet
        {
            get{
				if ((_empty_categoriaClienteRetailSet == null))
				{
					_empty_categoriaClienteRetailSet = base.CreateObjectSet<CategoriaClienteRetail>("CategoriaClienteRetailSet").Where("it.Borrado = false"); 
				}
				return _empty_categoriaClienteRetailSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<CategoriaClienteRetail> _categoriaClienteRetailSet;
        public global::System.Data.Objects.ObjectQuery<CategoriaClienteRetail> CategoriaClienteRetailSet
        {
            get
			{
				if ((_categoriaClienteRetailSet == null))
				{
					// Filters out CategoriaClienteRetail rows flagged as deleted and loads each
					// one's ListaPrecio. The filter applies only to the category rows, not to the
					// loaded ListaPrecio.
					_categoriaClienteRetailSet = base.CreateObjectSet<CategoriaClienteRetail>("CategoriaClienteRetailSet").Include("ListaPrecio").Where("it.Borrado = false"); 
				}
				return _categoriaClienteRetailSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<CategoriaClienteRetail> _All_categoriaClienteRetailSet;
        public global::System.Data.Objects.ObjectQuery<CategoriaClienteRetail> _CategoriaClienteRetailSet
        {
            get
			{
				if ((_All_categoriaClienteRetailSet == null))
				{
					_All_categoriaClienteRetailSet = base.CreateObjectSet<CategoriaClienteRetail>("CategoriaClienteRetailSet").Include("ListaPrecio");
				}
				return _All_categoriaClienteRetailSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<CategoriaClienteRetail> _EmptyAll_categoriaClienteRetailSet;
        public global::System.Data.Objects.ObjectQuery<CategoriaClienteRetail> _EmptyCategoriaClienteRetailSet
        {
            get{
				if ((_EmptyAll_categoriaClienteRetailSet == null))
				{
					_EmptyAll_categoriaClienteRetailSet = base.CreateObjectSet<CategoriaClienteRetail>("CategoriaClienteRetailSet");
				}
				return _EmptyAll_categoriaClienteRetailSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<CategoriaProducto> _empty_categoriaProductoSet;
        public global::System.Data.Objects.ObjectQuery<CategoriaProducto> EmptyCategoriaProductoSet
        {
            get{
				if ((_empty_categoriaProductoSet == null))
				{
					_empty_categoriaProductoSet = base.CreateObjectSet<CategoriaProducto>("CategoriaProductoSet").Where("it.Borrado = false"); 
				}
				return _empty_categoriaProductoSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<CategoriaProducto> _categoriaProductoSet;
        public global::System.Data.Objects.ObjectQuery<CategoriaProducto> CategoriaProductoSet
        {
            get
			{
				if ((_categoriaProductoSet == null))
				{
					// Includes CategoriaPadre one level up only. Parents of the parent are not
					// loaded by this query.
					_categoriaProductoSet = base.CreateObjectSet<CategoriaProducto>("CategoriaProductoSet").Include("CategoriaPadre").Where("it.Borrado = false"); 
				}
				return _categoriaProductoSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<CategoriaProducto> _All_categoriaProductoSet;
        public global::System.Data.Objects.ObjectQuery<CategoriaProducto> _CategoriaProductoSet
        {
            get
			{
				if ((_All_categoriaProductoSet == null))
				{
					_All_categoriaProductoSet = base.CreateObjectSet<CategoriaProducto>("CategoriaProductoSet").Include("CategoriaPadre");
				}
				return _All_categoriaProductoSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<CategoriaProducto> _EmptyAll_categoriaProductoSet;
        public global::System.Data.Objects.ObjectQuery<CategoriaProducto> _EmptyCategoriaProductoSet
        {
            get{
				if ((_EmptyAll_categoriaProductoSet == null))
				{
					_EmptyAll_categoriaProductoSet = base.CreateObjectSet<CategoriaProducto>("CategoriaProductoSet");
				}
				return _EmptyAll_categoriaProductoSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<Cliente> _empty_clienteSet;
        public global::System.Data.Objects.ObjectQuery<Cliente> EmptyClienteSet
        {
            get{
				if ((_empty_clienteSet == null))
				{
					_empty_clienteSet = base.CreateObjectSet<Cliente>("ClienteSet").Where("it.Borrado = false"); 
				}
				return _empty_clienteSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<Cliente> _clienteSet;
        public global::System.Data.Objects.ObjectQuery<Cliente> ClienteSet
        {
            get
			{
				if ((_clienteSet == null))
				{
					// Eagerly loads the Empresa, CategoriaCliente and SucursalCreacion for each
					// non-deleted Cliente. Every read of this cached query still issues a fresh
					// database query when it is enumerated.
					_clienteSet = base.CreateObjectSet<Cliente>("ClienteSet").Include("Empresa").Include("CategoriaCliente").Include("SucursalCreacion").Where("it.Borrado = false"); 
				}
				return _clienteSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<Cliente> _All_clienteSet;
        public global::System.Data.Objects.ObjectQuery<Cliente> _ClienteSet
        {
            get
			{
				if ((_All_clienteSet == null))
				{
					// Same includes as ClienteSet but no Borrado filter, so a Cliente flagged as
					// deleted is still returned with its related entities.
					_All_clienteSet = base.CreateObjectSet<Cliente>("ClienteSet").Include("Empresa").Include("CategoriaCliente").Include("SucursalCreacion");
				}
				return _All_clienteSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<Cliente> _EmptyAll_clienteSet;
        public global::System.Data.Objects.ObjectQuery<Cliente> _EmptyClienteSet
        {
            get{
				if ((_EmptyAll_clienteSet == null))
				{
					// All Cliente rows with no related entities loaded. It is the lightest of the
					// four Cliente views.
					_EmptyAll_clienteSet = base.CreateObjectSet<Cliente>("ClienteSet");
				}
				return _EmptyAll_clienteSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<ClienteSuspenciones> _empty_clienteSuspencionesSet;
        public global::System.Data.Objects.ObjectQuery<ClienteSuspenciones> EmptyClienteSuspencionesSet
        {
            get{
				if ((_empty_clienteSuspencionesSet == null))
				{
					_empty_clienteSuspencionesSet = base.CreateObjectSet<ClienteSuspenciones>("ClienteSuspencionesSet").Where("it.Borrado = false"); 
				}
				return _empty_clienteSuspencionesSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<ClienteSuspenciones> _clienteSuspencionesSet;
        public global::System.Data.Objects.ObjectQuery<ClienteSuspenciones> ClienteSuspencionesSet
        {
            get
			{
				if ((_clienteSuspencionesSet == null))
				{
					// The Borrado filter applies to the suspension rows themselves. The included
					// Cliente is loaded whatever its own Borrado value is.
					_clienteSuspencionesSet = base.CreateObjectSet<ClienteSuspenciones>("ClienteSuspencionesSet").Include("Cliente").Where("it.Borrado = false"); 
				}
				return _clienteSuspencionesSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<ClienteSuspenciones> _All_clienteSuspencionesSet;
        public global::System.Data.Objects.ObjectQuery<ClienteSuspenciones> _ClienteSuspencionesSet
        {
            get
			{
				if ((_All_clienteSuspencionesSet == null))
				{
					_All_clienteSuspencionesSet = base.CreateObjectSet<ClienteSuspenciones>("ClienteSuspencionesSet").Include("Cliente");
				}
				return _All_clienteSuspencionesSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<ClienteSuspenciones> _EmptyAll_clienteSuspencionesSet;
        public global::System.Data.Objects.ObjectQuery<ClienteSuspenciones> _EmptyClienteSuspencionesSet
        {
            get{
				if ((_EmptyAll_clienteSuspencionesSet == null))
				{
					// Returns every ClienteSuspenciones row, including those flagged as deleted,
					// without loading the Cliente.
					_EmptyAll_clienteSuspencionesSet = base.CreateObjectSet<ClienteSuspenciones>("ClienteSuspencionesSet");
				}
				return _EmptyAll_clienteSuspencionesSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<CodigoBarra> _empty_codigoBarraSet;
        public global::System.Data.Objects.ObjectQuery<CodigoBarra> EmptyCodigoBarraSet
        {
            get{
				if ((_empty_codigoBarraSet == null))
				{
					_empty_codigoBarraSet = base.CreateObjectSet<CodigoBarra>("CodigoBarraSet");
				}
				return _empty_codigoBarraSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<CodigoBarra> _codigoBarraSet;
        public global::System.Data.Objects.ObjectQuery<CodigoBarra> CodigoBarraSet
        {
            get
			{
				if ((_codigoBarraSet == null))
				{
					// Each CodigoBarra comes with its Proveedor and SKUEmpresa. A null Proveedor
					// simply leaves that reference empty, without dropping the row.
					_codigoBarraSet = base.CreateObjectSet<CodigoBarra>("CodigoBarraSet").Include("Proveedor").Include("SKUEmpresa");
				}
				return _codigoBarraSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<ConfiguracionCodBarras> _empty_configuracionCodBarrasSet;
        public global::System.Data.Objects.ObjectQuery<ConfiguracionCodBarras> EmptyConfiguracionCodBarrasSet
        {
            get{
				if ((_empty_configuracionCodBarrasSet == null))
				{
					_empty_configuracionCodBarrasSet = base.CreateObjectSet<ConfiguracionCodBarras>("ConfiguracionCodBarrasSet");
				}
				return _empty_configuracionCodBarrasSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<ConfiguracionCodBarras> _configuracionCodBarrasSet;
        public global::System.Data.Objects.ObjectQuery<ConfiguracionCodBarras> ConfiguracionCodBarrasSet
        {
            get
			{
				if ((_configuracionCodBarrasSet == null))
				{
					_configuracionCodBarrasSet = base.CreateObjectSet<ConfiguracionCodBarras>("ConfiguracionCodBarrasSet").Include("Empresa").Include("UnidadGestion");
				}
				return _configuracionCodBarrasSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<ConfiguracionCodBarrasItem> _empty_configuracionCodBarrasItemSet;
        public global::System.Data.Objects.ObjectQuery<ConfiguracionCodBarrasItem> EmptyConfiguracionCodBarrasItemSet
        {
            get{
				if ((_empty_configuracionCodBarrasItemSet == null))
				{
					_empty_configuracionCodBarrasItemSet = base.CreateObjectSet<ConfiguracionCodBarrasItem>("ConfiguracionCodBarrasItemSet");
				}
				return _empty_configuracionCodBarrasItemSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<ConfiguracionCodBarrasItem> _configuracionCodBarrasItemSet;
        public global::System.Data.Objects.ObjectQuery<ConfiguracionCodBarrasItem> ConfiguracionCodBarrasItemSet
        {
            get
			{
				if ((_configuracionCodBarrasItemSet == null))
				{
					// Loads the Categoria and the owning ConfiguracionCodBarras for each item,
					// giving a path from item back to its configuration within one query.
					_configuracionCodBarrasItemSet = base.CreateObjectSet<ConfiguracionCodBarrasItem>("ConfiguracionCodBarrasItemSet").Include("Categoria").Include("ConfiguracionCodBarras");
				}
				return _configuracionCodBarrasItemSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<ConversionUnidad> _empty_conversionUnidadSet;
        public global::System.Data.Objects.ObjectQuery<ConversionUnidad> EmptyConversionUnidadSet
        {
            get{
				if ((_empty_conversionUnidadSet == null))
				{
					_empty_conversionUnidadSet = base.CreateObjectSet<ConversionUnidad>("ConversionUnidadSet");
				}
				return _empty_conversionUnidadSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<ConversionUnidad> _conversionUnidadSet;
        public global::System.Data.Objects.ObjectQuery<ConversionUnidad> ConversionUnidadSet
        {
            get
			{
				if ((_conversionUnidadSet == null))
				{
					// ConversionUnidad references two units, UnidadDestino and UnidadOrigen. Both
					// are included so that each conversion arrives with its source and target
					// units.
					_conversionUnidadSet = base.CreateObjectSet<ConversionUnidad>("ConversionUnidadSet").Include("UnidadDestino").Include("UnidadOrigen");
				}
				return _conversionUnidadSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<Costo> _empty_costoSet;
        public global::System.Data.Objects.ObjectQuery<Costo> EmptyCostoSet
        {
            get{
				if ((_empty_costoSet == null))
				{
					_empty_costoSet = base.CreateObjectSet<Costo>("CostoSet");
				}
				return _empty_costoSet;
			}
        }

        private global::System.Data.Objects.ObjectQuery<Costo> _costoSet;
        public global::System.Data.Objects.ObjectQuery<Costo> CostoSet
        {
            get
			{
				if ((_costoSet == null))
				{
					// Three references are loaded per Costo: Moneda, UltimaCompraDocumento and
					// UltimaCompraMoneda. UltimaCompraMoneda is a separate navigation from Moneda,
					// so the two may point to different rows.
					_costoSet = base.CreateObjectSet<Costo>("CostoSet").Include("Moneda").Include("UltimaCompraDocumento").Include("UltimaCompraMoneda");
				}
				return _costoSet;
			}
        }
	
        private global::System.Data.Objects.ObjectQuery<CreditoGenerado> _empty_creditoGeneradoSet;
        public global::System.Data.Objects.ObjectQuery<CreditoGenerado> EmptyCreditoGeneradoSet
        {
            get{
				if ((_empty_creditoGeneradoSet == null))
				{
					// Unlike the other Empty views without includes for types lacking a Borrado
					// flag, this one filters on Borrado. CreditoGenerado rows flagged as deleted
					// are therefore excluded here.
					_empty_creditoGeneradoSet = base.CreateObjectSet<CreditoGenerado>("CreditoGeneradoSet").Where("it.Borrado = false"); 
				}
				return _empty_creditoGeneradoSet;
			}
        }
	
		#endregion
	}
}
