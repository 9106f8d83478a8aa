namespace SelleTo.TravelClick.Templates
{
    using System;
    using SelleTo.TravelClick.Models;

    /// <summary>
    /// The server's OTA_HotelInvCountNotifRQ: one Inventory per room code and date range.
    /// </summary>
    public class TplHotelInvCountNotifRQ : TplHotelResNotifRQBase
    {
public MHotelInvCountNotifRQ Model { get; set; }

public override void Execute()
{
WriteLiteral(@"<?xml version=""1.0"" encoding=""UTF-8"" ?>
<OTA_HotelInvCountNotifRQ xmlns=""http://www.opentravel.org/OTA/2003/05""");
WriteAttribute("EchoToken", " EchoToken=\"", "\"", Tuple.Create<string, object, bool>("", Model.EchoToken, false));
WriteAttribute("TimeStamp", " TimeStamp=\"", "\"", Tuple.Create<string, object, bool>("", Model.TimeStamp.ToString("yyyy-MM-ddTHH:mm:ss"), false));
WriteLiteral(" Version=\"1.0\">\r\n");
WriteLiteral("  <Inventories HotelCode=\"");
Write(Model.HotelCode);
WriteLiteral("\">\r\n");
    foreach (MInventory inventory in Model.Inventories)
    {
WriteLiteral("    <Inventory>\r\n      <UniqueID Type=\"16\" ID=\"");
Write(inventory.UniqueId);
WriteLiteral("\" />\r\n      <StatusApplicationControl InvTypeCode=\"");
Write(inventory.InvCode);
WriteLiteral("\" Start=\"");
Write(inventory.Start.ToString("yyyy-MM-dd"));
WriteLiteral("\" End=\"");
Write(inventory.End.ToString("yyyy-MM-dd"));
WriteLiteral("\" Mon=\"");
Write(inventory.Mon ? "1" : "0");
WriteLiteral("\" Tue=\"");
Write(inventory.Tue ? "1" : "0");
WriteLiteral("\" Weds=\"");
Write(inventory.Weds ? "1" : "0");
WriteLiteral("\" Thur=\"");
Write(inventory.Thur ? "1" : "0");
WriteLiteral("\" Fri=\"");
Write(inventory.Fri ? "1" : "0");
WriteLiteral("\" Sat=\"");
Write(inventory.Sat ? "1" : "0");
WriteLiteral("\" Sun=\"");
Write(inventory.Sun ? "1" : "0");
WriteLiteral("\" />\r\n      <InvCounts>\r\n        <InvCount CountType=\"2\" Count=\"");
Write(inventory.Count);
WriteLiteral("\" />\r\n      </InvCounts>\r\n    </Inventory>\r\n");
    }
WriteLiteral("  </Inventories>\r\n</OTA_HotelInvCountNotifRQ>\r\n");
}
    }
}
