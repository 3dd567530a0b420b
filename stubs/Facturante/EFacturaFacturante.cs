// Stand-in for the Facturante e-invoicing adapter: the code only tests whether the configured
// signer is this one (CommonFacade.ImpresionFacturaYFirma), so the type is all it needs.
namespace FacturacionElectronica_Facturante
{
    public class EFacturaFacturante
    {
    }
}
