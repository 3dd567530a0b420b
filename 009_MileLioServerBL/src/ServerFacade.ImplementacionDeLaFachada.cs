#region Using

using System.Data.Entity;
using MileLio.Common.BL;
using MileLio.Entities;

#endregion

namespace MileLio.Server.BL
{
	public partial class ServerFacade : CommonFacade
	{
		#region Implementación de la Fachada
		#endregion
	}
}
