using System;
using System.Collections.Generic;

namespace MileLio.Reports.ListadosOperativos.Adapters
{
    public class CierreCajaResumenVentaData
    {
    }
}
