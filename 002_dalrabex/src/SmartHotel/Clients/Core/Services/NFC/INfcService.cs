/*
 * Exposes one read-only flag, IsAvailable, for implementations to report.
 */
namespace SmartHotel.Clients.Core.Services.NFC
{
    public interface INfcService
    {
        bool IsAvailable { get; }
    }
}
