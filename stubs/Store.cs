// Stand-in for Windows.ApplicationModel.Store (billing, not rebuilt): catalogue in products.txt beside
// it; a purchase answers unpaid unless a test's own call sets it to pay.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Windows.ApplicationModel.Store
{
    public enum ProductType { Unknown, Durable, Consumable }

    public class ProductListing
    {
        public string ProductId, Name, FormattedPrice;
        public ProductType ProductType;
    }

    public class ListingInformation
    {
        public Dictionary<string, ProductListing> ProductListings;
    }

    public class ProductLicense
    {
        public bool IsActive;
    }

    public class LicenseInformation
    {
        public Dictionary<string, ProductLicense> ProductLicenses;
    }

    public static class CurrentApp
    {
        public static bool CompletesPurchasesForTests;

        private static readonly ListingInformation Listing = new ListingInformation
        {
            ProductListings = System.IO.File.ReadLines(Path.Combine(AppContext.BaseDirectory, "products.txt"))
                .Select(line => line.Split(';'))
                .ToDictionary(f => f[0], f => new ProductListing { ProductId = f[0], Name = f[1], FormattedPrice = f[2], ProductType = Enum.Parse<ProductType>(f[3]) })
        };

        public static readonly LicenseInformation LicenseInformation = new LicenseInformation
        {
            ProductLicenses = Listing.ProductListings.Keys.ToDictionary(id => id, id => new ProductLicense())
        };

        public static Task<ListingInformation> LoadListingInformationAsync()
        {
            return Task.FromResult(Listing);
        }

        public static Task<string> RequestProductPurchaseAsync(string productId, bool includeReceipt)
        {
            Console.WriteLine("[Store] purchase of " + productId + (CompletesPurchasesForTests ? ": paid" : ": not paid"));
            LicenseInformation.ProductLicenses[productId].IsActive |= CompletesPurchasesForTests;
            // The stub ignores includeReceipt and always answers with an empty string, while the
            // real store returns a receipt when includeReceipt is true.
            return Task.FromResult("");
        }

        public static void ReportProductFulfillment(string productId)
        {
            LicenseInformation.ProductLicenses[productId].IsActive = false;
        }
    }
}
