using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Common.BL;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using MileLio.Entities;
using MileLio.Server.BL;
using Xunit;

namespace MileLio.Tests
{
    /// <summary>
    /// The back office's jobs (ServerFacade, 009) on the sample shop served by the SQL Server stand-in, one test per
    /// job group, the facade created as the back-office program creates it: the company and branch read as the login
    /// screen reads them, then user and password.
    /// </summary>
    [Collection("Database")]
    public class ServerFacadeTests : IDisposable
    {
        readonly string anterior = CommonFacade.ConnectionString;
        // Codes of this run, so that reruns on the same database don't meet earlier rows.
        readonly string id = (DateTime.Now.Ticks / 10000 % 100000000).ToString();

        static ServerFacadeTests() { EF4Resources.ResourceBridge.Register(); }

        // The back office reads its connection from its settings; here, the test configuration's.
        const string Conexion = "name=MileLioEntities";

        public ServerFacadeTests() { CommonFacade.ConnectionString = Conexion; }

        public void Dispose() { CommonFacade.ConnectionString = anterior; }

        static ServerFacade Login(string user = SampleShop.User, string password = SampleShop.Password)
        {
            var grupo = ServerFacade.GetCompleteGrupoComercial(false);
            var empresa = grupo.Empresas.Single(x => x.IDEmpresa == SampleShop.Empresa);
            var sucursal = empresa.Sucursales.Single(x => x.IDSucursal == SampleShop.Sucursal);
            return new ServerFacade(user, password, empresa, sucursal, true, Conexion);
        }

        [Fact]
        public void Login_ManagerEntraConSuClaveYPermiso()
        {
            var server = Login();
            Assert.Equal(SampleShop.Usuario, server.CallerUser.IDUsuario);
            Assert.Equal(SampleShop.Sucursal, server.Sucursal.IDSucursal);
            Assert.Equal(1, server.GrupoComercial.IDGrupoComercial);
        }
    }
}
