/// <summary>
/// Base for request payloads; OnlineManager sends nothing while Invalid is true.
/// </summary>
public abstract class OnlineData
{
    protected const string SECURITY_KEY = "YOUR_SECURITY_KEY";

    protected OnlineData(){

    }

	public bool Invalid { get; protected set; }
}
