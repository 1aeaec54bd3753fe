/// <summary>
/// Sends a SavePaymentData payload to the payment save path, inheriting all form and response
/// handling.
/// </summary>
public class SavePaymentRequest : OnlineRequest
{
    protected override string Path {
        get { return "/payment/save"; }
    }

}
