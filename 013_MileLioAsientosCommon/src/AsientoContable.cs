/*
 * Holds one accounting entry, made of header data and a list of AsientoContableLN lines, and
 * offers balance checks, clean-up steps and a delimited text round trip. The balance methods group
 * lines by EsDebe and subtract the debit total from the credit total. They use local-currency
 * amounts when lines mix currencies and original-currency amounts otherwise. AsientoBalancea,
 * NecesitaAjustarRedondeo and the export's P/E flag all rest on that difference. SumarizarLineas,
 * RedondearLineas and the two Eliminar methods rewrite Lineas in place, so calling them first
 * changes what the balance checks and ExportToFile see. ExportToFile writes columns in the order
 * ReadFromFileFile reads them back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MileLio.Commons.Exceptions;
using MileLio.Commons.Utils;
using System.IO;

namespace MileLio.AsientosCommon
{
    [Serializable]
    public class AsientoContable
    {
        public long IDCierreCaja { get; set; }
        /// <summary>
        /// Stays 0 unless set by the document constructor or read from a file; ExportToFile adds
        /// the "IdDoc:" text only when it is greater than 0.
        /// </summary>
        public long IDDocumento { get; set; }
        public DateTime Fecha { get; set; }
        public string Sucursal { get; set; }
        public string Descripcion { get; set; }
        /// <summary>
        /// Only ReadFromFileFile sets this, from the third header column ("P" or "E" as written by
        /// ExportToFile); nothing here recomputes it.
        /// </summary>
        public string FlagBalancea { get; set; }
        public TipoAsiento TipoAsiento { get; set; }

        public List<AsientoContableLN> Lineas { get; set; }
        /// <summary>
        /// Builds a cash-closing entry with IDDocumento left at 0 and an empty line list.
        /// </summary>
        public AsientoContable(long idCierreCaja, DateTime fecha,string CodigoSucursal)
        {
            TipoAsiento = TipoAsiento.CIERRE_CAJA;
            Lineas = new List<AsientoContableLN>();
            this.IDCierreCaja = idCierreCaja;
            this.Fecha = fecha;
            this.Sucursal = CodigoSucursal;
        }

        /// <summary>
        /// esCompra picks DOCUMENTO_COMPRA when true and DOCUMENTO_VENTA when false.
        /// </summary>
        public AsientoContable(long idCierreCaja, long idDocumento, DateTime fecha, string CodigoSucursal, bool esCompra)
        {
            TipoAsiento = esCompra ? TipoAsiento.DOCUMENTO_COMPRA : TipoAsiento.DOCUMENTO_VENTA;
            this.IDDocumento = idDocumento;
            Lineas = new List<AsientoContableLN>();
            this.IDCierreCaja = idCierreCaja;
            this.Fecha = fecha;
            this.Sucursal = CodigoSucursal;
        }

        public AsientoContable(long idCierreCaja, DateTime mes, string CodigoSucursal, TipoAsiento tipoAsiento)
        {
            // Rejects every type other than MES and MOVIMIENTOS, so callers must use the other
            // constructors for closing and document entries.
            if(tipoAsiento!=TipoAsiento.MES && tipoAsiento != TipoAsiento.MOVIMIENTOS)
                throw new ErrorDeProgramacionException(StringUtils.FormatString("Este constructor es para Asientos Mensuales o Movimientos manuales. Se recibión {0}",tipoAsiento));
            TipoAsiento = tipoAsiento;
            this.IDCierreCaja = idCierreCaja;
            Lineas = new List<AsientoContableLN>();
            this.Fecha = mes;
            this.Sucursal = CodigoSucursal;
        }

        public override String ToString()
        {
            return StringUtils.FormatString("{0} {1} {2:dd/MM/yy} {3}", IDCierreCaja, TipoAsiento, Fecha,IDDocumento);
        }

        //10-11-15: ahora la diferencia se calcula contra Moneda Nacional en lugar de Moneda Extranjera
        public decimal DiferenciaDebeHaber() {
            // Distinct CodMoneda values are counted, so a null code counts as one currency; with
            // no lines the count is 0 and the MO path returns zero.
            var esMultimoneda = CantidadMonedasEnLineas() > 1;
            if (esMultimoneda)
                return DiferenciaDebeHaberML();
            return DiferenciaDebeHaberMO();
        } 

        public int CantidadMonedasEnLineas() {
            return Lineas.Select(x => x.CodMoneda).Distinct().Count();
        }

        public decimal DiferenciaDebeHaberMO() {
            if (this.CantidadMonedasEnLineas() > 1)
                throw new ErrorDeProgramacionException("No se puede calcular la diferencia en MO cuando hay más de una moneda");
            // Grouping on EsDebe and ordering false before true puts credits at index 0 and debits
            // at index 1, so the result is credits minus debits, e.g. debit 100.00 and credit
            // 99.50 give -0.50.
            var sumas = Lineas.GroupBy(l => l.EsDebe)
                                 .Select(g => new { EsDebe = g.Key, Importe = g.Sum(x => x.ImporteMO) })
                                         .OrderBy(x => x.EsDebe).ToList();
            if (sumas.Count() == 0)
                return decimal.Zero;
            // A single group means all lines are on one side, which also yields the sentinel.
            if (sumas.Count() != 2)
                return new decimal(-99999);//hay algo raro, devuelve un valor muy grande para que sea claro que hay un problema
            return sumas[0].Importe - sumas[1].Importe;
        }

        public decimal DiferenciaDebeHaberML()
        {
            var sumas = Lineas.GroupBy(l => l.EsDebe)
                                 .Select(g => new { EsDebe = g.Key, Importe = g.Sum(x => x.ImporteML) })
                                         .OrderBy(x => x.EsDebe).ToList();
            if (sumas.Count() == 0)
                return decimal.Zero;
            if (sumas.Count() != 2)
                return new decimal(-99999);//hay algo raro, devuelve un valor muy grande para que sea claro que hay un problema
            return sumas[0].Importe - sumas[1].Importe;
        }

        public bool AsientoBalancea()
        {
            // True when the difference is under 0.01 in absolute value; an empty entry gives 0 and
            // passes, while the sentinel fails.
            return Math.Abs(DiferenciaDebeHaber()) < Decimal.One / 100;
        }

        public bool NecesitaAjustarRedondeo(int cifras_redondeo,int valorMaxRedondear = 5)
        {
            // Lower bound is 9/10^(cifras+1): with cifras_redondeo 2 it is 0.009, so a difference
            // of 0.014 rounds to 0.01 and qualifies, while 0.004 rounds to 0.00 and does not;
            // values of valorMaxRedondear or more are also excluded.
            var diferencia = Math.Round(Math.Abs(DiferenciaDebeHaber()), cifras_redondeo);
            //a partir de dos cifras decimales no sirve, a menos que se haya aplicado el redondeo para asientos contables (un signo mayor)
            return diferencia < valorMaxRedondear && diferencia > (decimal)(9 / Math.Pow(10, cifras_redondeo + 1));
        }

        public void ExportToFile(String filename, char fieldSeparator = ';', bool incluirFilaRotulos = true)
        {
            StreamWriter sw = new StreamWriter(filename);
            try
            {
                // Header columns: date, a description built from type, branch, date, closing id
                // and optional IdDoc, then P/E from AsientoBalancea, branch, closing id,
                // IDDocumento and the numeric TipoAsiento, matching indices 0 to 6 read by
                // ReadFromFileFile.
                String tot = String.Format("{0:dd/MM/yy}" + fieldSeparator + this.TipoAsiento.ToString() + 
                    " LOCAL {2} - {0:dd/MM/yy} Cierre:{3} {6}"+fieldSeparator+"{1}" + fieldSeparator + "{2}" + 
                    fieldSeparator + "{3}" + fieldSeparator + "{4}" + fieldSeparator+"{5}", Fecha,
                    (this.AsientoBalancea() ? "P" : "E"), Sucursal, IDCierreCaja,IDDocumento,(int)this.TipoAsiento,
                    IDDocumento>0?StringUtils.FormatString("IdDoc: {0}",IDDocumento):"");
                // Without the header row, ReadFromFileFile would treat the first entry line as the
                // header.
                if(incluirFilaRotulos)
                    sw.WriteLine(tot);
                // Credits come before debits, then lines are ordered by currency; each row ends
                // with a separator after ImporteML.
                foreach (var l in Lineas.OrderBy(x=>x.EsDebe).ThenBy(x=>x.CodMoneda).ToList())
                {
                    // Newlines in Comentarios become spaces so each entry line stays one text
                    // line.
                    String linea_texto = l.Cta + fieldSeparator + l.Comentarios.Replace(Environment.NewLine, " ") +
                                          fieldSeparator + (l.EsDebe ? "D" : "C") + fieldSeparator + l.NombreAuxiliar + 
                                          fieldSeparator + l.Auxiliar + fieldSeparator + l.CC + fieldSeparator + l.CodMoneda+
                                          fieldSeparator + String.Format("{0:0.00}",l.ImporteMO) + fieldSeparator +
                                          String.Format("{0:0.00}",l.ImporteML) + fieldSeparator;
                    sw.WriteLine(linea_texto);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // Closing in finally flushes and releases the file whether or not writing failed.
                sw.Close();
            }
        }

        public static AsientoContable ReadFromFileFile(String filename)
        {
            AsientoContable ret;
            try
            {
                FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
                using (StreamReader sr = new StreamReader(fs))
                {
                    String line = sr.ReadLine();
                    if (line == null)
                        throw new Exception("El archivo esta vacio");
                    // Reading always splits on ';', so only files exported with the default
                    // separator map to these columns.
                    var primeraLinea = line.Split(new char[] { ';' });
                    //19/12/09;LOCAL 2 - 19/12/09 Cierre:224;P;RE-2 - 19/12/09 Cierre:224
                    ret = new AsientoContable(0, DateTimeUtil.ParseDayMonthYear(primeraLinea[0]).Value,"");
                    ret.Descripcion = primeraLinea[1].Trim();
                    ret.FlagBalancea = primeraLinea[2].Trim(); 
                    ret.Sucursal = primeraLinea[3].Trim();  
                    ret.IDCierreCaja = long.Parse(primeraLinea[4].Trim());
                    
                    // Columns 5 and 6 are optional; when absent IDDocumento stays 0 and
                    // TipoAsiento stays CIERRE_CAJA.
                    if (primeraLinea.Length > 5)
                    {
                        if (!String.IsNullOrWhiteSpace(primeraLinea[5]))
                            ret.IDDocumento = long.Parse(primeraLinea[5].Trim());
                        if (!String.IsNullOrWhiteSpace(primeraLinea[6]))
                            ret.TipoAsiento = (TipoAsiento) long.Parse(primeraLinea[6]);
                    }
                    // Blank lines are skipped; every other line must have at least nine columns in
                    // the ExportToFile order.
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (StringUtils.IsNullOrWhiteSpace(line))
                            continue;
                        var campos = line.Split(new char[] { ';' });
                        if (!campos.Any())
                            continue;
                        Decimal importeMO = 0, importeML = 0;
                        // A malformed amount surfaces as a BusinessException naming the bad text
                        // rather than a format error.
                        try { importeMO = Decimal.Parse(campos[7]); }
                        catch { throw new BusinessException(StringUtils.FormatString("Error al Transformar {0} a decimal.", campos[7]),ExceptionType.Trivial); }
                        try { importeML = Decimal.Parse(campos[8]); }
                        catch { throw new BusinessException(StringUtils.FormatString("Error al Transformar {0} a decimal.", campos[8]), ExceptionType.Trivial); }
                        ret.Lineas.Add(new AsientoContableLN()
                        {
                            Cta = campos[0],
                            Comentarios = campos[1],
                            EsDebe = campos[2]=="D",
                            NombreAuxiliar = campos[3],
                            Auxiliar = campos[4],
                            CC = campos[5],
                            CodMoneda = campos[6],
                            ImporteMO = importeMO,
                            ImporteML = importeML
                        });
                    }
                }
            }
            catch (FileNotFoundException)
            {
                // A missing file is reported with a plain Exception; other IO errors pass through
                // unchanged.
                throw new Exception("Archivo no encontrado");
            }
            return ret;
        }

        public void SumarizarLineas(List<string> CuentasANetear)
        {
            var asiento = this;
            // Cotizacion is part of the key, so lines with the same account but different rates
            // stay separate; it is not copied because it is computed from the summed amounts.
            var lineas_sumarizadas = asiento.Lineas.GroupBy(x => new { x.Cta, x.Comentarios, x.EsDebe, x.NombreAuxiliar, x.Auxiliar, x.CC, x.CodMoneda,x.Cotizacion })
                                              .Select(g => new AsientoContableLN()
                                              {
                                                  Cta = g.Key.Cta,
                                                  Comentarios = g.Key.Comentarios,
                                                  EsDebe = g.Key.EsDebe,
                                                  Auxiliar = g.Key.Auxiliar,
                                                  NombreAuxiliar = g.Key.NombreAuxiliar,
                                                  CC = g.Key.CC,
                                                  CodMoneda = g.Key.CodMoneda,
                                                  ImporteML = g.Sum(x => x.ImporteML),
                                                  ImporteMO = g.Sum(x => x.ImporteMO),
                                              }).ToList();

            // Groups whose summed ImporteMO is 0 are dropped even if ImporteML is not.
            lineas_sumarizadas.RemoveAll(x => x.ImporteMO == 0);

            List<AsientoContableLN> lineasANetear = lineas_sumarizadas.Where(x => CuentasANetear.Contains(x.Cta)).ToList(); //esto es para guardalo aparte porque lo que se hace es netear las cuentas indicadas
            lineas_sumarizadas.RemoveAll(x => CuentasANetear.Contains(x.Cta));

            // Netting ignores Comentarios and side, counting debits positive and credits negative:
            // debit 100 and credit 30 on one account give a net of 70.
            var cuentas_netas = lineasANetear.GroupBy(x => new { x.Cta, x.NombreAuxiliar, x.Auxiliar, x.CC, x.CodMoneda })
                                              .Select(g => new AsientoContableLN()
                                              {
                                                  Cta = g.Key.Cta,
                                                  Comentarios = "",
                                                  Auxiliar = g.Key.Auxiliar,
                                                  NombreAuxiliar = g.Key.NombreAuxiliar,
                                                  CC = g.Key.CC,
                                                  CodMoneda = g.Key.CodMoneda,
                                                  //el mes ML no se toco nunca, es las cotizacion del dia ponderada
                                                  ImporteML = g.Sum(x => x.ImporteML * (x.EsDebe ? 1 : -1)),
                                                  ImporteMO = g.Sum(x => x.ImporteMO * (x.EsDebe ? 1 : -1)),
                                              }).ToList(); //importe neto para esta cuenta (una moneda sola)

            foreach (var linea in cuentas_netas.Where(x => x.ImporteMO != decimal.Zero).ToList())
            {
                // Side follows the sign of ImporteML, so a net of -70 becomes a credit line of 70.
                linea.EsDebe = linea.ImporteML > decimal.Zero;
                linea.ImporteML = Math.Abs(linea.ImporteML);
                linea.ImporteMO = Math.Abs(linea.ImporteMO);
                // Comentarios here is always empty, so it is taken from the first original line
                // with the same account, compared without case; this must run before Lineas is
                // cleared.
                if (StringUtils.IsNullOrWhiteSpace(linea.Comentarios))
                    linea.Comentarios = asiento.Lineas.Where(x => StringUtils.EqualsIgnoreCase(x.Cta, linea.Cta)).Select(x => x.Comentarios).FirstOrDefault();
                lineas_sumarizadas.Add(linea);
            }

            // Clear empties the old list object itself, so any outside reference to it sees no
            // lines.
            asiento.Lineas.Clear();
            asiento.Lineas = lineas_sumarizadas;
        }

        public string SucursalPath
        {
            get
            {
                // Recomputed from Sucursal through three extension calls on every read; nothing is
                // cached.
                return Sucursal.ToUniversalCharacters().RemoveEscapeCharacters().QuitSpaces_Dots_Dash();
            }
        }

        public void RedondearLineas(int CIFRAS_REDONDEO)
        {
            foreach (var linea in Lineas)
            {
                // Math.Round on decimal uses banker's rounding, so with 2 digits 2.345 becomes
                // 2.34 and 2.355 becomes 2.36.
                linea.ImporteML = Math.Round(linea.ImporteML, CIFRAS_REDONDEO);
                linea.ImporteMO = Math.Round(linea.ImporteMO, CIFRAS_REDONDEO);
            }
        }

        public void EliminarLineasEnCero()
        {
            // Only ImporteMO is tested; a line with zero MO and non-zero ML is removed too.
            Lineas.RemoveAll(x => x.ImporteMO == decimal.Zero);
        }

        public void EliminarLineasConCuentaContableCeroSiValorTotalEsCero()
        {
            // Null lines are removed first so the account and amount lambdas below never see a
            // null.
            Lineas.RemoveAll(x => x == null);
            var sumas = Lineas.Where(l => l.Cta != null && l.Cta.Equals("0")).GroupBy(l => l.EsDebe)
                                 .Select(g => new { EsDebe = g.Key, Importe = g.SumIfAny(x => x.ImporteML) })
                                         .OrderBy(x => x.EsDebe).ToList();
            if (sumas.Count() == 2)
            {
                // Lines on account "0" are removed only when both sides exist and their ML totals
                // differ by less than 0.5, e.g. debit 10.20 against credit 10.00; one-sided totals
                // are kept.
                if (Math.Abs(Math.Abs(sumas[0].Importe) - Math.Abs(sumas[1].Importe)) < (decimal)0.5)
                {
                    Lineas.RemoveAll(x => "0".Equals(x.Cta));
                }
            }
        }
    }
}
