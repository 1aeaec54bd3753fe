// Stand-in for the phone's store billing (Google Play in-app purchases): the hint-pack products with prices.
// A purchase answers unpaid unless a test sets TestPurchaseSucceeds; paid products stay owned until consumed.
using System.Collections.Generic;

namespace StandIn.Phone
{
    public static class Billing
    {
        public static bool TestPurchaseSucceeds;
        public static readonly Dictionary<string, string> Products = new Dictionary<string, string> {
            { "hints_pack_0", "$0.99" }, { "hints_pack_8", "$0.99" }, { "hints_pack_18", "$1.99" },
            { "hints_pack_30", "$2.99" }, { "hints_pack_unlim", "$4.99" } };
        public static readonly List<string> Owned = new List<string>();

        static Billing() { Host.Resetting += () => { TestPurchaseSucceeds = false; Owned.Clear(); }; }

        public static bool IsConsumable(string sku) { return sku != "hints_pack_0" && sku != "hints_pack_unlim"; }

        public static bool Purchase(string sku)
        {
            bool paid = TestPurchaseSucceeds && Products.ContainsKey(sku);
            Host.Write("billing: purchase " + sku + (paid ? " paid" : " unpaid"));
            if (paid && !Owned.Contains(sku)) Owned.Add(sku);
            return paid;
        }

        public static void Consume(string sku) { Owned.Remove(sku); }
    }
}
