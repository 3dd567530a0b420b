/*
 * Lets callers check IsPopup and ask the implementer to close itself after an error.
 */
namespace MileLio.Commons.Interfaces
{
    public interface ICasoUso
    {
        bool IsPopup { get; }

        void CloseCasoUsoOnError();
    }
}
