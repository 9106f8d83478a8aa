/*
 * Checks the path from an input file to outgoing OTA XML. A ReservitService loads the file and
 * sets objectType from its root element. The loaded model is cast to the message model for that
 * kind and given to a template. The generated string is then parsed back with LINQ to XML so its
 * attributes can be asserted. Further tests cover how the root names a kind of file and how the
 * number helpers behave under another culture.
 */
using SelleTo.TravelClick.Helpers;
using SelleTo.TravelClick.Models;
using SelleTo.TravelClick.Templates;
using SelleTo.ZalvarenLayer;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Xunit;

namespace SelleTo.Tests
{
    public class ConversionTests
    {
        /// <summary>
        /// Matches on local name only, so the OTA default namespace of the generated elements need
        /// not be written; Enumerable.Single throws unless exactly one descendant matches, so each
        /// call also asserts uniqueness.
        /// </summary>
        private static XElement Single(XContainer parent, string name) => parent.Descendants().Single(e => e.Name.LocalName == name);

        /// <summary>
        /// Returns matches in document order, which the index-based assertions below rely on
        /// (rates[0] is the first Rate written).
        /// </summary>
        private static XElement[] All(XContainer parent, string name) => parent.Descendants().Where(e => e.Name.LocalName == name).ToArray();

        [Fact]
        public void ARateFileBecomesOneRatePlanPerPlanCode()
        {
            // Data resolves to the Data folder beside the test assembly.
            ReservitService service = new ReservitService(TestWorkspace.Data("rates.xml"));
            object model = service.Load();
            // objectType is read only after Load, the call the test expects to set it.
            Assert.Equal(ZalvarenObjectType.Rate, service.objectType);

            // The cast has to fit the kind just asserted: a Rate file loads as an
            // MHotelRatePlanNotifRQ.
            XDocument xml = XDocument.Parse(new TplHotelRatePlanNotifRQ { Model = (MHotelRatePlanNotifRQ)model }.GenerateString());

            Assert.Equal("OTA_HotelRatePlanNotifRQ", xml.Root.Name.LocalName);
            Assert.Equal("E-RATE-1", (string)xml.Root.Attribute("EchoToken"));
            Assert.Equal("2026-12-01T10:15:00", (string)xml.Root.Attribute("TimeStamp"));
            Assert.Equal("H1", (string)Single(xml, "RatePlans").Attribute("HotelCode"));
            // DBL-BAR and SGL-BAR make one plan BAR; the message "DBL" has no plan code.
            XElement plan = Single(xml, "RatePlan");
            Assert.Equal("BAR", (string)plan.Attribute("RatePlanCode"));
            Assert.Equal("2027-01-05", (string)plan.Attribute("Start"));
            Assert.Equal("2027-01-20", (string)plan.Attribute("End"));
            XElement[] rates = All(plan, "Rate");
            // Rates come out in the order DBL then SGL, one per room type under the merged plan.
            Assert.Equal(new[] { "DBL", "SGL" }, rates.Select(r => (string)r.Attribute("InvTypeCode")));
            Assert.Equal("EUR", (string)rates[0].Attribute("CurrencyCode"));
            // The seven day flags are read in Mon to Sun order using the attribute names the
            // template writes ("Weds", "Thur"): weekdays on, weekend off for the first rate.
            Assert.Equal(new[] { "1", "1", "1", "1", "1", "0", "0" }, new[] { "Mon", "Tue", "Weds", "Thur", "Fri", "Sat", "Sun" }.Select(d => (string)rates[0].Attribute(d)));
            // The second rate has Sunday on while the first has it off, so day flags are kept per
            // rate, not per plan.
            Assert.Equal("1", (string)rates[1].Attribute("Sun"));
            XElement[] amounts = All(rates[0], "BaseByGuestAmt");
            // One BaseByGuestAmt per guest count, in ascending order 1 then 2.
            Assert.Equal(new[] { "1", "2" }, amounts.Select(a => (string)a.Attribute("NumberOfGuests")));
            // Amounts are printed with a dot and exactly two decimals.
            Assert.Equal("90.50", (string)amounts[0].Attribute("AmountBeforeTax"));
            Assert.Equal("99.55", (string)amounts[0].Attribute("AmountAfterTax"));
            Assert.Equal("121.00", (string)amounts[1].Attribute("AmountAfterTax"));
            Assert.Equal("EUR", (string)amounts[1].Attribute("CurrencyCode"));

            // A control element without InvType is discarded.
            XmlDocument noType = new XmlDocument();
            // The element is built by hand and given straight to MRatePlan, without
            // ReservitService, so only the rate-plan parsing is exercised.
            noType.LoadXml("<RateAmountMessage xmlns=\"http://www.opentravel.org/OTA/2003/05\"><StatusApplicationControl InvCode=\"DBL-BAR\" /><Rates><Rate /></Rates></RateAmountMessage>");
            Assert.Empty(new MRatePlan(noType.DocumentElement).Rates);
        }

        [Fact]
        public void AnAvailabilityFileBecomesTheServersInventoryMessage()
        {
            ReservitService service = new ReservitService(TestWorkspace.Data("availability.xml"));
            object model = service.Load();
            Assert.Equal(ZalvarenObjectType.Inventory, service.objectType);

            XDocument xml = XDocument.Parse(new TplHotelInvCountNotifRQ { Model = (MHotelInvCountNotifRQ)model }.GenerateString());

            Assert.Equal("OTA_HotelInvCountNotifRQ", xml.Root.Name.LocalName);
            Assert.Equal("E-INV-1", (string)xml.Root.Attribute("EchoToken"));
            Assert.Equal("H1", (string)Single(xml, "Inventories").Attribute("HotelCode"));
            XElement[] controls = All(xml, "StatusApplicationControl");
            Assert.Equal(new[] { "DBL", "SGL" }, controls.Select(c => (string)c.Attribute("InvTypeCode")));
            Assert.Equal("2027-02-01", (string)controls[0].Attribute("Start"));
            Assert.Equal("2027-02-07", (string)controls[0].Attribute("End"));
            // Only the text "1" sets a day: Sat="true" does not.
            Assert.Equal(new[] { "1", "1", "0", "0", "1", "0", "1" }, new[] { "Mon", "Tue", "Weds", "Thur", "Fri", "Sat", "Sun" }.Select(d => (string)controls[0].Attribute(d)));
            Assert.Equal(new[] { "5", "0" }, All(xml, "InvCount").Select(c => (string)c.Attribute("Count")));
            Assert.All(All(xml, "UniqueID"), id => Assert.NotEmpty((string)id.Attribute("ID")));
        }

        [Theory]
        [InlineData("OTA_HotelRateAmountNotifRQ", ZalvarenObjectType.Rate)]
        [InlineData("OTA_HotelInvCountNotifRQ", ZalvarenObjectType.Inventory)]
        [InlineData("OTA_ReadRQ", ZalvarenObjectType.BookingRetrieval)]
        [InlineData("OTA_PingRQ", ZalvarenObjectType.Unknow)]
        public void TheRootElementGivesTheKindOfFile(string root, ZalvarenObjectType type)
        {
            // Each case writes a document holding only a root element in the OTA namespace, so the
            // kind can come from nothing but the root name.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, $"<{root} xmlns=\"http://www.opentravel.org/OTA/2003/05\" />");
            ReservitService service = new ReservitService(path);
            // The returned model is ignored; only objectType is checked. An unrecognised root such
            // as OTA_PingRQ gives Unknow.
            service.Load();
            // Deleted before the assertion so a failing comparison does not leave the temporary
            // file behind.
            File.Delete(path);
            Assert.Equal(type, service.objectType);
        }

        [Fact]
        public void AmountsTakeACommaAndPrintTwoDecimalsWhateverTheCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // fr-FR uses a comma as decimal separator and a space for thousands, so the results
            // below show the helpers do not follow the thread culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                // "12,50" reads as 12.5: the comma is taken as the decimal separator.
                Assert.Equal(12.5, "12,50".StrToDoubleDef());
                // Text that is not a number gives the default 0 instead of throwing.
                Assert.Equal(0, "abc".StrToDoubleDef());
                // 1234.5 prints as "1234.50": a dot, two decimals and no group separator.
                Assert.Equal("1234.50", 1234.5.ToEnString());
            }
            finally
            {
                // Restored in finally so later tests on this thread keep the original culture even
                // when an assertion fails.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
