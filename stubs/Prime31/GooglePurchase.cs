// Stand-in for the Prime31 billing plugin's purchase record: the product bought.
namespace Prime31
{
    public class GooglePurchase
    {
        public string productId;
    }
}
