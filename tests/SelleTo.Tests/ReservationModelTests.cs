/*
 * Checks how MHotelResNotifRQ and its parts read an OTA_HotelResNotifRQ XmlDocument: the mapping
 * of ResStatus to the importer's action, the defaults given for missing elements and attributes, a
 * derived before-tax total, and which payment card is chosen. Message wraps reservation fragments
 * in a root carrying EchoToken, ResStatus and TimeStamp. Load parses raw XML for the cases that
 * need a different root.
 */
using SelleTo.TravelClick.Models;
using System;
using System.Xml;
using Xunit;

namespace SelleTo.Tests
{
    public class ReservationModelTests
    {
        /// <summary>
        /// The default namespace on the root is inherited by the unprefixed fragments inserted in
        /// HotelReservations.
        /// </summary>
        private static XmlDocument Message(string reservations) =>
            Load($"<OTA_HotelResNotifRQ xmlns=\"http://www.opentravel.org/OTA/2003/05\" EchoToken=\"E\" ResStatus=\"Modify\" TimeStamp=\"2026-12-02T08:30:00\"><HotelReservations>{reservations}</HotelReservations></OTA_HotelResNotifRQ>");

        private static XmlDocument Load(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            return doc;
        }

        [Theory]
        [InlineData("Commit", "Initiate")]
        [InlineData("Modify", "Modify")]
        [InlineData("Cancel", "Cancel")]
        [InlineData("Book", "")]
        [InlineData(null, "")]
        public void ResStatusBecomesTheImportersAction(string status, string action)
        {
            // Commit maps to Initiate, Modify and Cancel keep their names, and any other value,
            // including Book and null, gives an empty string.
            Assert.Equal(action, new MHotelResNotifRQ { ResStatus = status }.ReservitResStatus);
        }

        [Fact]
        public void OnlyTheFirstReservationIsReadAndMissingPartsGiveTheDefaults()
        {
            // Two HotelReservation elements are given; the second has UniqueID R2 but must not be
            // read.
            MHotelResNotifRQ model = new MHotelResNotifRQ(Message("<HotelReservation><RoomStays><RoomStay><RoomRates><RoomRate /></RoomRates></RoomStay></RoomStays><Services><Service /></Services></HotelReservation><HotelReservation><UniqueID ID=\"R2\" /></HotelReservation>"));

            Assert.Equal("Modify", model.ResStatus);
            Assert.Equal(new DateTime(2026, 12, 2, 8, 30, 0), model.TimeStamp);
            // Assert.Single both checks that there is exactly one reservation and returns it.
            MHotelReservation reservation = Assert.Single(model.HotelReservations);
            // A reservation without UniqueID gets "?".
            Assert.Equal("?", reservation.UniqueId);
            Assert.Null(reservation.ResGuest);
            Assert.Null(reservation.HotelReservationID);
            MRoomStay roomStay = Assert.Single(reservation.RoomStays);
            // Missing RoomStay codes each default to "?"; the unit count defaults to 0 and the
            // start date to DateTime.MinValue.
            Assert.Equal(new[] { "?", "?", "?" }, new[] { roomStay.RoomTypeCode, roomStay.RatePlanCode, roomStay.RatePlanCategory });
            Assert.Equal(0, roomStay.NumberOfUnits);
            Assert.Equal(DateTime.MinValue, roomStay.Start);
            // A RoomRate with no Rates child gives no rate entries.
            Assert.Empty(roomStay.Rates);
            MResaService service = Assert.Single(reservation.Services);
            // A bare Service gives "-" for Inclusive and Comment and an empty CurrencyCode, with
            // price 0 printed as "0.00".
            Assert.Equal(new[] { "-", "-", "" }, new[] { service.Inclusive, service.Comment, service.CurrencyCode });
            Assert.Equal(0, service.Quantity);
            Assert.Equal("0.00", service.PriceFormated);

            // A root with no attributes gives empty EchoToken and ResStatus, and a UniqueID that
            // has a Type but no ID still gives "?".
            MHotelResNotifRQ bare = new MHotelResNotifRQ(Load("<OTA_HotelResNotifRQ xmlns=\"http://www.opentravel.org/OTA/2003/05\"><HotelReservations><HotelReservation><UniqueID Type=\"14\" /></HotelReservation></HotelReservations></OTA_HotelResNotifRQ>"));
            Assert.Equal(new[] { "", "", "?" }, new[] { bare.EchoToken, bare.ResStatus, bare.HotelReservations[0].UniqueId });
            Assert.Equal(DateTime.MinValue, bare.TimeStamp);
        }

        [Fact]
        public void TheTotalBeforeTaxIsDerivedAndTheGuaranteeCardWinsOverTheDepositCard()
        {
            // MRoomStay is built straight from the first RoomStay element; GetElementsByTagName
            // matches the unprefixed qualified name even though the element is in the default
            // namespace.
            MRoomStay roomStay = new MRoomStay(Message(
                "<HotelReservation><RoomStays><RoomStay>" +
                "<Guarantee><GuaranteesAccepted><GuaranteeAccepted><PaymentCard CardNumber=\"G-1\" ExpireDate=\"1228\" /></GuaranteeAccepted></GuaranteesAccepted></Guarantee>" +
                "<DepositPayments><GuaranteePayment><AcceptedPayments><AcceptedPayment><PaymentCard CardNumber=\"D-1\" /></AcceptedPayment></AcceptedPayments></GuaranteePayment></DepositPayments>" +
                "<RoomRates><RoomRate><Rates><Rate><Base AmountAfterTax=\"110\"><Taxes Amount=\"10\" /></Base></Rate></Rates></RoomRate></RoomRates>" +
                "<Total AmountAfterTax=\"230\"><Taxes Amount=\"30,5\" /></Total>" +
                "</RoomStay></RoomStays></HotelReservation>").GetElementsByTagName("RoomStay")[0] as XmlElement);

            // Derived as Total AmountAfterTax minus its taxes: 230 − 30.5 = 199.5, printed
            // "199.50"; the taxes text "30,5" shows that a comma is accepted.
            Assert.Equal("199.50", roomStay.TotalAmountBeforeTaxFormated);
            // A rate's TaxesAmount comes from Base/Taxes, here 10.
            Assert.Equal(10, Assert.Single(roomStay.Rates).TaxesAmount);
            Assert.Equal("G-1", roomStay.PaymentCard.CardNumber);
            // ExpireDate "1228" is read as month 12 of 2028 and becomes the first day of that
            // month.
            Assert.Equal(new DateTime(2028, 12, 1), roomStay.PaymentCard.ExpireDate);
            Assert.Equal("D-1", roomStay.DepositPayment.PaymentCard.CardNumber);
            // A deposit payment with no amount attribute gives 0.
            Assert.Equal(0, roomStay.DepositPayment.Amount);
        }
    }
}
