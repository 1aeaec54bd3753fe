// Stand-in for the phone's analytics service: every event is logged.
namespace StandIn.Phone
{
    public static class Analytics
    {
        public static void Send(string category, string action, string label)
        {
            Host.Write("analytics: " + category + "/" + action + "/" + label);
        }
    }
}
