/*
 * Exposes only CloseCasoUsoOnError, without the IsPopup flag of ICasoUso.
 */
namespace MileLio.Commons.Interfaces
{
    public interface ICasoUsoWindow
    {
        void CloseCasoUsoOnError();
    }
}
