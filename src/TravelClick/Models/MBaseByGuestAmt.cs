using SelleTo.TravelClick.Helpers;
using System.Xml;

namespace SelleTo.TravelClick.Models
{
    /// <summary>
    /// One price of a rate for a number of guests, built from a BaseByGuestAmt element. Missing
    /// amounts and counts give 0, a missing currency "".
    /// </summary>
    public class MBaseByGuestAmt
    {
        public double AmountBeforeTax { get; set; }
        public string AmountBeforeTaxFormated { get { return this.AmountBeforeTax.ToEnString(); } }
        public double AmountAfterTax { get; set; }
        public string AmountAfterTaxFormated { get { return this.AmountAfterTax.ToEnString(); } }
        public string CurrencyCode { get; set; }
        public int NumberOfGuests { get; set; }

        public MBaseByGuestAmt()
        {
        }

        // Create from a <BaseByGuestAmt> node
        public MBaseByGuestAmt(XmlElement nodeBaseByGuestAmt) : this()
        {
            this.AmountBeforeTax = (nodeBaseByGuestAmt.Attributes["AmountBeforeTax"]?.Value ?? "0").StrToDoubleDef();
            this.AmountAfterTax = (nodeBaseByGuestAmt.Attributes["AmountAfterTax"]?.Value ?? "0").StrToDoubleDef();
            this.CurrencyCode = nodeBaseByGuestAmt.Attributes["CurrencyCode"]?.Value ?? "";
            this.NumberOfGuests = (nodeBaseByGuestAmt.Attributes["NumberOfGuests"]?.Value ?? "0").StrToIntDef();
        }
    }
}
