using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Entities;
using MileLio.Commons.Exceptions;
using MileLio.Common.BL.ParamObjects;
using MileLio.Commons;
using MileLio.Commons.Utils;
using System.Data.Objects.SqlClient;
using MileLio.Common.BL.Utils;


namespace MileLio.Common.BL
{
    public partial class FacturacionCommonMgr : BLManager
    {
        /*
         * Para saber si el usuario está consultando o canjeando un Vale, busca por su ID y su Código (en caso de que su ID sea un número).
         * De esta forma intenta evitar posibles conflictos entre ID de Vales y Código de Gifts.
         * Si lo encuentra entonces es un Vale, si no lo encuentra puede ser un Gift Card.
         */
        internal SearchValeParam SearchVale(string IDValeORCodigoGift)
        {
            if (IDValeORCodigoGift == null)
                throw new ArgumentNullException("IDValeORCodigoGift");

            //Con esto, lo busco por Código o ID
            Int64 idValeORCodigoGiftAsNumber;
            // A numeric input can hit both a voucher ID and a gift card code. Text input can only
            // match a gift card code, so the ID comparison is skipped.
            bool idValeORCodigoGiftIsNumber = Int64.TryParse(IDValeORCodigoGift, out idValeORCodigoGiftAsNumber);

            //Con estos traigo las monedas y cotizaciones
            List<Moneda> monedas = Context.EmptyMonedaSet.ToList();            

            var sets = Context.EmptyValeSet
                .Include(x => x.Sucursal)
                .Include(x => x.TipoDocumento)
                .Include(x => x.ImpuestoIVA)
                .Select(x => x);

            //Filtro por ID o Cod			
            if (idValeORCodigoGiftIsNumber)
                sets = sets.Where(x => x.IDDocumento == idValeORCodigoGiftAsNumber || x.CodigoGiftCard == IDValeORCodigoGift);
            else
                sets = sets.Where(x => x.CodigoGiftCard.Equals(IDValeORCodigoGift));

            //pruebo listándolo primero para salir del "loop" de tipos anónimos (si es localstorage siempre termino con tipo anónimo)
            List<Vale> valesFound = sets.ToList();
            Vale vale = null;

            //si no encontré Vales devuelvo null
            if (!valesFound.Any())
                return null;

            // A single match is returned whatever its state, so a used or cancelled voucher still
            // reports that status. With several matches only the unused, uncancelled ones count,
            // and exactly one of them must remain.
            if (valesFound.Count == 1)
            {
                vale = valesFound.First();
            }
            else
            {
                List<Vale> valesNoAplicadosOCancelados = valesFound.Where(x => !x.Utilizado && !x.Cancelado).ToList();

                //hay Vales que no fueron utilizados ni cancelados
                if (valesNoAplicadosOCancelados.Count == 1)
                {
                    vale = valesNoAplicadosOCancelados.First();
                }
                else //tengo más de un Vale que no fue utilizado o cancelado...no sé cual es
                {
                    // This also fires when every match is used or cancelled, and then the message
                    // reports zero vouchers.
                    throw new BusinessException(StringUtils.FormatString("Se encontrarón {0} VALES con Código {1}", valesNoAplicadosOCancelados.Count, IDValeORCodigoGift));
                }
            }

            //cargo si tiene ListaPrecio para saber si debo buscarle los artículos

            Context.LoadPropertiesIfNull(vale, x => x.Cliente.CategoriaCliente.ListaPrecio);

            // Only the first branch's price list is loaded; this assumes the category has at least
            // one branch, since indexing element zero of an empty list fails.
            Context.LoadPropertiesIfNull(vale,x=> x.Cliente.CategoriaCliente.Sucursales[0].ListaPrecio);

            if (vale.Cancelado)
                return new SearchValeParam()
                {
                    MonedaVale = vale.Moneda,
                    EstadoVale = EstadoVale.CANCELADO,
                    FechaVencimiento = vale.Vencimiento,
                    FechaCancelacion = vale.FechaCancelacion.Value,
                    ComentariosCancelacion = vale.ComentariosCancelacion
                };
            else
                if (vale.Utilizado)
                    return new SearchValeParam()
                    {
                        MonedaVale = vale.Moneda,
                        EstadoVale = EstadoVale.UTILIZADO,
                        FechaVencimiento = vale.Vencimiento,
                        FechaUtilizacion = vale.FechaUso.Value
                    };
                else
                {
                    //Voy a cargar también el cliente para ver si me permite descontar el vale si está vencido
                    Context.LoadPropertiesIfNull(vale, x => x.Cliente);

                    // An expired voucher is still reported as available when the customer's rules
                    // allow expired vouchers to be applied automatically, so the customer is
                    // loaded first.
                    if (vale.Vencido)
                    {
                        
                        var docCommonMgr = new DocumentoCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal);

                        if (!docCommonMgr.CanUseValeVencidoAutomaticamente(vale))
                            return new SearchValeParam()
                            {
                                MonedaVale = vale.Moneda,
                                EstadoVale = EstadoVale.VENCIDO,
                                Vale = vale,
                                FechaVencimiento = vale.Vencimiento
                            };

                        else
                            return new SearchValeParam()
                            {
                                MonedaVale = vale.Moneda,
                                EstadoVale = EstadoVale.DISPONIBLE,
                                Vale = vale,
                                FechaVencimiento = vale.Vencimiento
                            };
                    }
                    else
                        return new SearchValeParam()
                        {
                            MonedaVale = vale.Moneda,
                            EstadoVale = EstadoVale.DISPONIBLE,
                            Vale = vale,
                            FechaVencimiento = vale.Vencimiento
                        };                                        
                }
        }



        //Obtengo los IDDocumento de los Remitos que no están realizados y son "Prevencionistas"
        internal List<long> GetRemitosSinFirma(DateTime? fechaDesde, DateTime? fechaHasta)
        {
            // Missing bounds widen to the full date range, so null on both sides returns every
            // unsigned note.
            fechaDesde = fechaDesde ?? DateTimeUtil.GetMinDate();
            fechaHasta = fechaHasta ?? DateTimeUtil.GetMaxDate();

            // A note counts as unsigned while it has no CFE data. Only document types with mode 3
            // or 4 are included.
            var remitos = this.Context.EmptyRemitoSet
                .Where(f => f.FechaDocumento >= fechaDesde && f.FechaDocumento <= fechaHasta
                    && (f.TipoDocumento.tModo == 3 || f.TipoDocumento.tModo == 4)
                    && f.CFEData == null);

            return remitos.Select(f => f.IDDocumento).ToList();
        }


        /// <summary>
        /// En el arqueo afecta solo el valor, lo actualiza y actualiza la diferencia y le serva a mostrar el valor lo que se le uso en la diferencia
        /// </summary>
        /// <param name="arqueoValorID">Id del valor a actualizar</param>
        /// <param name="valorTeo">Nuevo valor teorico</param>
        /// <param name="valorReal">Nuevo valor real</param>
        internal void ActualizarValorArqueo(EntityID<ArqueoValorCaja> arqueoValorID, decimal valorTeo, decimal valorReal)
        {
            var arqueoValor = Context.EmptyArqueoValorCajaSet
                                    .Include(x => x.ArqueoCaja)                                         //Para poder ver si es pase o no
                                    .Where(x => x.IDValorCaja == arqueoValorID.ID)
                                    .FirstOrDefault();

            if (arqueoValor == null)
                throw new EntityNotFoundException(typeof(ArqueoValorCaja), arqueoValorID.ID);

            // The rate is recovered from the stored amounts before they are overwritten. For
            // example, 100 theoretical with 4000 in local currency gives 40, so a new value of 120
            // becomes 4800. If both stored amounts are zero, the rate stays 1 and the local amount
            // equals the new value.
            decimal cotizacion = decimal.One;               //Por default la cotizacion es 1

            //Recuperamos la cotizacion
            if (arqueoValor.MontoTeorico != decimal.Zero)
                cotizacion = arqueoValor.MontoTeoricoML / arqueoValor.MontoTeorico;
            else if (arqueoValor.MontoReal != decimal.Zero)
                cotizacion = arqueoValor.MontoRealML / arqueoValor.MontoReal;

            //Asigno los montos
            arqueoValor.MontoTeorico = valorTeo;
            arqueoValor.MontoTeoricoML = (valorTeo * cotizacion);
            arqueoValor.MontoReal = valorReal;
            arqueoValor.MontoRealML = (valorReal * cotizacion);

            Context.ApplyChanges(arqueoValor);

            //Ahora quiero actualizar el arqueo de caja para decir que ya no se pasó a contabilidad
            ArqueoCaja arqueoCaja = null;

            //Me fijo si es el arqueo de pasaje o un arqueo de pase y si es de pase actualizo su pasaje también
            if(arqueoValor.ArqueoCaja.TipoArqueo == TipoArqueo.APERTURA)
                arqueoCaja = arqueoValor.ArqueoCaja;
            else
            {
                arqueoCaja = Context.EmptyArqueoCajaSet
                                    .Where(x => x.tTipoArqueo == (int)TipoArqueo.APERTURA &&
                                                x.IDAperturaCaja == arqueoValor.IDArqueoCaja)
                                    .FirstOrDefault();
            }

            // When no opening count is found, only the value changes and no export flag is
            // cleared.
            if (arqueoCaja != null)
            {
                // Clearing the export date marks the count as not yet sent to accounting, so the
                // edited amounts go out again.
                arqueoCaja.FechaPasajeContabilidad = null; //Para perder el flag si pasó o no a contabilidad el arqueo

                Context.ApplyChanges(arqueoCaja);
            }
        }
        private abstract class SaveReciboUpdateStrategy
        {
            public abstract void UpdateDocumentosYVencimientos(MileLioEntities context, Recibo recibo, List<long> idsDocumentosPagos);
        }

        internal ReciboSelectionData GetReciboForPrint(EntityID<Recibo> reciboID, bool esInstalacionMultiEmpresa,
           List<PagoFacturaSelectionData> vencimientosPendientesToShow = null //si no quieren isntalar el "POSPREVIMPR.exe/dll" o equivalente para preimprimir en su pos los recibos les paso una lista prearmada
           )
        {
            if (reciboID == null)
                throw new ArgumentNullException("reciboID");

            // Only the first receipt the filter returns is used.
            ReciboSelectionData recibo = this.GetRecibosByFilter(new List<long> { reciboID.ID }, true, null, null, null, null, null, null, false, null, null, null, false, null).FirstOrDefault();

            if (recibo == null)
                throw new EntityNotFoundException(typeof(Remito), reciboID.ID);

            if (recibo.ClienteID != null)
            {
                var lastCreditLimitDetails = GetSaldoClientePorSucursal(new EntityID<Cliente>(recibo.ClienteID.Value));

                recibo.SaldosPorSucursal = lastCreditLimitDetails.ToList();
            }

            //Con esto estoy metiendo aparte la logica de cuales son los vencs que se pueden pagar
            if (vencimientosPendientesToShow == null)
                LoadVencimientosInRecibo(recibo, esInstalacionMultiEmpresa);
            else
                recibo.FacturasClientePendientesPago = vencimientosPendientesToShow;

            // The logo comes from the receipt's own branch, not the current branch; it is null
            // when the branch has no report image.
            recibo.LogoSucursal = this.Context.SucursalSet.Where(x => x.IDSucursal == recibo.IDSucursal).Select(x => x.ImagenReportes.Img).FirstOrDefault();

            return recibo;
        }


        /// <summary>
        /// Modifica recibo para incluirle los vencimientos pendientes o las facturas a pagar del cliente
        /// </summary>
        protected void LoadVencimientosInRecibo(ReciboSelectionData reciboSel, bool esInstalacionMultiEmpresa)
        {
            if (reciboSel.ClienteID != null)
            {
                // The list is rebuilt from scratch, so any earlier content is dropped.
                reciboSel.FacturasClientePendientesPago = new List<PagoFacturaSelectionData>();

                var cliente = Context._EmptyClienteSet.Where(x => x.IDCliente == reciboSel.ClienteID.Value).FirstOrDefault();
                if (cliente == null)
                    throw new EntityNotFoundException(typeof(Cliente), reciboSel.ClienteID.Value);

                var mgr = new FacturacionCommonMgr(this.Context, this.CallerUser, this.Empresa, this.Sucursal);

                var facturasPendientes = mgr.GetFacturas(esInstalacionMultiEmpresa, null, null, null,
                    null, null, null, null, null, null, null, null, null, null, null,
                    cliente, null, null, 0, TipoIncluirImagen.NINGUNO, TipoIncluirImagen.NINGUNO, null, true, null, null, null, 0, 0).ToList();

                //Agrego las Facturas y sus vencimientos pendientes
                foreach (var f in facturasPendientes)
                {
                    // An invoice with no instalments is treated as a cash sale and listed as a
                    // whole so it can still be paid. Cash invoices settle all their instalments on
                    // their own.
                    if (!f.Vencimientos.Any())
                    {
                        //desde el 02/05/2017 agrego las facturas contado como venciomientos pendientes para poder pagar si 
                        //se olvidó hacerlo en el momento de la venta (se puede hacer porque una factura contado cancela sola todos sus vencimientos)
                        PagoFacturaSelectionData rpf = new PagoFacturaSelectionData(f);

                        reciboSel.FacturasClientePendientesPago.Add(rpf);
                    }
                    else
                    {

                        //Me fijo que no este pagado y ordeno por monto TEO
                        foreach (var v in f.Vencimientos.Where(x => !x.FechaSaldado.HasValue).OrderBy(x => x.Cuota))
                        {
                            PagoFacturaSelectionData cli = new PagoFacturaSelectionData(f, v);

                            reciboSel.FacturasClientePendientesPago.Add(cli);
                        }
                    }
                }


                // Debo mostrae los recibos pendientes de pago Aca

                var recibosPendientes = this.GetRecibosByFilter(null, false, IDsHelper.GetEntityID<Cliente>(cliente), null, null, null, null, null, true, null, null, null, false, null);

                // Receipts still pending for the same customer are listed alongside the invoices.
                foreach (var r in recibosPendientes)
                {
                    PagoFacturaSelectionData rpf = new PagoFacturaSelectionData(r);
                    reciboSel.FacturasClientePendientesPago.Add(rpf);
                }
            }
        }

		public List<PromocionFinanciera> GetPromosFinancierasHabilitadas(EntityID<PlanPagos> pPagos, double? descuentoEnFactura, string codigoBanco,
			bool filtrarHabilitadaSucursalActual, DateTime? fecha)
		{
            // When no date is given, local time is used, and the start and end of the validity
            // window are inclusive.
            DateTime now = fecha ?? DateTime.Now;//Hora local

			var qp = from p in Context.EmptyPromocionFinancieraSet.Include(x => x.PlanPagos.TarjetaCredito).Include(x => x.Banco)
					 where p.VigenciaDesde <= now && (p.VigenciaHasta == null || p.VigenciaHasta >= now)
					 select p;

			if (filtrarHabilitadaSucursalActual && Sucursal != null)
			{
				// The branch filter applies only when a current branch exists; otherwise it is
				// silently skipped.
				qp = qp.Where(p => p.Sucursales.Select(x => x.IDSucursal).Contains(Sucursal.ID));
			}

			if (pPagos != null)
				qp = qp.Where(p => p.IDPlanPagos == pPagos.ID);

			// Zero or negative discounts behave like null and do not filter.
			if (descuentoEnFactura != null && descuentoEnFactura > 0)
				qp = qp.Where(p => p.DescuentoEnFactura == descuentoEnFactura.Value);

			if (!string.IsNullOrWhiteSpace(codigoBanco))
				qp = qp.Where(p => p.Banco.Codigo == codigoBanco);

			var q = qp.ToList();

			return q;
		}

        public void CargarCodigosGTIN(MileLio.Entities.FacturaSelectionData factura)
        {
            //obtengo los codigos
            Dictionary<string, string> dc = new Dictionary<string, string>();
            var codsProducto = factura.Lineas.Select(x => x.CodigoProducto);
            // ToDictionary throws if two products share the same internal code. The lookup uses
            // the Lineas collection while the loop walks LineasReales.
            dc = Context.EmptyProductoSet.Where(x => codsProducto.Contains(x.CodigoInterno)).ToList().ToDictionary(x => x.CodigoInterno, x => x.CodigoGTINEFactura);

            foreach (var x in factura.LineasReales)
            {
                if (!x.IsValeAutoGenerado && !x.IsValeMedioPago && !x.IsVale)
                {
                    string gtin = null;

                    // A line whose product is not found keeps its existing GTIN. A found product
                    // with an empty GTIN gets the default code.
                    if (dc.TryGetValue(x.CodigoProducto, out gtin))
                    {
                        //si el código es nulo lo asigno a 7790001001054, que es el código de los productos que no tienen gtin
                        if (StringUtils.IsNullOrEmpty(gtin))
                            x.CodigoGTIN = "7790001001054";
                        else
                            x.CodigoGTIN = gtin;
                    }
                }
                else
                    x.CodigoGTIN = "7790001001054";
            }
        }
    }
}
