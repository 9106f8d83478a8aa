/*
 * Builds one availability record from an inventory XML element. The room code, date range and
 * weekday flags come from its StatusApplicationControl child, and the count comes from the first
 * InvCounts/InvCount. Dates that do not match yyyy-MM-dd leave Start or End at default(DateTime).
 * A weekday flag becomes true only for the exact attribute value "1". Each instance gets its own
 * UniqueId from TravelClickHelper when it is created.
 */
using SelleTo.TravelClick.Helpers;
using System;
using System.Xml;
using Culture = System.Globalization.CultureInfo;

namespace SelleTo.TravelClick.Models
{
    public class MInventory
    {
        /// <summary>
        /// Generated per instance by the initializer, so parsed and hand-built inventories alike
        /// have an ID.
        /// </summary>
        public string UniqueId { get; set; } = TravelClickHelper.GenerateUniqueID();
        public string InvCode { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool Weds { get; set; }
        public bool Tue { get; set; }
        public bool Thur { get; set; }
        public bool Sun { get; set; }
        public bool Sat { get; set; }
        public bool Mon { get; set; }
        public bool Fri { get; set; }
        public int Count { get; set; }

        public MInventory()
        {
        }

        public MInventory(XmlElement nodeInventory) : this()
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(nodeInventory.OwnerDocument.NameTable);
            // The prefix follows this element's namespace, so the x: paths match its children
            // whatever namespace the message uses.
            nsmgr.AddNamespace("x", nodeInventory.NamespaceURI); // use the default namespace defined on the document element
            XmlNode nodeStatusApplicationControl = nodeInventory.SelectSingleNode(@"x:StatusApplicationControl", nsmgr);
            InvCode = (nodeStatusApplicationControl.Attributes["InvCode"]?.Value) ?? "";
            // Keeps only the part before the first hyphen. For example, "DLX-BAR" becomes "DLX"
            // and "DLX-BAR-NR" also becomes "DLX"; a code without a hyphen is kept whole.
            if (InvCode.Contains("-"))
            {
                InvCode = InvCode.Split('-')[0];
            }
            DateTime startDate;
            // Invariant culture and an exact day-only format. Any other shape, or a missing
            // attribute (read as ""), leaves the date unset.
            if (DateTime.TryParseExact((nodeStatusApplicationControl.Attributes["Start"]?.Value) ?? "", "yyyy-MM-dd", Culture.InvariantCulture, System.Globalization.DateTimeStyles.None, out startDate))
            {
                this.Start = startDate;
            }
            DateTime endDate;
            if (DateTime.TryParseExact((nodeStatusApplicationControl.Attributes["End"]?.Value) ?? "", "yyyy-MM-dd", Culture.InvariantCulture, System.Globalization.DateTimeStyles.None, out endDate))
            {
                this.End = endDate;
            }
            // Only the string "1" sets a flag. "true", "0" or a missing attribute all leave it
            // false.
            if (((nodeStatusApplicationControl.Attributes["Weds"]?.Value) ?? "0") == "1")
            {
                this.Weds = true;
            }
            if (((nodeStatusApplicationControl.Attributes["Tue"]?.Value) ?? "0") == "1")
            {
                this.Tue = true;
            }
            if (((nodeStatusApplicationControl.Attributes["Thur"]?.Value) ?? "0") == "1")
            {
                this.Thur = true;
            }
            if (((nodeStatusApplicationControl.Attributes["Sun"]?.Value) ?? "0") == "1")
            {
                this.Sun = true;
            }
            if (((nodeStatusApplicationControl.Attributes["Sat"]?.Value) ?? "0") == "1")
            {
                this.Sat = true;
            }
            if (((nodeStatusApplicationControl.Attributes["Mon"]?.Value) ?? "0") == "1")
            {
                this.Mon = true;
            }
            if (((nodeStatusApplicationControl.Attributes["Fri"]?.Value) ?? "0") == "1")
            {
                this.Fri = true;
            }

            XmlNode nodeInvCounts = nodeInventory.SelectSingleNode(@"x:InvCounts/x:InvCount", nsmgr);
            // A missing InvCount element or Count attribute gives 0. Non-numeric text makes
            // int.Parse throw FormatException, so the constructor fails rather than returning a
            // partial object.
            this.Count = int.Parse(nodeInvCounts?.Attributes["Count"]?.Value ?? "0");
        }
    }
}
