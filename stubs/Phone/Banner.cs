// Stand-in for the phone's banner ads: showing and hiding are logged; the banner is 50 px high.
namespace StandIn.Phone
{
    public static class Banner
    {
        public const float Height = 50;
        public static bool Shown { get; private set; }

        static Banner() { Host.Resetting += () => Shown = false; }

        public static void Show(bool show)
        {
            if (Shown == show) return;
            Shown = show;
            Host.Write(show ? "banner: shown" : "banner: hidden");
        }
    }
}
