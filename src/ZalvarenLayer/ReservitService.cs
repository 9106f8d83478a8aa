using System.Xml;
using SelleTo.TravelClick.Models;

namespace SelleTo.ZalvarenLayer
{
    /// <summary>
    /// Reads a file of the booking system and tells its kind from the root element.
    /// </summary>
    public class ReservitService
    {
        private readonly string path;

        public ZalvarenObjectType objectType { get; private set; }

        public ReservitService(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Gives an MHotelRatePlanNotifRQ for a rate file, an MHotelInvCountNotifRQ for an
        /// availability file and the document itself for any other message. A file that is not
        /// XML throws.
        /// </summary>
        public object Load()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(this.path);
            switch (doc.DocumentElement.LocalName)
            {
                case "OTA_HotelRateAmountNotifRQ":
                    this.objectType = ZalvarenObjectType.Rate;
                    return new MHotelRatePlanNotifRQ(doc);
                case "OTA_HotelInvCountNotifRQ":
                    this.objectType = ZalvarenObjectType.Inventory;
                    return new MHotelInvCountNotifRQ(doc);
                case "OTA_ReadRQ":
                    this.objectType = ZalvarenObjectType.BookingRetrieval;
                    return doc;
                default:
                    this.objectType = ZalvarenObjectType.Unknow;
                    return doc;
            }
        }
    }
}
