/*
 * Holds one rate period for a room type: start and end dates, weekday flags and the per-guest base
 * amounts parsed from a Rate element. The room code is supplied by the caller rather than read
 * from the element; MRatePlan passes the part of its InvCode before the hyphen. The currency is
 * not stored separately but is read from the first amount.
 */
using SelleTo.TravelClick.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System;
using Culture = System.Globalization.CultureInfo;

namespace SelleTo.TravelClick.Models
{
    public class MRate
    {
        public string InvTypeCode { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        /// <summary>
        /// Public field created by the parameterless constructor, so CurrencyCode can call
        /// FirstOrDefault on it safely.
        /// </summary>
        public List<MBaseByGuestAmt> BaseByGuestAmts;
        public bool Weds { get; set; }
        public bool Tue { get; set; }
        public bool Thur { get; set; }
        public bool Sun { get; set; }
        public bool Sat { get; set; }
        public bool Mon { get; set; }
        public bool Fri { get; set; }

        /// <summary>
        /// Returns the currency of the first amount only, without consulting later amounts, and ""
        /// when there are no amounts.
        /// </summary>
        public string CurrencyCode { get { return this.BaseByGuestAmts.FirstOrDefault()?.CurrencyCode ?? ""; } }

        public MRate()
        {
            this.BaseByGuestAmts = new List<MBaseByGuestAmt>();
            // "?" is the room code until the XML constructor replaces it with the caller's value.
            this.InvTypeCode = "?";
        }

        // Create from a <Rate> node
        public MRate(string roomCode, XmlElement nodeRate) : this()
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(nodeRate.OwnerDocument.NameTable);
            nsmgr.AddNamespace("x", nodeRate.NamespaceURI); // use the default namespace defined on the document element

            // The room code comes from the argument, not from the Rate element.
            this.InvTypeCode = roomCode;
            DateTime startDate;
            // A missing attribute or text not in yyyy-MM-dd form leaves Start, and below End, at
            // default(DateTime).
            if (DateTime.TryParseExact((nodeRate.Attributes["Start"]?.Value) ?? "", "yyyy-MM-dd", Culture.InvariantCulture, System.Globalization.DateTimeStyles.None, out startDate))
            {
                this.Start = startDate;
            }
            DateTime endDate;
            if (DateTime.TryParseExact((nodeRate.Attributes["End"]?.Value) ?? "", "yyyy-MM-dd", Culture.InvariantCulture, System.Globalization.DateTimeStyles.None, out endDate))
            {
                this.End = endDate;
            }

            // Weekday flags are true only for the exact value "1", as in MInventory.
            if (((nodeRate.Attributes["Weds"]?.Value) ?? "0") == "1")
            {
                this.Weds = true;
            }
            if (((nodeRate.Attributes["Tue"]?.Value) ?? "0") == "1")
            {
                this.Tue = true;
            }
            if (((nodeRate.Attributes["Thur"]?.Value) ?? "0") == "1")
            {
                this.Thur = true;
            }
            if (((nodeRate.Attributes["Sun"]?.Value) ?? "0") == "1")
            {
                this.Sun = true;
            }
            if (((nodeRate.Attributes["Sat"]?.Value) ?? "0") == "1")
            {
                this.Sat = true;
            }
            if (((nodeRate.Attributes["Mon"]?.Value) ?? "0") == "1")
            {
                this.Mon = true;
            }
            if (((nodeRate.Attributes["Fri"]?.Value) ?? "0") == "1")
            {
                this.Fri = true;
            }

            //// Amounts
            XmlNodeList nodesBaseByGuestAmt = nodeRate.SelectNodes(@"x:BaseByGuestAmts/x:BaseByGuestAmt", nsmgr);
            // Each BaseByGuestAmt element becomes one entry in document order. With none, the list
            // stays empty and CurrencyCode returns "".
            foreach (XmlNode nodeBaseAmt in nodesBaseByGuestAmt)
            {
                this.BaseByGuestAmts.Add(new MBaseByGuestAmt(nodeBaseAmt as XmlElement));
            }
        }
    }
}
