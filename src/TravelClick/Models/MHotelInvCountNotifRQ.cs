using System;
using System.Collections.Generic;
using System.Xml;
using Culture = System.Globalization.CultureInfo;

namespace SelleTo.TravelClick.Models
{
    /// <summary>
    /// The availabilities of an OTA_HotelInvCountNotifRQ message, one MInventory per Inventory.
    /// </summary>
    public class MHotelInvCountNotifRQ
    {
        public string EchoToken { get; set; }
        public DateTime TimeStamp { get; set; }
        public string HotelCode { get; set; }
        public List<MInventory> Inventories { get; private set; }

        public MHotelInvCountNotifRQ()
        {
            this.Inventories = new List<MInventory>();
        }

        // Create from a <OTA_HotelInvCountNotifRQ> document
        public MHotelInvCountNotifRQ(XmlDocument doc) : this()
        {
            XmlElement root = doc.DocumentElement;
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace("x", root.NamespaceURI); // use the default namespace defined on the document element

            this.EchoToken = root.Attributes["EchoToken"]?.Value ?? "";
            // A missing or unreadable time stamp gives the time of the conversion.
            DateTime timeStamp;
            this.TimeStamp = DateTime.TryParse(root.Attributes["TimeStamp"]?.Value ?? "", Culture.InvariantCulture, System.Globalization.DateTimeStyles.None, out timeStamp) ? timeStamp : DateTime.Now;
            this.HotelCode = root.SelectSingleNode(@"x:Inventories", nsmgr)?.Attributes["HotelCode"]?.Value ?? "";

            foreach (XmlNode nodeInventory in root.SelectNodes(@"x:Inventories/x:Inventory", nsmgr))
            {
                this.Inventories.Add(new MInventory(nodeInventory as XmlElement));
            }
        }
    }
}
