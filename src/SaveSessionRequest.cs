/// <summary>
/// Sends a SaveSessionData payload to the session save path with the inherited form and response
/// handling.
/// </summary>
public class SaveSessionRequest : OnlineRequest
{
    protected override string Path {
        get {
            return "/session/save"; 
        }
    }
}
