/*
 * Settable switches for a GIF control: its source, whether it animates, and whether a click pauses
 * it.
 */
namespace MileLio.Commons.Interfaces
{
    public interface IGIFImageControl
    {
        bool AllowClickToPause { get; set; }

        bool PlayAnimation { get; set; }

        string GIFSource { get; set; }
    }
}
