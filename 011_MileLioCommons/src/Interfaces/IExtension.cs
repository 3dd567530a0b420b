namespace MileLio.Commons.Interfaces
{
    /// <summary>
    /// Base of every plug-in contract; ConfiguracionCommonMgr.GetExtensionesTypes finds the
    /// implementations by the contract's type.
    /// </summary>
    public interface IExtension
    {
    }
}
