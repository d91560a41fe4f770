// Stand-ins for the phone's Microsoft.Phone.Tasks, not the real ones: each task shows what the phone
// would show by writing it to standard output.
using System;

namespace Microsoft.Phone.Tasks
{
    public class MarketplaceReviewTask
    {
        public void Show()
        {
            Console.WriteLine("[MarketplaceReviewTask] rating page of this app");
        }
    }

    public class ShareStatusTask
    {
        public string Status { get; set; }

        public void Show()
        {
            Console.WriteLine("[ShareStatusTask] " + Status);
        }
    }

    public class ShareLinkTask
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public Uri LinkUri { get; set; }

        public void Show()
        {
            Console.WriteLine("[ShareLinkTask] " + Title + ": " + Message + " " + LinkUri);
        }
    }
}
