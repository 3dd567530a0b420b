using MileLio.Entities;
using MileLio.Commons.Utils;
using MileLio.Server.BL.Model;
using MileLio.Exceptions.Util;
using System.Data.Objects;
using PosNet;
using System.Linq.Expressions;
using System.Collections.Generic;
using MileLio.TransAct.BL.Model;
using MileLio.TransAct.BL;
using MileLio.TransAct.BL.Exceptions;
using MileLio.TransAct.BL.Factories;
using MileLio.Server.BL.Factories;
using MileLio.Interoperability.BL;
using MileLio.Interoperability.BL.Exceptions;
using Prisma.Communication.Client;
using MileLio.Server.Model;
using System.Transactions;
using MileLio.Branch.BL.Exceptions;
using APIsPagos.Fiserv;
using APIsPagos.Model.FISERV;
using APIsPagos.Infonet;
using System.Net.Mail;
using System.Net.Mime;
using APIsPagos.Infonet.Exceptions;
using DevExpress.Printing;
using APIsPagos.Helpers;
using MileLio.Interoperability.BL.Game;
using MileLio.Interoperability.Commons.BingoView.SocketMessages.ReadOnlyObject;
using MileLio.Reports;
using MileLio.Reports.Params;
using MileLio.Server.BL.Model.ArqueoDTOs;
using ResonanceITD;
using MileLio.Entities.Resonance;
using APIsPagos.ABITAB.Model;
using System.Security.Cryptography;
using APIsPagos.Model.ABITAB.ArchivoRegistrado;
using APIsPagos.ABITAB.BL;
using ResonanceITD.Exceptions;
using APIsPagos.Exception;
using APIsPagos.AFAP.Exceptions;
using APIsPagos.AFAP;
using APIsPagos.Model.AFAP;
using APIsPagos.Helpers.AFAP;
using Common_BL;
using LAPOS;
using APIsPagos.BROU;
using APIsPagos.Model.BROU.RecaudoIn;
using Common_BL.Model;
using APIsPagos.BROU.Exceptions;
using Commons;
using APIsPagos.Model.BROU;
using ValidacionFinancieraMOC;
using MileLio.Server.Exceptions;
using MileLio.TransAct.BL.Exceptions.Caca;
using TransactT4Api.BL;
using TransactT4Api.Interface.DTO;
using TransactT4Api.Enums;
using TransactT4Api.Inputs;
using TransactT4Api.Outputs;
using MileLio.Common.BL;

namespace MileLio.Branch.BL
{
    public partial class FacturacionMgr : BranchBLManager
    {
    }


    public class GadgetBranchFacade : GadgetCommonFacade
    {
        private BranchFacade Facade
        {
            // The "as" cast yields null if base.Facade holds anything other than a BranchFacade,
            // and callers then fail with a NullReferenceException rather than an invalid cast.
            get { return base.Facade as BranchFacade; }
        }

        /// <summary>
        /// The debugger steps over this constructor instead of into it.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        public GadgetBranchFacade(Usuario usuario, Sucursal sucursal, POS pos)
            : base(usuario, sucursal, sucursal.Empresa, false, pos)
        {
            // The branch facade is built with the IDs of the same user, branch and POS passed to
            // the base constructor, so both layers work on one context; base.Facade must be set
            // here because the Facade property only casts it.
            base.Facade = new BranchFacade(usuario.GetEntityID(), sucursal.GetEntityID(), pos.GetEntityID(), true, null, false);
        }
        #region Objetivos
        public List<ReportsDTO.RptObjetivoSucursal> GetObjetivosActualesSucursal(bool includeObjetivoDiario)
        {
            // Always queries the branch this gadget was created for; includeObjetivoDiario decides
            // whether the daily target is part of the current objectives returned.
            return this.Facade.GetObjetivosActualesSucursal(Sucursal.GetEntityID<Sucursal>(), includeObjetivoDiario);
        }
        #endregion
    }
}
