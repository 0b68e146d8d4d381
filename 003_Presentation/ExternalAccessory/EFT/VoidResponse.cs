/*
 * Answer to a void request; it adds nothing to PaymentResponse.
 */
namespace Infrastructure.ExternalAccessory.EFT
{
    public class VoidResponse : PaymentResponse
    {
    }
}
