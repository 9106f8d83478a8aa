/*
 * Reads one reservation room-stay XML element into a plain object graph: room and rate codes,
 * guest counts, stay dates, per-period rates, guarantee and card data, totals, comments, special
 * requests and deposit payment. XPath lookups use a prefix bound to the element's own namespace.
 * Every missing node or attribute becomes a placeholder ("?", "" or "0"), which the string helpers
 * turn into a default such as 0 or DateTime.MinValue, so absent data never throws. Amounts are
 * kept as doubles and exposed again as two-decimal en-US strings through the Formated properties.
 */
using SelleTo.TravelClick.Helpers;

using System;
using System.Collections.Generic;
using System.Xml;

namespace SelleTo.TravelClick.Models
{
    public class MRoomStay
    {
        #region Constructor

        /// <summary>
        /// Creates only GuestCounts; Comments and SpecialRequests come from field initializers,
        /// while Rates, PaymentCard and DepositPayment stay null until parsed.
        /// </summary>
        public MRoomStay()
        {
            GuestCounts = new List<MGuestCount>();
        }

        /// <summary>
        /// Chaining to this() guarantees GuestCounts exists before guest counts are added below.
        /// </summary>
        public MRoomStay(XmlElement nodeRoomStay) : this()
        {
            // Binding "x" to the element's own namespace URI lets the XPaths below match elements
            // in that namespace.
            XmlNamespaceManager xnm = new XmlNamespaceManager(nodeRoomStay.OwnerDocument.NameTable);
            xnm.AddNamespace("x", nodeRoomStay.NamespaceURI);

            // SelectSingleNode returns the first match, so only the first RoomRate is read and
            // later ones are ignored.
            XmlNode nodeRoomRate = nodeRoomStay.SelectSingleNode("x:RoomRates/x:RoomRate", xnm);

            RoomTypeCode = nodeRoomRate != null ? nodeRoomRate.Attributes["RoomTypeCode"]?.Value ?? "?" : "?";
            RatePlanCode = nodeRoomRate != null ? nodeRoomRate.Attributes["RatePlanCode"]?.Value ?? "?" : "?";
            RatePlanCategory = nodeRoomRate != null ? nodeRoomRate.Attributes["RatePlanCategory"]?.Value ?? "?" : "?";
            // A missing node or attribute gives "0"; non-numeric text also ends as 0.
            NumberOfUnits = (nodeRoomRate != null ? nodeRoomRate.Attributes["NumberOfUnits"]?.Value ?? "0" : "0").StrToIntDef(0);

            XmlNodeList nodeGuestCounts = nodeRoomStay.SelectNodes("x:GuestCounts/x:GuestCount", xnm);

            if (nodeGuestCounts != null)
            {
                // Each GuestCount becomes one entry, in document order; a missing Count gives 0.
                foreach (XmlElement guestCount in nodeGuestCounts)
                {
                    GuestCounts.Add(new MGuestCount
                    {
                        AgeQualifyingCode = guestCount.Attributes["AgeQualifyingCode"]?.Value ?? "?",
                        Count = (guestCount.Attributes["Count"]?.Value ?? "0").StrToIntDef(0)
                    });
                }
            }

            XmlNode nodeTimeSpan = nodeRoomStay.SelectSingleNode("x:TimeSpan", xnm);

            // The "?" placeholder never matches yyyy-MM-dd, so a missing or malformed date becomes
            // DateTime.MinValue.
            Start = (nodeTimeSpan != null ? nodeTimeSpan.Attributes["Start"]?.Value ?? "?" : "?").StrToDateTimeDef("yyyy-MM-dd", DateTime.MinValue);
            End = (nodeTimeSpan != null ? nodeTimeSpan.Attributes["End"]?.Value ?? "?" : "?").StrToDateTimeDef("yyyy-MM-dd", DateTime.MinValue);

            // Rates stays null when there is no RoomRate; with a RoomRate but no Rate children,
            // the node list is empty and Rates becomes an empty list.
            XmlNodeList nodeRates = nodeRoomRate?.SelectNodes("x:Rates/x:Rate", xnm);

            if (nodeRates != null)
            {
                Rates = new List<MResaRate>();

                foreach (XmlElement nodeRate in nodeRates)
                {
                    MResaRate resaRate = new MResaRate();
                    resaRate.EffectiveDate = (nodeRate.Attributes["EffectiveDate"]?.Value ?? "?").StrToDateTimeDef("yyyy-MM-dd", DateTime.MinValue);
                    resaRate.ExpireDate = (nodeRate.Attributes["ExpireDate"]?.Value ?? "?").StrToDateTimeDef("yyyy-MM-dd", DateTime.MinValue);

                    XmlNode nodeBase = nodeRate.SelectSingleNode("x:Base", xnm);

                    // StrToDoubleDef accepts comma or dot decimals; a missing Base or attribute
                    // gives 0.
                    resaRate.AmountAfterTax = (nodeBase != null ? nodeBase.Attributes["AmountAfterTax"]?.Value ?? "" : "").StrToDoubleDef(0);
                    resaRate.AmountBeforeTax = (nodeBase != null ? nodeBase.Attributes["AmountBeforeTax"]?.Value ?? "" : "").StrToDoubleDef(0);
                    resaRate.CurrencyCode = (nodeBase != null ? nodeBase.Attributes["CurrencyCode"]?.Value ?? "" : "");

                    // These taxes are the ones nested under this rate's Base, not the stay total.
                    XmlNode nodeTaxes = nodeBase?.SelectSingleNode("x:Taxes", xnm);

                    resaRate.TaxesAmount = (nodeTaxes != null ? nodeTaxes.Attributes["Amount"]?.Value ?? "" : "").StrToDoubleDef(0);

                    Rates.Add(resaRate);
                }
            }

            XmlNode nodeGuarantee = nodeRoomStay.SelectSingleNode("x:Guarantee", xnm);

            GuaranteeCode = (nodeGuarantee != null ? nodeGuarantee.Attributes["GuaranteeCode"]?.Value ?? "" : "");
            GuaranteeType = (nodeGuarantee != null ? nodeGuarantee.Attributes["GuaranteeType"]?.Value ?? "" : "");

            // Only the first GuaranteeAccepted card is read; PaymentCard stays null when there is
            // none.
            XmlNode nodePaymentCard = nodeGuarantee?.SelectSingleNode("x:GuaranteesAccepted/x:GuaranteeAccepted/x:PaymentCard", xnm);

            if (nodePaymentCard != null)
            {
                PaymentCard = new MPaymentCard();
                PaymentCard.CardType = nodePaymentCard.Attributes["CardType"]?.Value ?? "";
                PaymentCard.CardCode = nodePaymentCard.Attributes["CardCode"]?.Value ?? "";
                PaymentCard.CardNumber = nodePaymentCard.Attributes["CardNumber"]?.Value ?? "";
                PaymentCard.ExpireDateStr = nodePaymentCard.Attributes["ExpireDate"]?.Value ?? "";
                // The holder name comes from a child element's text, while the other card fields
                // come from attributes.
                PaymentCard.CardHolderName = nodePaymentCard.SelectSingleNode("x:CardHolderName", xnm)?.InnerText ?? "";
            }

            XmlNode nodeTotal = nodeRoomStay.SelectSingleNode("x:Total", xnm);

            // A missing Total gives 0 here and an empty currency code.
            TotalAmountAfterTax = (nodeTotal != null ? nodeTotal.Attributes["AmountAfterTax"]?.Value ?? "0" : "0").StrToDoubleDef(0);
            TotalCurrencyCode = (nodeTotal != null ? nodeTotal.Attributes["CurrencyCode"]?.Value ?? "" : "");

            XmlNode nodeTotalTaxes = nodeTotal?.SelectSingleNode("x:Taxes", xnm);

            // With no Taxes under Total this is 0, so TotalAmountBeforeTax equals
            // TotalAmountAfterTax.
            TotalTaxesAmount = (nodeTotalTaxes != null ? nodeTotalTaxes.Attributes["Amount"]?.Value ?? "0" : "0").StrToDoubleDef(0);

            XmlNodeList nodeComments = nodeRoomStay.SelectNodes("x:Comments/x:Comment", xnm);

            if (nodeComments != null)
            {
                foreach (XmlNode nodeComment in nodeComments)
                {
                    MRoomStayComment comment = new MRoomStayComment();

                    comment.GuestViewable = nodeComment.Attributes["GuestViewable"]?.Value ?? "";
                    comment.Name = nodeComment.Attributes["Name"]?.Value ?? "";
                    comment.Text = nodeComment.SelectSingleNode("x:Text", xnm)?.InnerText ?? "";

                    // Appends to the list created by the field initializer.
                    Comments.Add(comment);
                }
            }

            XmlNodeList nodeSpecialRequests = nodeRoomStay.SelectNodes("x:SpecialRequests/x:SpecialRequest", xnm);

            if (nodeSpecialRequests != null)
            {
                foreach (XmlNode nodeSpecialRequest in nodeSpecialRequests)
                {
                    MSpecialRequests specialRequest = new MSpecialRequests();

                    // The XML attribute is RequestCode; it is stored as Code.
                    specialRequest.Code = nodeSpecialRequest.Attributes["RequestCode"]?.Value ?? "";
                    specialRequest.Text = nodeSpecialRequest.SelectSingleNode("x:Text", xnm)?.InnerText ?? "";

                    SpecialRequests.Add(specialRequest);
                }
            }

            // DepositPayment is created whenever this element exists, even if its children are
            // missing; their fields then stay "" or 0.
            XmlNode nodeDepositPayments = nodeRoomStay.SelectSingleNode("x:DepositPayments", xnm);

            if (nodeDepositPayments != null)
            {
                XmlNode nodeGuaranteePayment = nodeDepositPayments.SelectSingleNode("x:GuaranteePayment/x:AcceptedPayments/x:AcceptedPayment", xnm);

                DepositPayment = new MDepositPayment();
                DepositPayment.PaymentTransactionTypeCode = nodeGuaranteePayment != null ? nodeGuaranteePayment.Attributes["PaymentTransactionTypeCode"]?.Value ?? "" : "";
                // Amount and CurrencyCode are both read from the AmountPercent element.
                DepositPayment.Amount = (nodeDepositPayments.SelectSingleNode("x:GuaranteePayment/x:AmountPercent", xnm)?.Attributes["Amount"]?.Value ?? "").StrToDoubleDef(0);
                DepositPayment.CurrencyCode = nodeDepositPayments.SelectSingleNode("x:GuaranteePayment/x:AmountPercent", xnm)?.Attributes["CurrencyCode"]?.Value ?? "";

                XmlNode nodeDepositPaymentPaymentCard = nodeGuaranteePayment?.SelectSingleNode("x:PaymentCard", xnm);

                if (nodeDepositPaymentPaymentCard != null)
                {
                    DepositPayment.PaymentCard = new MPaymentCard();
                    DepositPayment.PaymentCard.CardType = nodeDepositPaymentPaymentCard.Attributes["CardType"]?.Value ?? "";
                    DepositPayment.PaymentCard.CardCode = nodeDepositPaymentPaymentCard.Attributes["CardCode"]?.Value ?? "";
                    DepositPayment.PaymentCard.CardNumber = nodeDepositPaymentPaymentCard.Attributes["CardNumber"]?.Value ?? "";
                    DepositPayment.PaymentCard.ExpireDateStr = nodeDepositPaymentPaymentCard.Attributes["ExpireDate"]?.Value ?? "";
                    DepositPayment.PaymentCard.CardHolderName = nodeDepositPaymentPaymentCard.SelectSingleNode("x:CardHolderName", xnm)?.InnerText ?? "";

                    // The deposit card fills in only when no guarantee card was found; both
                    // properties then reference the same object.
                    if (PaymentCard == null)
                    {
                        PaymentCard = DepositPayment.PaymentCard;
                    }
                }
            }
        }
        #endregion Constructor

        #region Properties

        public string RoomTypeCode { get; set; }

        public string RatePlanCode { get; set; }

        public string RatePlanCategory { get; set; }

        public int NumberOfUnits { get; set; }

        /// <summary>
        /// The setter is internal, so code outside this assembly can only read the list or add to
        /// it.
        /// </summary>
        public List<MGuestCount> GuestCounts { get; internal set; }

        public DateTime Start { get; set; }

        public DateTime End { get; set; }

        public string GuaranteeCode { get; set; }

        public string GuaranteeType { get; set; }

        public MPaymentCard PaymentCard { get; set; }

        public List<MResaRate> Rates { get; set; }

        public double TotalAmountAfterTax { get; set; }

        public string TotalAmountAfterTaxFormated => TotalAmountAfterTax.ToEnString();

        public string TotalCurrencyCode { get; set; }

        public double TotalTaxesAmount { get; set; }

        public string TotalTaxesAmountFormated => TotalTaxesAmount.ToEnString();

        /// <summary>
        /// Derived, not stored: after-tax 230.00 with taxes 30.00 gives 200.00, shown as "200.00".
        /// </summary>
        public double TotalAmountBeforeTax => TotalAmountAfterTax - TotalTaxesAmount;

        public string TotalAmountBeforeTaxFormated => TotalAmountBeforeTax.ToEnString();

        /// <summary>
        /// Public fields initialized at construction, so they are non-null unless reassigned.
        /// </summary>
        public List<MRoomStayComment> Comments = new List<MRoomStayComment>();

        public List<MSpecialRequests> SpecialRequests = new List<MSpecialRequests>();

        /// <summary>
        /// Null unless the element contained DepositPayments.
        /// </summary>
        public MDepositPayment DepositPayment;

        #endregion Properties

        #region Class

        /// <summary>
        /// One GuestCount entry: an age qualifying code and how many guests it covers.
        /// </summary>
        public class MGuestCount
        {
            public string AgeQualifyingCode { get; set; }

            public int Count { get; set; }
        }

        public class MRoomStayComment
        {
            public string GuestViewable { get; set; }

            public string Name { get; set; }

            public string Text { get; set; }
        }

        /// <summary>
        /// Card data taken from a PaymentCard element, shared by the guarantee and the deposit.
        /// </summary>
        public class MPaymentCard
        {
            public string CardType { get; set; }

            public string CardCode { get; set; }

            public string CardNumber { get; set; }

            public string ExpireDateStr { get; set; }

            /// <summary>
            /// Expects four digits, month then two-digit year; an empty or malformed value gives
            /// DateTime.MinValue.
            /// </summary>
            public DateTime ExpireDate => ExpireDateStr.StrToDateTimeDef("MMyy", DateTime.MinValue);

            public string CardHolderName { get; set; }
        }

        /// <summary>
        /// One Rate entry: amounts from its Base element and the date range it applies to.
        /// </summary>
        public class MResaRate
        {
            public double AmountAfterTax { get; set; }

            public string AmountAfterTaxFormated => AmountAfterTax.ToEnString();

            public double AmountBeforeTax { get; set; }

            public string AmountBeforeTaxFormated => AmountBeforeTax.ToEnString();

            public double TaxesAmount { get; set; }

            public string TaxesAmountFormated => TaxesAmount.ToEnString();

            public string CurrencyCode { get; set; }

            public DateTime EffectiveDate { get; set; }

            public DateTime ExpireDate { get; set; }
        }

        public class MSpecialRequests
        {
            public string Code { get; set; }

            public string Text { get; set; }
        }

        /// <summary>
        /// Deposit data; Amount and CurrencyCode come from AmountPercent, the card from the first
        /// AcceptedPayment.
        /// </summary>
        public class MDepositPayment
        {
            public string PaymentTransactionTypeCode { get; set; }

            public MPaymentCard PaymentCard { get; set; }

            public string CurrencyCode { get; set; }

            public double Amount { get; set; }

            public string AmountFormated => Amount.ToEnString();
        }

        #endregion Class
    }
}
