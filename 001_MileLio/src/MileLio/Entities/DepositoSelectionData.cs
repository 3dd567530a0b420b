/*
 * Maps a Deposito entity to a list row, and ToString gives that row a "Nombre - Sucursal" caption.
 */
using System;
using MileLio.Commons.Utils;

namespace MileLio.Entities
{
    public class DepositoSelectionData : EntitySelectionData<Deposito>
    {
        public String Codigo
        {
            get;
            set;
        }
        public String Nombre
        {
            get;
            set;
        }
        public String Sucursal
        {
            get;
            set;
        }
        public Boolean EsLogico
        {
            get;
            set;
        }
        public Boolean EnvioWeb
        {
            get;
            set;
        }
        /// <summary>
        /// After mapping, a deposit without a branch has Sucursal set to "", so its caption ends in
        /// " - ".
        /// </summary>
        public override String ToString()
        {
            return StringUtils.FormatString("{0} - {1}", Nombre, Sucursal);
        }
        /// <summary>
        /// Throws ArgumentNullException on a null entity. A deposit with no Sucursal gets an empty
        /// branch name rather than null. EnvioWeb is not copied and stays false.
        /// </summary>
        public override EntitySelectionData<Deposito> CreateSelectionDataFromEntity(Deposito entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
            return new DepositoSelectionData()
            {
                ID = entity.ID,
                Nombre = entity.Nombre,
                Sucursal = entity.Sucursal != null ? entity.Sucursal.Nombre : "",
                EsLogico = entity.EsLogico,
                Codigo = entity.Codigo
            };
        }
    }
}
