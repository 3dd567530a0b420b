/*
 * Callback that receives the changed object and a flag for whether it is newly created.
 */
namespace MileLio.Commons.Utils
{
    public interface IObserver
    {
        void Update(object anObject, bool isCreation);
    }
}
