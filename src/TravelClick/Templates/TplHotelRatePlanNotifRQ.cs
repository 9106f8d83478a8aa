namespace SelleTo.TravelClick.Templates
{
    using System;
    using SelleTo.TravelClick.Models;

    /// <summary>
    /// The server's OTA_HotelRatePlanNotifRQ: one RatePlan per plan code, one Rate per room.
    /// </summary>
    public class TplHotelRatePlanNotifRQ : TplHotelResNotifRQBase
    {
public MHotelRatePlanNotifRQ Model { get; set; }

public override void Execute()
{
WriteLiteral(@"<?xml version=""1.0"" encoding=""UTF-8"" ?>
<OTA_HotelRatePlanNotifRQ xmlns=""http://www.opentravel.org/OTA/2003/05""");
WriteAttribute("EchoToken", " EchoToken=\"", "\"", Tuple.Create<string, object, bool>("", Model.EchoToken, false));
WriteAttribute("TimeStamp", " TimeStamp=\"", "\"", Tuple.Create<string, object, bool>("", Model.TimeStamp.ToString("yyyy-MM-ddTHH:mm:ss"), false));
WriteLiteral(" Version=\"1.0\">\r\n");
WriteLiteral("  <RatePlans HotelCode=\"");
Write(Model.HotelCode);
WriteLiteral("\">\r\n");
    foreach (MRatePlan ratePlan in Model.RatePlans)
    {
WriteLiteral("    <RatePlan RatePlanCode=\"");
Write(ratePlan.RatePlanCode);
WriteLiteral("\" CurrencyCode=\"");
Write(ratePlan.CurrencyCode);
WriteLiteral("\" Start=\"");
Write(ratePlan.Start.ToString("yyyy-MM-dd"));
WriteLiteral("\" End=\"");
Write(ratePlan.End.ToString("yyyy-MM-dd"));
WriteLiteral("\">\r\n      <Rates>\r\n");
        foreach (MRate rate in ratePlan.Rates)
        {
WriteLiteral("        <Rate InvTypeCode=\"");
Write(rate.InvTypeCode);
WriteLiteral("\" CurrencyCode=\"");
Write(rate.CurrencyCode);
WriteLiteral("\" Start=\"");
Write(rate.Start.ToString("yyyy-MM-dd"));
WriteLiteral("\" End=\"");
Write(rate.End.ToString("yyyy-MM-dd"));
WriteLiteral("\" Mon=\"");
Write(rate.Mon ? "1" : "0");
WriteLiteral("\" Tue=\"");
Write(rate.Tue ? "1" : "0");
WriteLiteral("\" Weds=\"");
Write(rate.Weds ? "1" : "0");
WriteLiteral("\" Thur=\"");
Write(rate.Thur ? "1" : "0");
WriteLiteral("\" Fri=\"");
Write(rate.Fri ? "1" : "0");
WriteLiteral("\" Sat=\"");
Write(rate.Sat ? "1" : "0");
WriteLiteral("\" Sun=\"");
Write(rate.Sun ? "1" : "0");
WriteLiteral("\">\r\n          <BaseByGuestAmts>\r\n");
            foreach (MBaseByGuestAmt amount in rate.BaseByGuestAmts)
            {
WriteLiteral("            <BaseByGuestAmt NumberOfGuests=\"");
Write(amount.NumberOfGuests);
WriteLiteral("\" AmountBeforeTax=\"");
Write(amount.AmountBeforeTaxFormated);
WriteLiteral("\" AmountAfterTax=\"");
Write(amount.AmountAfterTaxFormated);
WriteLiteral("\" CurrencyCode=\"");
Write(amount.CurrencyCode);
WriteLiteral("\" />\r\n");
            }
WriteLiteral("          </BaseByGuestAmts>\r\n        </Rate>\r\n");
        }
WriteLiteral("      </Rates>\r\n    </RatePlan>\r\n");
    }
WriteLiteral("  </RatePlans>\r\n</OTA_HotelRatePlanNotifRQ>\r\n");
}
    }
}
