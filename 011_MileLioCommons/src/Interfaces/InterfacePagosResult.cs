/*
 * Payment outcome: an approval flag, info text and an optional amount that stays null unless set.
 */
namespace MileLio.Commons.Interfaces
{
    public class InterfacePagosResult
    {
        public bool Aprobado { get; set; }
        public string ResultInfo { get; set; }
        public decimal? amount { get; set; }
    }
}
