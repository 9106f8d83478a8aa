/*
 * Turns a RateAmountMessage element into a rate plan holding at most one rate. A message is used
 * only when its StatusApplicationControl has InvType="Type" and an InvCode containing a hyphen.
 * The part before the hyphen becomes the room code handed to MRate, and the part after it becomes
 * RatePlanCode. Start and End are not stored; they are computed from Rates on each read.
 */
using SelleTo.TravelClick.Helpers;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System;
using Culture = System.Globalization.CultureInfo;

namespace SelleTo.TravelClick.Models
{
    public class MRatePlan
    {
        public string CurrencyCode { get; set; }
        public string RatePlanCode { get; set; }
        public List<MRate> Rates { get; set; }
        /// <summary>
        /// Earliest Start across Rates. For example, rates starting on day 5 and day 3 give day 3.
        /// With no rates it returns DateTime.Now at the moment of the call, so the value differs
        /// between reads.
        /// </summary>
        public DateTime Start { get { DateTime? res = null; foreach (var rate in this.Rates) { if (res == null || (rate.Start < res)) res = rate.Start; } return res ?? DateTime.Now; } }
        /// <summary>
        /// Latest End across Rates, with the same DateTime.Now fallback when the list is empty.
        /// </summary>
        public DateTime End { get { DateTime? res = null; foreach (var rate in this.Rates) { if (res == null || (rate.End > res)) res = rate.End; } return res ?? DateTime.Now; } }

        public MRatePlan()
        {
            // Rates is never null, so the Start and End loops can run on an empty plan.
            this.Rates = new List<MRate>();
        }

        // Create from a <RateAmountMessage> node
        public MRatePlan(XmlElement nodeMessage) : this()
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(nodeMessage.OwnerDocument.NameTable);
            nsmgr.AddNamespace("x", nodeMessage.NamespaceURI); // use the default namespace defined on the document element

            XmlNode nodeStatusApplicationControl = nodeMessage.SelectSingleNode(@"x:StatusApplicationControl", nsmgr);
            // only <StatusApplicationControl InvType="Type"> is handled here, other nodes are discarded
            if (nodeStatusApplicationControl != null && nodeStatusApplicationControl.Attributes["InvType"]?.Value == "Type")
            {
                string roomDotRate = nodeStatusApplicationControl.Attributes["InvCode"]?.Value ?? "";
                // "DLX-BAR" gives room "DLX" and rate "BAR". "DLX-BAR-NR" gives rate "BAR", and
                // the third part is dropped. Without a hyphen, RatePlanCode stays null and Rates
                // stays empty.
                if (roomDotRate.Contains("-"))
                {
                    string[] tab = roomDotRate.Split('-');
                    string roomCode = tab[0];
                    string rateCode = tab[1];
                    this.RatePlanCode = rateCode;

                    // Only the first Rate element is read, so a plan holds at most one MRate.
                    XmlNode nodeRate = nodeMessage.SelectSingleNode(@"x:Rates/x:Rate", nsmgr);
                    if (nodeRate != null)
                    {
                        this.Rates.Add(new MRate(roomCode, nodeRate as XmlElement));
                    }
                }
            }
        }
    }
}
