namespace MileLio.Server.BL
{
    /// <summary>
    /// Numbers of the gadget windows every user gets (GadgetWindowUsuario.Numero).
    /// </summary>
    internal enum IDGadgetWindows
    {
        HOME = 1,
    }
}
