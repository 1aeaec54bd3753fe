// Stand-in for the phone itself: its device id, its language code and the games-service sign-in,
// which answers a local test player.
namespace StandIn.Phone
{
    public static class Device
    {
        public const string Id = "test-device";
        public const string LanguageCode = "en";

        public static string SignIn() { return "test-player"; }
    }
}
