namespace MileLio.Server.BL
{
    /// <summary>
    /// IDs of the identity-document types the system keeps for itself (TipoDocIdentidad rows).
    /// </summary>
    internal enum IDTipoDocIdentidad : long
    {
        /// <summary>Document type of the customers that are the company's own employees.</summary>
        QUAVIBEX_EMPLEADO = -1,
    }
}
