/*
 * Tests run the rules processor against an in-memory invoice with two lines. Commission conditions
 * are evaluated over the objects container built from the invoice, and a list of rules is searched
 * with business variables. Promotions pass a condition, an optional CADA selection and an action,
 * and give per-line discount actions. All tests share the single instance from getInstance, and
 * the constructor sets the invariant culture before each test.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Brilania.PromocionesCommons;
using Brilania.PromocionesCommons.Exceptions;
using Brilania.PromocionesCommons.Interfaces;
using MileLio.CommisionsEngine;
using Xunit;

namespace MileLio.Tests
{
    // The rules processor keeps one cache of parsed rules for the program: its tests run one at a time (CommonBLTests too).
    [Collection("Reglas")]
    public class RulesTests
    {
        /// <summary>
        /// Rule paths such as Factura.Cliente.Categoria and Factura.Cliente.Nombre reach these
        /// properties.
        /// </summary>
        public class ClientePrueba
        {
            public string Categoria { get; set; }
            public string Nombre { get; set; }
        }

        public class FacturaPrueba : IInvoice
        {
            public decimal Total { get; set; }
            public ClientePrueba Cliente { get; set; }
            public List<IInvoiceArticle> Articles { get; set; }
        }

        /// <summary>
        /// Linea.* in CADA and action conditions reads these properties, and each resulting action
        /// reports the line's InvoiceArticleID.
        /// </summary>
        public class LineaPrueba : IInvoiceArticle
        {
            public string InvoiceArticleID { get; set; }
            public string ArticleCode { get; set; }
            public bool IsReturnItem { get; set; }
            public decimal ItemUnitPrice { get; set; }
            public string Rubro { get; set; }
        }

        /// <summary>
        /// One type serves both roles: commission tests fill only TextoRegla, and promotion tests
        /// fill only ConditionText, ForEachText and ActionText.
        /// </summary>
        public class ReglaPrueba : IComsRule, IPromoRule
        {
            public string TextoRegla { get; set; }
            public string ConditionText { get; set; }
            public string ForEachText { get; set; }
            public string ActionText { get; set; }
        }

        /// <summary>
        /// The variable is named Tope while the rule writes TOPE, so the commission test depends on
        /// the lookup ignoring case.
        /// </summary>
        public class VariablePrueba : IBusinessVariable
        {
            public string Name { get; set; }
            public object Value { get; set; }
        }

        private readonly ProcesadorReglas procesador = ProcesadorReglas.getInstance();

        public RulesTests()
        {
            // With the invariant culture, culture-dependent number handling reads literals such as
            // 100.5 with a dot, whatever the machine's locale.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// The total of 150 equals the sum of the lines, L1 (BEB, 50) and L2 (ALM, 100), and the
        /// customer is category A named Juan.
        /// </summary>
        private static FacturaPrueba Factura()
        {
            return new FacturaPrueba
            {
                Total = 150m,
                Cliente = new ClientePrueba { Categoria = "A", Nombre = "Juan" },
                Articles = new List<IInvoiceArticle>
                {
                    new LineaPrueba { InvoiceArticleID = "L1", ArticleCode = "COCA", ItemUnitPrice = 50m, Rubro = "BEB" },
                    new LineaPrueba { InvoiceArticleID = "L2", ArticleCode = "ARROZ", ItemUnitPrice = 100m, Rubro = "ALM" },
                }
            };
        }

        /// <summary>
        /// First case: 150 &gt; 100 is true, A is in ('A','B') and Juan is not LIKE 'X%', so the
        /// result is true. Second case: A is not in ('B','C') and 150 &lt;= 100.5 is false, so the
        /// result is false.
        /// </summary>
        [Theory]
        [InlineData("(Factura.Total > 100 OR Factura.Total < 0) AND Factura.Cliente.Categoria IN ('A', 'B') AND (NOT Factura.Cliente.Nombre LIKE 'X%')", true)]
        [InlineData("Factura.Cliente.Categoria IN ('B', 'C') OR Factura.Total <= 100.5", false)]
        public void ReglaComision_SeEvaluaContraLaFactura(string condicion, bool esperado)
        {
            var regla = new ReglaPrueba { TextoRegla = condicion };
            Assert.Equal(esperado, procesador.AppliesComsRegla(regla, procesador.CreateContenedorObjetos(Factura())));
        }

        [Fact]
        public void GetComsReglaThatApplies_DevuelveLaPrimeraQueSeCumple()
        {
            // With TOPE = 150, 150 > 150 fails and 150 >= 100 holds. The third rule also holds, so
            // the assertion shows that the first match in list order wins.
            var reglas = new List<ReglaPrueba>
            {
                new ReglaPrueba { TextoRegla = "Factura.Total > TOPE" },
                new ReglaPrueba { TextoRegla = "Factura.Total >= TOPE - 50" },
                new ReglaPrueba { TextoRegla = "Factura.Total > 0" },
            };
            var variables = new List<VariablePrueba> { new VariablePrueba { Name = "Tope", Value = 150m } };
            Assert.Same(reglas[1], procesador.GetComsReglaThatApplies(Factura(), reglas, variables));
        }

        [Fact]
        public void Promocion_ConCada_DescuentaLasLineasTomadas()
        {
            // Only L1 has Rubro BEB, so CADA(1, …) takes it alone, and the action turns it into
            // one discount of 10.
            var promo = new ReglaPrueba { ConditionText = "Factura.Total > 0", ForEachText = "CADA(1, Linea.Rubro = 'BEB')", ActionText = "APLICARDESCUENTOARTICULOSSELECCIONADOS(10)" };
            var factura = Factura();
            var accion = Assert.Single(procesador.ExcecutePromo(promo, factura, procesador.CreateContenedorObjetos(factura)));
            Assert.Equal(PromoActionsEnum.DiscountArticle, accion.Action);
            Assert.Equal(10m, accion.Discount);
            Assert.Equal("L1", accion.InvoiceArticleID);
        }

        [Fact]
        public void Promocion_ConCada_CadaLineaCuentaUnaSolaVez()
        {
            var promo = new ReglaPrueba { ConditionText = "Factura.Total > 0", ForEachText = "CADA(2, Linea.Rubro = 'BEB')", ActionText = "APLICARDESCUENTOARTICULOSSELECCIONADOS(10)" };
            var factura = Factura();
            // Four BEB lines with CADA(2, …) make two groups of two. The expected L1 to L4, each
            // once and in order, shows that no line is taken twice.
            factura.Articles = Enumerable.Range(1, 4).Select(i => (IInvoiceArticle)new LineaPrueba { InvoiceArticleID = "L" + i, ArticleCode = "COCA", ItemUnitPrice = 50m, Rubro = "BEB" }).ToList();
            var acciones = procesador.ExcecutePromo(promo, factura, procesador.CreateContenedorObjetos(factura));
            Assert.Equal(new[] { "L1", "L2", "L3", "L4" }, acciones.Select(a => a.InvoiceArticleID));
        }

        [Fact]
        public void Promocion_AccionConCondicionDeLinea_DescuentaLaLineaQueCumple()
        {
            // With no ForEachText, the action's own line condition picks the line: only L2's ALM
            // matches 'AL%', and 100 / 4 gives the discount of 25.
            var promo = new ReglaPrueba { ConditionText = "Factura.Cliente.Categoria = 'A'", ActionText = "APPLYITEMDISCOUNT(Linea.ItemUnitPrice / 4, Linea.Rubro LIKE 'AL%')" };
            var factura = Factura();
            var accion = Assert.Single(procesador.ExcecutePromo(promo, factura, procesador.CreateContenedorObjetos(factura)));
            Assert.Equal("L2", accion.InvoiceArticleID);
            Assert.Equal(25m, accion.Discount);
        }

        [Fact]
        public void ReglaConErrorDeSintaxis_LanzaRulesParserMainException()
        {
            Assert.Throws<RulesParserMainException>(() => parser.GenerarArbol("Factura.Total > AND Factura.Total < 5"));
        }
    }
}
