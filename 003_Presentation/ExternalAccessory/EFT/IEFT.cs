/*
 * Payment terminal contract for paying, voiding, and querying an earlier payment by its EFT id.
 * Pay and void report progress text through the callback.
 */
using System;
using System.Threading.Tasks;

namespace Infrastructure.ExternalAccessory.EFT
{
    public interface IEFT
    {
        Task<PaymentResponse> RequestPaymentAsync(PaymentRequest request, Action<string> statusReceived);

        Task<VoidResponse> RequestVoidAsync(VoidRequest request, Action<string> statusReceived);

        Task<GetTransactionResponse> TransactionGetPreviousPaymentAsync(string eftTransactionId);
    }
}
