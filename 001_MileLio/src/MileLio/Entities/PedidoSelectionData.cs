/*
 * Models an order for lists and picking, with header data on the outer class and one
 * PedidoLineaSelectionData per SKU line in Lineas. Each line derives its pending and served
 * quantities from requested, supplied, reserved and not-to-supply amounts. The header's quantity
 * properties sum those over Lineas on every read, and EstadoPedidoConBackOrder refines the stored
 * state from those sums. CreateSelectionDataFromEntity builds the header first and then the lines,
 * each with a back-reference to it, so a line can show its order's branches.
 */
using MileLio.Commons.Utils;
using MileLio.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace MileLio.Entities
{
    public class PedidoSelectionData : EntitySelectionData<Pedido>
    {
        /// <summary>
        /// ID de proveedor asociado. Usado cuando generamos remitos de recepcion para recibir ordenes de compra
        /// </summary>
        public long? IDProveedor
        {
            get;
            set;
        }
        /// <summary>
        /// One order line. Its derived quantities depend only on its four stored amounts and are
        /// recomputed on each read.
        /// </summary>
        public class PedidoLineaSelectionData : EntitySelectionData<PedidoSKU>
        {
            public long IDSKUEmpresa
            {
                get;
                set;
            }
            public PedidoSelectionData Pedido
            {
                get;
                set;
            }
            public SKUEmpresaSelectionData SKUEmpresa
            {
                get;
                set;
            }
            public String CodigoSKU
            {
                get;
                set;
            }
            public Double Cantidad
            {
                get;
                set;
            }
            public Double CantidadAbastecida
            {
                get;
                set;
            }
            /// <summary>
            /// Supplied plus reserved; for example, 3 supplied and 4 reserved give 7 served.
            /// </summary>
            public Double CantidadServida
            {
                get => CantidadAbastecida + CantidadReservada;
            }
            /// <summary>
            /// Takes reserved units off the unreserved pending amount and clamps at 0. With
            /// Cantidad 10, CantidadNoAbastecer 2, CantidadAbastecida 3 and CantidadReservada 4,
            /// CantidadPendienteSinReservada is 5 and this is 1. Reserving more than is pending
            /// gives 0, not a negative number.
            /// </summary>
            public Double CantidadPendiente
            {
                get => Math.Max(CantidadPendienteSinReservada - CantidadReservada, 0);
            }
            /// <summary>
            /// Requested minus not-to-supply minus supplied, clamped at 0, so oversupply never
            /// shows as negative pending. Reservations are not counted here.
            /// </summary>
            public Double CantidadPendienteSinReservada
            {
                get => Math.Max(Cantidad - CantidadNoAbastecer - CantidadAbastecida, 0);
            }
            public Double CantidadReservada
            {
                get;
                set;
            }
            public Double CantidadNoAbastecer
            {
                get;
                set;
            }
            /// <summary>
            /// Returns "Origen --&gt; Destino" only when the line has a parent order and both
            /// branch names are non-blank; otherwise returns an empty string.
            /// </summary>
            public string PedidoSucursalOrigenYDestino
            {
                get
                {
                    if (Pedido != null && !String.IsNullOrWhiteSpace(Pedido.SucursalOrigen) && !String.IsNullOrWhiteSpace(Pedido.SucursalDestino))
                    {
                        return Pedido.SucursalOrigen + " --> " + Pedido.SucursalDestino;
                    }
                    return "";
                }
            }

        }



        public Boolean Selected
        {
            get;
            set;
        }

        public string VersionApp
        {
            get;
            set;
        }

        public string SerieInterna
        {
            get;
            set;
        }

        public long NumeroInterno
        {
            get;
            set;
        }

        /// <summary>
        /// Empty when SerieInterna is null or empty; otherwise "serie-numero". For example,
        /// SerieInterna "P" and NumeroInterno 125 give "P-125".
        /// </summary>
        public string SerieYNroInterno
        {
            get => String.IsNullOrEmpty(SerieInterna) ? "" : String.Format("{0}-{1}", SerieInterna, NumeroInterno);
        }

        public Int64 IDSucursalOrigen
        {
            get;
            set;
        }

        public Int64? IDSucursalDestino
        {
            get;
            set;
        }

        public Int64? IDDepositoDestino
        {
            get;
            set;
        }

        public String SucursalOrigen
        {
            get;
            set;
        }

        public String SucursalDestino
        {
            get;
            set;
        }

        public long IDDireccion
        {
            get;
            set;
        }
        public long? IDCliente
        {
            get;
            set;
        }

        public String UsuarioPicking
        {
            get;
            set;
        }
        public Int64? IDUsuarioPicking
        {
            get;
            set;
        }

        public String Cliente
        {
            get;
            set;
        }

        public String ClienteRazonSocial
        {
            get;
            set;
        }
        public String ClienteSucursal
        {
            get;
            set;
        }

        public String SucursalDepositoDestino
        {
            get;
            set;
        }

        public String SucursalDireccionCliente
        {
            get;
            set;
        }
        public String Descripcion
        {
            get;
            set;
        }


        /// <summary>
        /// This and the other header quantities enumerate Lineas on each read. A null Lineas makes
        /// Sum throw ArgumentNullException, so Lineas must be set before any of them is read.
        /// </summary>
        public Double CantidadPedida
        {
            get => Lineas.Sum(x => x.Cantidad);
        }
        public Double CantidadAbastecida
        {
            get => Lineas.Sum(x => x.CantidadAbastecida);
        }
        public Double CantidadReservada
        {
            get => Lineas.Sum(x => x.CantidadReservada);
        }
        public Double CantidadPendiente
        {
            get => Lineas.Sum(x => x.CantidadPendiente);
        }
        public Double CantidadNoAbastecer
        {
            get => Lineas.Sum(x => x.CantidadNoAbastecer);
        }
        public Double CantidadServida
        {
            get => Lineas.Sum(x => x.CantidadServida);
        }
        /// <summary>
        /// Groups lines by the SKU's UnidadGestionNombre; a line without a SKUEmpresa falls under a
        /// null key. No lines gives null, and a single group gives its name. Several groups give
        /// "Varios (n): " followed by the keys, joined through StringUtils.Flatten with "|" and
        /// limited to 200 characters by StringUtils.LimitMaxLength.
        /// </summary>
        public String UnidadGestion
        {
            get
            {
                if (Lineas == null || !Lineas.Any())
                {
                    return null;
                }
                else
                {
                    List<IGrouping<string, PedidoLineaSelectionData>> ugs = Lineas.GroupBy(x => x.SKUEmpresa?.UnidadGestionNombre).ToList();
                    if (ugs.Count == 1)
                    {
                        return ugs.First().Key;
                    }
                    else
                    {
                        return StringUtils.FormatString("Varios ({0}): {1}", ugs.Count, StringUtils.LimitMaxLength(StringUtils.Flatten(ugs.Select(x => x.Key), "|"), 200, true));
                    }
                }
            }
        }

        /// <summary>
        /// Falls back to the destination branch when Cliente is null or empty; the factory sets
        /// Cliente to an empty string for an order without a client.
        /// </summary>
        public string Destino => String.IsNullOrEmpty(Cliente) ? (SucursalDestino == null ? "" : SucursalDestino) : Cliente;

        /// <summary>
        /// Same test as Destino, so an empty Cliente from the factory yields an empty string.
        /// </summary>
        public string ClienteYSucursal => !String.IsNullOrEmpty(Cliente) ? string.Format("{0} | {1}", ClienteRazonSocial, ClienteSucursal) : "";



        public DateTime? FechaPedido
        {
            get;
            set;
        }

        public DateTime? FechaLimite
        {
            get;
            set;
        }

        public DateTime? FechaDocumento
        {
            get;
            set;
        }

        public EstadoPedido EstadoPedido
        {
            get;
            set;
        }
        /// <summary>
        /// Refines only EnPreparacion, and the pending test runs first. With nothing pending, the
        /// result is PreparadoSinAbastecimiento, even if every unit was marked not to supply. With
        /// units still pending but some supplied or reserved, it is ParcialmentePreparado. Any
        /// other state is returned as stored, and each read recomputes the line sums.
        /// </summary>
        public EstadoPedido EstadoPedidoConBackOrder
        {
            get
            {
                if (EstadoPedido == EstadoPedido.EnPreparacion && CantidadPendiente <= 0)
                {
                    return EstadoPedido.PreparadoSinAbastecimiento;
                }
                else if (EstadoPedido == EstadoPedido.EnPreparacion && (CantidadAbastecida > 0 || CantidadReservada > 0))
                {
                    return EstadoPedido.ParcialmentePreparado;
                }
                else
                {
                    return EstadoPedido;
                }
            }
        }


        public Int64 IDTipoDocumento
        {
            get;
            set;
        }

        public String TipoDocumentoNombre
        {
            get;
            set;
        }

        public String RazonSocial
        {
            get;
            set;
        }

        public IEnumerable<PedidoLineaSelectionData> Lineas
        {
            get;
            set;
        }

        /// <summary>
        /// Reopening is offered for Preparado or Cerrado orders, and closing only for
        /// EnPreparacion. Both checks read the stored EstadoPedido, not EstadoPedidoConBackOrder.
        /// </summary>
        public bool CanOpenPedido => EstadoPedido == EstadoPedido.Preparado || EstadoPedido == EstadoPedido.Cerrado;
        public bool CanClosePedido => EstadoPedido == EstadoPedido.EnPreparacion;

        /// <summary>
        /// Reads SucursalOrigen.IDSucursal and Direccion.IDDireccion without a null check, so both
        /// references must be loaded. The other references are guarded and give empty names or null
        /// IDs when absent. Properties outside the initializer, such as IDProveedor, the picking
        /// user and the client detail fields, stay unset.
        /// </summary>
        public override EntitySelectionData<Pedido> CreateSelectionDataFromEntity(Pedido x)
        {
            PedidoSelectionData retorno = new PedidoSelectionData
            {
                ID = x.ID,
                VersionApp = x.VersionApp,
                IDTipoDocumento = x.IDTipoDocumento,
                TipoDocumentoNombre = x.TipoDocumento?.Nombre,
                SerieInterna = x.SerieInterna,
                NumeroInterno = x.NumeroInterno,
                FechaPedido = x.FechaPedido,
                FechaLimite = x.Fechalimite,
                IDSucursalOrigen = x.SucursalOrigen.IDSucursal,
                SucursalOrigen = x.SucursalOrigen != null ? x.SucursalOrigen.Nombre : string.Empty,
                CodSucursalOrigen = x.SucursalOrigen != null ? x.SucursalOrigen.Codigo : string.Empty,
                IDSucursalDestino = x.SucursalDestino?.IDSucursal,
                SucursalDestino = x.SucursalDestino != null ? x.SucursalDestino.Nombre : string.Empty,
                CodSucursalDestino = x.SucursalDestino != null ? x.SucursalDestino.Codigo : string.Empty,
                IDDireccion = x.Direccion.IDDireccion,
                IDCliente = x.Cliente?.IDCliente,
                Cliente = x.Cliente != null ? x.Cliente.Nombre : string.Empty,
                EstadoPedido = x.EstadoPedido,
                Dato1 = x.Dato1,
                Dato2 = x.Dato2,
                Dato3 = x.Dato3,
                Dato4 = x.Dato4,
                Dato5 = x.Dato5,
                Dato6 = x.Dato6,

            };
            // Lines are built after retorno so each can point back at it. ToList materializes them
            // once, so the header sums reuse the same objects instead of remapping every SKU on
            // each enumeration. Each line sets only Cantidad, from CantidadPedida; supplied,
            // reserved and not-to-supply amounts stay 0, so the whole quantity shows as pending.
            // Every SKU must have its SKUEmpresa and CodigoInterno loaded.
            retorno.Lineas = x.SKUs.Select(y => new PedidoLineaSelectionData { Pedido = retorno, SKUEmpresa = new SKUEmpresaSelectionData().CreateSelectionDataFromEntity(y.SKUEmpresa) as SKUEmpresaSelectionData, CodigoSKU = y.SKUEmpresa.CodigoInterno.CodigoBarras, Cantidad = y.CantidadPedida, IDSKUEmpresa = y.SKUEmpresa.IDSKUEmpresa }).ToList();
            return retorno;
        }

        public string CodSucursalDestino
        {
            get;
            set;
        }
        public string CodSucursalOrigen
        {
            get;
            set;
        }
        public string NroPedidoExterno
        {
            get;
            set;
        }

        public double? Dato2
        {
            get;
            set;
        }

        public double? Dato1
        {
            get;
            set;
        }

        public string Dato4
        {
            get;
            set;
        }

        public double? Dato3
        {
            get;
            set;
        }

        public string Dato5
        {
            get;
            set;
        }

        public string Dato6
        {
            get;
            set;
        }
        public string Temporada
        {
            get;
            set;
        }

    }
}
