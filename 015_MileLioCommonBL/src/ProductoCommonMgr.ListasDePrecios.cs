/*
 * Loads every price list with its base list and turns each into a selection object. A second pass
 * then links each object to the one for its base list, so callers get a connected structure.
 */
using MileLio.Entities;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Contexts;
using System.Security.Cryptography;
using System.Web.Script.Serialization;

namespace MileLio.Common.BL
{
    public partial class ProductoCommonMgr : BLManager
    {
        #region Listas de Precios
        private List<ListaPrecioSelectionData> GetAllListaPrecioSelectionDataWithFullStructureLoaded()
        {
            // The base relation is included in the same query so the projection below can read its
            // IDListaPrecio.
            var listasDB = Context._EmptyListaPrecioSet.Include(x=>x.ListaBase).ToList();
            var listasReturn = new List<ListaPrecioSelectionData>();

            listasReturn.AddRange(
                listasDB.Select(lista => new ListaPrecioSelectionData
                {
                    ID = lista.ID,
                    Nombre = lista.Nombre,
                    TipoPreciosLista = lista.TipoPreciosLista,
                    IDListaPrecioBase = lista.ListaBase?.IDListaPrecio

                }).ToList()
            );


            // Linking waits until all objects exist, because a base list may come later in the
            // sequence. SingleOrDefault throws if two entries share an ID, and leaves null if the
            // base is absent.
            foreach (var lista in listasReturn)
            {
                if (lista.IDListaPrecioBase != null)
                    lista.ListaPrecioBase =
                        listasReturn.SingleOrDefault(x => x.ID == lista.IDListaPrecioBase);

            }


            return listasReturn;

        }



        #endregion
    }

}
