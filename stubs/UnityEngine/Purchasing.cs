// Stand-in for the Unity engine's in-app purchasing: only the product type the scripts name.
// Billing answers unpaid: nothing here ever buys; a test hands IAP a product itself.
namespace UnityEngine.Purchasing
{
    public class ProductDefinition
    {
        public string id { get; }

        public ProductDefinition(string id) { this.id = id; }
    }

    public class Product
    {
        public ProductDefinition definition { get; }

        public Product(string id) { definition = new ProductDefinition(id); }
    }
}
