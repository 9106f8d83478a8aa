using System;
using System.Collections.Generic;
using System.Xml;
using Culture = System.Globalization.CultureInfo;

namespace SelleTo.TravelClick.Models
{
    /// <summary>
    /// The rate plans of an OTA_HotelRateAmountNotifRQ message. Messages with the same rate plan
    /// code are gathered into one plan, which then holds one rate per room.
    /// </summary>
    public class MHotelRatePlanNotifRQ
    {
        public string EchoToken { get; set; }
        public DateTime TimeStamp { get; set; }
        public string HotelCode { get; set; }
        public List<MRatePlan> RatePlans { get; private set; }

        public MHotelRatePlanNotifRQ()
        {
            this.RatePlans = new List<MRatePlan>();
        }

        // Create from a <OTA_HotelRateAmountNotifRQ> document
        public MHotelRatePlanNotifRQ(XmlDocument doc) : this()
        {
            XmlElement root = doc.DocumentElement;
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace("x", root.NamespaceURI); // use the default namespace defined on the document element

            this.EchoToken = root.Attributes["EchoToken"]?.Value ?? "";
            // A missing or unreadable time stamp gives the time of the conversion.
            DateTime timeStamp;
            this.TimeStamp = DateTime.TryParse(root.Attributes["TimeStamp"]?.Value ?? "", Culture.InvariantCulture, System.Globalization.DateTimeStyles.None, out timeStamp) ? timeStamp : DateTime.Now;
            this.HotelCode = root.SelectSingleNode(@"x:RateAmountMessages", nsmgr)?.Attributes["HotelCode"]?.Value ?? "";

            foreach (XmlNode nodeMessage in root.SelectNodes(@"x:RateAmountMessages/x:RateAmountMessage", nsmgr))
            {
                MRatePlan ratePlan = new MRatePlan(nodeMessage as XmlElement);
                // A message without a rate plan code was discarded by MRatePlan.
                if (ratePlan.RatePlanCode == null)
                {
                    continue;
                }
                MRatePlan existing = this.RatePlans.Find(plan => plan.RatePlanCode == ratePlan.RatePlanCode);
                if (existing != null)
                {
                    existing.Rates.AddRange(ratePlan.Rates);
                }
                else
                {
                    this.RatePlans.Add(ratePlan);
                }
            }
        }
    }
}
