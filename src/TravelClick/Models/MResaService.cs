/*
 * Parses one reservation Service element into a service line. Codes and quantity come from
 * attributes, the period from ServiceDetails/TimeSpan, the after-tax total and currency from
 * Price/Total, and the text from the first comment, along with all guest counts. Numeric and date
 * text goes through the StrToIntDef, StrToDateTimeDef and StrToDoubleDef helpers. Missing text
 * fields fall back to "", or to "-" for Inclusive and Comment.
 */
using SelleTo.TravelClick.Helpers;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System;
using Culture = System.Globalization.CultureInfo;

namespace SelleTo.TravelClick.Models
{
    public class MResaService
    {
        public string ServiceInventoryCode { get; set; }
        public string ServicePricingType { get; set; }
        public string Inclusive { get; set; }
        public int Quantity { get; set; }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public double Price { get; set; }
        /// <summary>
        /// Recomputed from Price on every read through ToEnString, so it always reflects the
        /// current Price.
        /// </summary>
        public string PriceFormated { get { return this.Price.ToEnString(); } }
        public string CurrencyCode { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// Created by the initializer with a private setter, so the parser and callers add to this
        /// one list.
        /// </summary>
        public List<MResaServiceGuestCount> GuestCounts { get; private set; } = new List<MResaServiceGuestCount>();

        public MResaService()
        {
        }

        public MResaService(XmlElement nodeService) : this()
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(nodeService.OwnerDocument.NameTable);
            nsmgr.AddNamespace("x", nodeService.NamespaceURI); // use the default namespace defined on the document element

            this.ServiceInventoryCode = nodeService.Attributes["ServiceInventoryCode"]?.Value ?? "";
            this.ServicePricingType = nodeService.Attributes["ServicePricingType"]?.Value ?? "";
            // "-" marks a missing Inclusive attribute, unlike the "" used for the two codes above.
            this.Inclusive = nodeService.Attributes["Inclusive"]?.Value ?? "-";
            // A missing Quantity passes "0" to StrToIntDef.
            this.Quantity = (nodeService.Attributes["Quantity"]?.Value ?? "0").StrToIntDef();

            XmlNode nodeTimeSpan = nodeService.SelectSingleNode(@"x:ServiceDetails/x:TimeSpan", nsmgr);
            // When there is no TimeSpan element, an empty string is passed to StrToDateTimeDef for
            // both Start and End.
            this.Start = (nodeTimeSpan?.Attributes["Start"]?.Value ?? "").StrToDateTimeDef("yyyy-MM-dd");
            this.End = (nodeTimeSpan?.Attributes["End"]?.Value ?? "").StrToDateTimeDef("yyyy-MM-dd");

            XmlNode nodePrice = nodeService.SelectSingleNode(@"x:Price/x:Total", nsmgr);
            this.CurrencyCode = nodePrice?.Attributes["CurrencyCode"]?.Value ?? "";
            // Only AmountAfterTax on Price/Total is read, and a missing Price element or attribute
            // passes "0" to the helper.
            this.Price = (nodePrice?.Attributes["AmountAfterTax"]?.Value ?? "0").StrToDoubleDef();

            XmlNode nodeComment = nodeService.SelectSingleNode(@"x:ServiceDetails/x:Comments/x:Comment/x:Text", nsmgr);
            // Only the first comment's Text is kept; a missing one gives "-".
            this.Comment = nodeComment?.InnerText ?? "-";

            XmlNodeList nodesGuestCount = nodeService.SelectNodes(@"x:ServiceDetails/x:GuestCounts/x:GuestCount", nsmgr);
            if (nodesGuestCount != null)
            {
                foreach (XmlNode node in nodesGuestCount)
                {
                    var gc = new MResaServiceGuestCount();
                    gc.AgeQualifyingCode = node.Attributes["AgeQualifyingCode"]?.Value ?? "";
                    // Count is stored as the raw attribute string and is not converted to a
                    // number.
                    gc.Count = node.Attributes["Count"]?.Value ?? "";
                    this.GuestCounts.Add(gc);
                }
            }
        }
    }

    /// <summary>
    /// One age category and its guest count, both kept as raw strings from a GuestCount element.
    /// </summary>
    public class MResaServiceGuestCount
    {
        public string AgeQualifyingCode { get; set; } = "";
        public string Count { get; set; } = "";
    }
}
