// Stand-in for the Prime31 in-app store plug-in (a billing service: no store, no payment). It
// always answers unpaid; only a test may set paid.
namespace Prime31
{
    public static class Store
    {
        public static bool paid;

        public static bool purchaseProduct(string productId)
        {
            UnityEngine.Debug.Log("Store: " + productId + (paid ? " paid" : " not paid"));
            return paid;
        }
    }
}
