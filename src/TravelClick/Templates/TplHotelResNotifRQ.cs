#pragma warning disable 1591

namespace SelleTo.TravelClick.Templates
{
    #line 1 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
    using System;
    
    #line default
    #line hidden
    using System.Linq;
    using SelleTo.TravelClick.Models;
    
    #line 2 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
    using SelleTo.TravelClick;
    
    #line 3 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
    
    #line default
    #line hidden
    #line 4 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
    
    #line default
    #line hidden
    
    #line 5 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
    
    #line default
    #line hidden
    #line 6 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
    
    #line default
    #line hidden
    #line 7 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
    
    #line default
    #line hidden
    
    #line 8 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
    
    #line default
    #line hidden
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("RazorTemplatePreprocessor", "2.6.0.0")]
    public class TplHotelResNotifRQ : TplHotelResNotifRQBase
    {
#line hidden

public MHotelResNotifRQ Model { get; set;} 

public override void Execute()
{


WriteLiteral(@"<?xml version=""1.0"" encoding=""UTF-8"" ?>
<OTA_HotelResNotifRQ");

WriteAttribute("EchoToken", " EchoToken=\"", "\"", new System.Tuple<string, object, bool>[]{System.Tuple.Create<string, object, bool>("", (object)Model.EchoToken, false)});

WriteAttribute("ResStatusType", "\r\n                     ResStatusType=\"", "\"", new System.Tuple<string, object, bool>[]{System.Tuple.Create<string, object, bool>("", (object)Model.ReservitResStatus, false)});

WriteLiteral("\r\n                     Target=\"Production\"");

WriteAttribute("TimeStamp", "\r\n                     TimeStamp=\"", "\"", new System.Tuple<string, object, bool>[]{System.Tuple.Create<string, object, bool>("", (object)Model.TimeStamp.ToString("yyyy-MM-ddTHH:mm:ss"), false)});

WriteLiteral("\r\n                     Version=\"1\"");

WriteLiteral("\r\n                     xmlns=\"http://www.opentravel.org/OTA\"");

WriteLiteral("\r\n                     xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"");

WriteLiteral("\r\n                     xsi:noNamespaceSchemaLocation=\"OTA_HotelResNotifRQ.xsd\"");

WriteAttribute("ConversationId", "\r\n                     ConversationId=\"", "\"", new System.Tuple<string, object, bool>[]{System.Tuple.Create<string, object, bool>("", (object)Model.FakeConversationId, false)});

WriteAttribute("MessageId", "\r\n                     MessageId=\"", "\"", new System.Tuple<string, object, bool>[]{System.Tuple.Create<string, object, bool>("", (object)Model.FakeMessageId, false)});

WriteLiteral(">\r\n\r\n\r\n");

            
            #line 37 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
  
    var c = 0;

    // Get first HotelReservation
    MHotelReservation reservation = null;
    if (Model.HotelReservations != null && Model.HotelReservations.Count > 0)
    {
        reservation = Model.HotelReservations[0];
    }

    if (reservation != null)
    {

            
            #line default
            #line hidden
WriteLiteral("        <UniqueId Id=\"");

            
            #line 49 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                   Write(reservation.UniqueId);

            
            #line default
            #line hidden
WriteLiteral("\" Type=\"RESERVATION\" />\r\n");

            
            #line 50 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"

            
            #line default
            #line hidden
WriteLiteral("        <POS>\r\n");

WriteLiteral("        ");

WriteLiteral("  <Source>\r\n");

WriteLiteral("        ");

WriteLiteral("      <UniqueId>\r\n");

WriteLiteral("        ");

WriteLiteral("          <CompanyName>TravelClick</CompanyName>\r\n");

WriteLiteral("        ");

WriteLiteral("      </UniqueId>\r\n");

WriteLiteral("        ");

WriteLiteral("      <BookingChannel>\r\n");

WriteLiteral("        ");

WriteLiteral("          <CompanyName>TravelClick - Zalvaren</CompanyName>\r\n");

WriteLiteral("        ");

WriteLiteral("      </BookingChannel>\r\n");

WriteLiteral("        ");

WriteLiteral("  </Source>\r\n");

WriteLiteral("        ");

WriteLiteral("</POS>\r\n");

            
            #line 59 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"

        if (reservation.RoomStays != null && reservation.RoomStays.Count > 0)
        {
            MRoomStay roomStay = reservation.RoomStays[0];

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("<HotelReservations>\r\n");

WriteLiteral("            ");

WriteLiteral("  <HotelReservation NbRoomsPerRes=\"0\" ReservationOriginatorCode=\"TravelClick\" Roo" +
"mStayReservation=\"true\"\r\n");

WriteLiteral("            ");

WriteLiteral("      OriginalBookingDate=\"");

            
            #line 64 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                     Write(reservation.CreateDateTime.ToString("yyyy-MM-ddTHH:mm:ss"));

            
            #line default
            #line hidden
WriteLiteral("\">\r\n");

WriteLiteral("            ");

WriteLiteral("    <StayDateRange>\r\n");

WriteLiteral("            ");

WriteLiteral("      <DateTimeSpan EndInstant=\"");

            
            #line 66 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                          Write(roomStay.End.ToString("yyyy-MM-ddTHH:mm:ss"));

            
            #line default
            #line hidden
WriteLiteral("\" StartInstant=\"");

            
            #line 66 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                                           Write(roomStay.Start.ToString("yyyy-MM-ddTHH:mm:ss"));

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n");

WriteLiteral("            ");

WriteLiteral("    </StayDateRange>\r\n");

WriteLiteral("            ");

WriteLiteral("    <TimeSpan End=\"");

            
            #line 68 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                       Write(roomStay.End.ToString("yyyy-MM-ddTHH:mm:ss"));

            
            #line default
            #line hidden
WriteLiteral("\" Start=\"");

            
            #line 68 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                 Write(roomStay.Start.ToString("yyyy-MM-ddTHH:mm:ss"));

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n");

            
            #line 69 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
            
            
            #line default
            #line hidden
            
            #line 69 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
             if (roomStay.GuestCounts.Count > 0)
            {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("        <GuestCounts>\r\n");

            
            #line 71 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                
            
            #line default
            #line hidden
            
            #line 71 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                 foreach (MRoomStay.MGuestCount guestCount in roomStay.GuestCounts)
                {

            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("          <GuestCount AgeQualifyingCode=\"");

            
            #line 73 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                              Write(guestCount.AgeQualifyingCode);

            
            #line default
            #line hidden
WriteLiteral("\" Count=\"");

            
            #line 73 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                                         Write(guestCount.Count);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n");

            
            #line 74 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                }
            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("        </GuestCounts>\r\n");

            
            #line 75 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
            }

            
            #line default
            #line hidden
            
            #line 76 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
             if (reservation.ResGuest != null)
            {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("    <ResGuests>\r\n");

WriteLiteral("                ");

WriteLiteral("      <ResGuest AgeQualifyingCode=\"\" ResGuestRPH=\"");

            
            #line 79 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                  Write(reservation.ResGuest.ResGuestRPH);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n");

WriteLiteral("                ");

WriteLiteral("          <ProfileRPHs>\r\n");

WriteLiteral("                ");

WriteLiteral("              <ProfileRPH>");

            
            #line 81 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                     Write(reservation.ResGuest.ResGuestRPH);

            
            #line default
            #line hidden
WriteLiteral("</ProfileRPH>\r\n");

WriteLiteral("                ");

WriteLiteral("          </ProfileRPHs>\r\n");

WriteLiteral("                ");

WriteLiteral("      </ResGuest>\r\n");

WriteLiteral("                ");

WriteLiteral("    </ResGuests>\r\n");

WriteLiteral("                ");

WriteLiteral("    <ResProfiles>\r\n");

WriteLiteral("                ");

WriteLiteral("      <ResProfile ResProfileRPH=\"");

            
            #line 86 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                           Write(reservation.ResGuest.ResGuestRPH);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n");

            
            #line 87 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                
            
            #line default
            #line hidden
            
            #line 87 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                 foreach (MHotelReservation.MProfileInfo profile in reservation.ResGuest.Profiles)
                {

            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("          <Profile ProfileType=\"");

            
            #line 89 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                Write(profile.ProfileType);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n");

WriteLiteral("                    ");

WriteLiteral("          <UniqueID ID=\"");

            
            #line 90 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                      Write(profile.UniqueID.ID);

            
            #line default
            #line hidden
WriteLiteral("\" Type=\"");

            
            #line 90 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                            Write(profile.UniqueID.Type);

            
            #line default
            #line hidden
WriteLiteral("\" ID_Context=\"");

            
            #line 90 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                                       Write(profile.UniqueID.Context);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n");

            
            #line 91 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                    
            
            #line default
            #line hidden
            
            #line 91 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                     if (profile.Customer != null)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("              <Customer Gender=\"\">\r\n");

WriteLiteral("                        ");

WriteLiteral("                  <PersonName>\r\n");

WriteLiteral("                        ");

WriteLiteral("                      <NamePrefix>");

            
            #line 94 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                   Write(profile.Customer.NamePrefix);

            
            #line default
            #line hidden
WriteLiteral("</NamePrefix>\r\n");

WriteLiteral("                        ");

WriteLiteral("                      <GivenName>");

            
            #line 95 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                    Write(profile.Customer.GivenName);

            
            #line default
            #line hidden
WriteLiteral("</GivenName>\r\n");

WriteLiteral("                        ");

WriteLiteral("                      <SurName>");

            
            #line 96 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                  Write(profile.Customer.Surname);

            
            #line default
            #line hidden
WriteLiteral("</SurName>\r\n");

WriteLiteral("                        ");

WriteLiteral("                  </PersonName>\r\n");

WriteLiteral("                        ");

WriteLiteral("                  <TelephoneInfo>\r\n");

            
            #line 98 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                            
            
            #line default
            #line hidden
            
            #line 98 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                             foreach (MHotelReservation.MTelephoneInfo telephoneInfo in profile.Customer.TelephoneInfos)
                            {

            
            #line default
            #line hidden
WriteLiteral("                            ");

WriteLiteral("                  <Telephone CountryAccessCode=\"\" PhoneNumber=\"");

            
            #line 100 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                                       Write(telephoneInfo.PhoneNumber);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n");

            
            #line 101 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("                  </TelephoneInfo>\r\n");

WriteLiteral("                        ");

WriteLiteral("                  <Email EmailType=\"Unknown\">");

            
            #line 102 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                   Write(profile.Customer.Email);

            
            #line default
            #line hidden
WriteLiteral("</Email>\r\n");

WriteLiteral("                        ");

WriteLiteral("                  <AddressInfo AddressType=\"\">\r\n");

WriteLiteral("                        ");

WriteLiteral("                       <Address>\r\n");

WriteLiteral("                        ");

WriteLiteral("                           <AddressLine>");

            
            #line 104 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                               Write(profile.Customer.AddressLine);

            
            #line default
            #line hidden
WriteLiteral("</AddressLine>\r\n");

WriteLiteral("                        ");

WriteLiteral("                           <CityName PostalCode=\"");

            
            #line 105 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                   Write(profile.Customer.PostalCode);

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 105 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                                          Write(profile.Customer.CityName);

            
            #line default
            #line hidden
WriteLiteral("</CityName>\r\n");

WriteLiteral("                        ");

WriteLiteral("                           <CountryName CountryCode=\"");

            
            #line 106 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                      Write(profile.Customer.CountryCode);

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 106 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                                             Write(profile.Customer.CountryName);

            
            #line default
            #line hidden
WriteLiteral("</CountryName>\r\n");

WriteLiteral("                        ");

WriteLiteral("                           <StateProv StateCode=\"");

            
            #line 107 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                Write(profile.Customer.StateCode);

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 107 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                                      Write(profile.Customer.StateProv);

            
            #line default
            #line hidden
WriteLiteral("</StateProv>\r\n");

WriteLiteral("                        ");

WriteLiteral("                       </Address>\r\n");

WriteLiteral("                        ");

WriteLiteral("                  </AddressInfo>\r\n");

            
            #line 109 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                         
            
            #line default
            #line hidden
            
            #line 109 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                          if (profile.Customer.HasLoyalty)
                        {

            
            #line default
            #line hidden
WriteLiteral("                            ");

WriteLiteral("                  <CustLoyalty MembershipID=\"");

            
            #line 111 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                          Write(profile.Customer.LoyaltyMembershipID);

            
            #line default
            #line hidden
WriteLiteral("\" ProgramID=\"");

            
            #line 111 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                                                                     Write(profile.Customer.LoyaltyProgramID);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n");

            
            #line 112 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                        }

            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("              </Customer>\n");

            
            #line 113 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                    }

            
            #line default
            #line hidden
            
            #line 114 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                     if (profile.Company != null)
                    {

            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("              <CompanyInfo>\r\n");

WriteLiteral("                        ");

WriteLiteral("                  <CompanyName>");

            
            #line 116 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                     Write(profile.Company.CompanyName);

            
            #line default
            #line hidden
WriteLiteral("</CompanyName>\r\n");

WriteLiteral("                        ");

WriteLiteral("                  <AddressInfo>\r\n");

WriteLiteral("                        ");

WriteLiteral("                      <AddressLine>");

            
            #line 118 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                  Write(profile.Company.AddressLine);

            
            #line default
            #line hidden
WriteLiteral("</AddressLine>\r\n");

WriteLiteral("                        ");

WriteLiteral("                      <CityName>");

            
            #line 119 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                 Write(profile.Company.CityName);

            
            #line default
            #line hidden
WriteLiteral("</CityName>\r\n");

WriteLiteral("                        ");

WriteLiteral("                      <StateProv>");

            
            #line 120 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                 Write(profile.Company.StateProv);

            
            #line default
            #line hidden
WriteLiteral("</StateProv>\r\n");

WriteLiteral("                        ");

WriteLiteral("                      <CountryName>");

            
            #line 121 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                    Write(profile.Company.CountryName);

            
            #line default
            #line hidden
WriteLiteral("</CountryName>\r\n");

WriteLiteral("                        ");

WriteLiteral("                  </AddressInfo>\r\n");

            
            #line 123 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                
            
            #line default
            #line hidden
            
            #line 123 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                 foreach (MHotelReservation.MTelephoneInfo telephoneInfo in profile.Company.TelephoneInfos)
                                {

            
            #line default
            #line hidden
WriteLiteral("                            ");

WriteLiteral("                  <TelephoneInfo PhoneLocationType=\"");

            
            #line 125 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                              Write(telephoneInfo.PhoneLocationType);

            
            #line default
            #line hidden
WriteLiteral("\" PhoneTechType=\"");

            
            #line 125 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                                                                   Write(telephoneInfo.PhoneTechType);

            
            #line default
            #line hidden
WriteLiteral("\" PhoneNumber=\"");

            
            #line 125 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                                                                                                                  Write(telephoneInfo.PhoneNumber);

            
            #line default
            #line hidden
WriteLiteral("\" FormattedInd=\"");

            
            #line 125 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                                                                                                                                                             Write(telephoneInfo.FormattedInd);

            
            #line default
            #line hidden
WriteLiteral("\" />\n");

            
            #line 126 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                }

            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("              </CompanyInfo>\r\n");

            
            #line 127 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                    }

            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("          </Profile>\r\n");

            
            #line 128 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("      </ResProfile>\r\n");

WriteLiteral("                ");

WriteLiteral("    </ResProfiles>            \r\n");

            
            #line 130 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("    <RoomStays>\r\n");

WriteLiteral("            ");

WriteLiteral("      <RoomStay NumberOfRooms=\"");

            
            #line 132 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                          Write(roomStay.NumberOfUnits);

            
            #line default
            #line hidden
WriteLiteral("\" \r\n");

WriteLiteral("            ");

WriteLiteral("              ReservationStatusType=\"confirmed\" \r\n");

WriteLiteral("            ");

WriteLiteral("              RoomStayRPH=\"0\" \r\n");

WriteLiteral("            ");

WriteLiteral("              RoomTypeCode=\"");

            
            #line 135 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                        Write(roomStay.RoomTypeCode);

            
            #line default
            #line hidden
WriteLiteral("-");

            
            #line 135 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                Write(roomStay.RatePlanCode);

            
            #line default
            #line hidden
WriteLiteral("\"\r\n");

WriteLiteral("            ");

WriteLiteral("              RatePlanCategory=\"");

            
            #line 136 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                           Write(roomStay.RatePlanCategory);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n");

WriteLiteral("            ");

WriteLiteral("        <RoomTypes>\r\n");

WriteLiteral("            ");

WriteLiteral("          <RoomType>\r\n");

WriteLiteral("            ");

WriteLiteral("            <RoomDescription>\r\n");

WriteLiteral("            ");

WriteLiteral("              <Text>Room: ");

            
            #line 140 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                           Write(roomStay.RoomTypeCode);

            
            #line default
            #line hidden
WriteLiteral(" - RatePlan: ");

            
            #line 140 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                   Write(roomStay.RatePlanCode);

            
            #line default
            #line hidden
WriteLiteral("</Text>\r\n");

WriteLiteral("            ");

WriteLiteral("            </RoomDescription>\r\n");

WriteLiteral("            ");

WriteLiteral("          </RoomType>\r\n");

WriteLiteral("            ");

WriteLiteral("        </RoomTypes>\r\n");

WriteLiteral("            ");

WriteLiteral("        <RatePlans>\r\n");

WriteLiteral("            ");

WriteLiteral("          <RatePlan RatePlanRPH=\"\">\r\n");

WriteLiteral("            ");

WriteLiteral("            <Rates>\r\n");

            
            #line 147 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
              
            
            #line default
            #line hidden
            
            #line 147 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
               foreach (MRoomStay.MResaRate resaRate in roomStay.Rates)
              {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("              <Rate AmountGuaranteed=\"\" RateRPH=\"\">\r\n");

WriteLiteral("                ");

WriteLiteral("                  <Amount CurrencyCode=\"");

            
            #line 150 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                  Write(resaRate.CurrencyCode);

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 150 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                                  Write(resaRate.AmountBeforeTaxFormated);

            
            #line default
            #line hidden
WriteLiteral("</Amount>\r\n");

WriteLiteral("                ");

WriteLiteral("                  <TimeSpan>\r\n");

WriteLiteral("                ");

WriteLiteral("                    <DateTimeSpan EndInstant=\"");

            
            #line 152 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                    Write(resaRate.ExpireDate.ToString("yyyy-MM-ddTHH:mm:ss"));

            
            #line default
            #line hidden
WriteLiteral("\" \r\n");

WriteLiteral("                ");

WriteLiteral("                      StartInstant=\"");

            
            #line 153 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                               Write(resaRate.EffectiveDate.ToString("yyyy-MM-ddTHH:mm:ss"));

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n");

WriteLiteral("                ");

WriteLiteral("                  </TimeSpan>\r\n");

WriteLiteral("                ");

WriteLiteral("              </Rate>\r\n");

            
            #line 156 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
              }

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("            </Rates>\r\n");

WriteLiteral("            ");

WriteLiteral("          </RatePlan>\r\n");

WriteLiteral("            ");

WriteLiteral("        </RatePlans>\r\n");

            
            #line 160 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
            
            
            #line default
            #line hidden
            
            #line 160 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
             if (roomStay.GuestCounts.Count > 0)
            {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("        <GuestCounts>\r\n");

            
            #line 162 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                
            
            #line default
            #line hidden
            
            #line 162 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                 foreach (MRoomStay.MGuestCount guestCount in roomStay.GuestCounts)
                {

            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("          <GuestCount AgeQualifyingCode=\"");

            
            #line 164 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                              Write(guestCount.AgeQualifyingCode);

            
            #line default
            #line hidden
WriteLiteral("\" Count=\"");

            
            #line 164 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                                         Write(guestCount.Count);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n");

            
            #line 165 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("        </GuestCounts>\r\n");

            
            #line 166 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("        <GuaranteeDeposits>\r\n");

WriteLiteral("            ");

WriteLiteral("          <GuaranteeDeposit>\r\n");

WriteLiteral("            ");

WriteLiteral("            <Guarantee GuaranteeCode=\"");

            
            #line 169 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                            Write(roomStay.GuaranteeCode);

            
            #line default
            #line hidden
WriteLiteral("\" ResCreditCardRPH=\"\" />\r\n");

WriteLiteral("            ");

WriteLiteral("          </GuaranteeDeposit>\r\n");

WriteLiteral("            ");

WriteLiteral("        </GuaranteeDeposits>\r\n");

WriteLiteral("            ");

WriteLiteral("        <ServiceRPHs>\r\n");

            
            #line 172 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
            
            
            #line default
            #line hidden
            
            #line 172 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
             c = 0;
            foreach (MResaService svc in reservation.Services)
            {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("          <ServiceRPH>");

            
            #line 175 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                 Write(c);

            
            #line default
            #line hidden
WriteLiteral("</ServiceRPH>\r\n");

            
            #line 176 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                c++;
            }

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("        </ServiceRPHs>\r\n");

            
            #line 178 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
            
            
            #line default
            #line hidden
            
            #line 178 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
             if (roomStay.DepositPayment != null)
            {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("    <DepositPayment>\r\n");

WriteLiteral("                ");

WriteLiteral("      <GuaranteePayment>\r\n");

            
            #line 181 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                
            
            #line default
            #line hidden
            
            #line 181 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                 if (roomStay.DepositPayment.PaymentCard != null)
                {

            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("          <AcceptedPayments>\r\n");

WriteLiteral("                    ");

WriteLiteral("              <PaymentCard CardHolderName=\"");

            
            #line 183 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                     Write(roomStay.DepositPayment.PaymentCard.CardHolderName);

            
            #line default
            #line hidden
WriteLiteral("\" \r\n");

WriteLiteral("                    ");

WriteLiteral("                  CardNumber=\"");

            
            #line 184 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                            Write(roomStay.DepositPayment.PaymentCard.CardNumber);

            
            #line default
            #line hidden
WriteLiteral("\" \r\n");

WriteLiteral("                    ");

WriteLiteral("                  CardType=\"");

            
            #line 185 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                          Write(roomStay.DepositPayment.PaymentCard.CardType);

            
            #line default
            #line hidden
WriteLiteral("\" \r\n");

WriteLiteral("                    ");

WriteLiteral("                  CreditCardCode=\"");

            
            #line 186 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                             Write(roomStay.DepositPayment.PaymentCard.CardCode);

            
            #line default
            #line hidden
WriteLiteral("\" \r\n");

WriteLiteral("                    ");

WriteLiteral("                  ExpireDate=\"");

            
            #line 187 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                          Write(roomStay.DepositPayment.PaymentCard.ExpireDate.ToString("yyyy-MM-ddTHH:mm:ss"));

            
            #line default
            #line hidden
WriteLiteral("\">\r\n");

WriteLiteral("                    ");

WriteLiteral("                  <CardHolderName>");

            
            #line 188 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                     Write(roomStay.DepositPayment.PaymentCard.CardHolderName);

            
            #line default
            #line hidden
WriteLiteral("</CardHolderName>\r\n");

WriteLiteral("                    ");

WriteLiteral("              </PaymentCard>\r\n");

WriteLiteral("                    ");

WriteLiteral("          </AcceptedPayments>\r\n");

            
            #line 190 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                }

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("          <AmountPercent Amount=\"");

            
            #line 191 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                       Write(roomStay.DepositPayment.AmountFormated);

            
            #line default
            #line hidden
WriteLiteral("\" CurrencyCode=\"");

            
            #line 191 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                               Write(roomStay.DepositPayment.CurrencyCode);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n");

WriteLiteral("                ");

WriteLiteral("      </GuaranteePayment>\r\n");

WriteLiteral("                ");

WriteLiteral("    </DepositPayment>\r\n");

            
            #line 194 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("        <Total AmountAfterTax=\"");

            
            #line 196 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                               Write(roomStay.TotalAmountAfterTaxFormated);

            
            #line default
            #line hidden
WriteLiteral("\" \r\n");

WriteLiteral("            ");

WriteLiteral("              AmountBeforeTax=\"");

            
            #line 197 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                          Write(roomStay.TotalAmountBeforeTaxFormated);

            
            #line default
            #line hidden
WriteLiteral("\" \r\n");

WriteLiteral("            ");

WriteLiteral("              CurrencyCode=\"");

            
            #line 198 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                     Write(roomStay.TotalCurrencyCode);

            
            #line default
            #line hidden
WriteLiteral("\" \r\n");

WriteLiteral("            ");

WriteLiteral("              DecimalPlaces=\"1\">\r\n");

WriteLiteral("            ");

WriteLiteral("          <Taxes Amount=\"");

            
            #line 200 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                              Write(roomStay.TotalTaxesAmountFormated);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n");

WriteLiteral("            ");

WriteLiteral("        </Total>\r\n");

WriteLiteral("            ");

WriteLiteral("          <Comments>\r\n");

            
            #line 202 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
            
            
            #line default
            #line hidden
            
            #line 202 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
             foreach (MRoomStay.MRoomStayComment comment in roomStay.Comments)
            {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("          <Comment GuestViewable=\"");

            
            #line 204 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                             Write(comment.GuestViewable);

            
            #line default
            #line hidden
WriteLiteral("\" Name=\"");

            
            #line 204 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                   Write(comment.Name);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n");

WriteLiteral("                ");

WriteLiteral("              <Text>");

            
            #line 205 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                               Write(comment.Text);

            
            #line default
            #line hidden
WriteLiteral("</Text>\r\n");

WriteLiteral("                ");

WriteLiteral("          </Comment>\r\n");

            
            #line 206 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("          </Comments>\r\n");

WriteLiteral("            ");

WriteLiteral("          <SpecialRequests>\n");

            
            #line 208 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
            
            
            #line default
            #line hidden
            
            #line 208 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
             foreach (MRoomStay.MSpecialRequests sp in roomStay.SpecialRequests)
            {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("          <SpecialRequest RequestCode=\"");

            
            #line 210 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                              Write(sp.Code);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n");

WriteLiteral("                ");

WriteLiteral("              <Text>");

            
            #line 211 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                               Write(sp.Text);

            
            #line default
            #line hidden
WriteLiteral("</Text>\r\n");

WriteLiteral("                ");

WriteLiteral("          </SpecialRequest>\n");

            
            #line 212 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("          </SpecialRequests>\n");

WriteLiteral("            ");

WriteLiteral("      </RoomStay>\r\n");

WriteLiteral("            ");

WriteLiteral("    </RoomStays>\r\n");

            
            #line 216 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
            
            
            #line default
            #line hidden
            
            #line 216 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
             if (roomStay.PaymentCard != null)
            {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("    <ResCreditCards>\r\n");

WriteLiteral("                ");

WriteLiteral("      <ResCreditCard ResCreditCardRPH=\"\">\r\n");

WriteLiteral("                ");

WriteLiteral("          <CreditCard CardHolderName=\"");

            
            #line 219 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                    Write(roomStay.PaymentCard.CardHolderName);

            
            #line default
            #line hidden
WriteLiteral("\" \r\n");

WriteLiteral("                ");

WriteLiteral("              CardNumber=\"");

            
            #line 220 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                 Write(roomStay.PaymentCard.CardNumber);

            
            #line default
            #line hidden
WriteLiteral("\" \r\n");

WriteLiteral("                ");

WriteLiteral("              CardType=\"");

            
            #line 221 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                             Write(roomStay.PaymentCard.CardType);

            
            #line default
            #line hidden
WriteLiteral("\" \r\n");

WriteLiteral("                ");

WriteLiteral("              CreditCardCode=\"");

            
            #line 222 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                Write(roomStay.PaymentCard.CardCode);

            
            #line default
            #line hidden
WriteLiteral("\" \r\n");

WriteLiteral("                ");

WriteLiteral("              ExpireDate=\"");

            
            #line 223 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                             Write(roomStay.PaymentCard.ExpireDate.ToString("yyyy-MM-ddTHH:mm:ss"));

            
            #line default
            #line hidden
WriteLiteral("\" \r\n");

WriteLiteral("                ");

WriteLiteral("              SeriesCode=\"\">\r\n");

WriteLiteral("                ");

WriteLiteral("            <CardHolderName>");

            
            #line 224 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                          Write(roomStay.PaymentCard.CardHolderName);

            
            #line default
            #line hidden
WriteLiteral("</CardHolderName>\r\n");

WriteLiteral("                ");

WriteLiteral("          </CreditCard>\r\n");

WriteLiteral("                ");

WriteLiteral("      </ResCreditCard>\r\n");

WriteLiteral("                ");

WriteLiteral("    </ResCreditCards>\r\n");

            
            #line 226 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
            }

            
            #line default
            #line hidden
            
            #line 227 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                 if (reservation.HotelReservationID != null)
                {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("    <HotelReservationIDs>\r\n");

WriteLiteral("                ");

WriteLiteral("      <HotelReservationID ResGuestRPH=\"\" ResIDSource=\"");

            
            #line 229 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                           Write(reservation.HotelReservationID.ResIDSource);

            
            #line default
            #line hidden
WriteLiteral("\" \r\n");

WriteLiteral("                ");

WriteLiteral("          ResIDType=\"");

            
            #line 230 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                              Write(reservation.HotelReservationID.ResIDType);

            
            #line default
            #line hidden
WriteLiteral("\" \r\n");

WriteLiteral("                ");

WriteLiteral("          ResIDValue=\"");

            
            #line 231 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                               Write(reservation.HotelReservationID.ResIDValue);

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n");

WriteLiteral("                ");

WriteLiteral("    </HotelReservationIDs>\r\n");

            
            #line 233 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                }

            
            #line default
            #line hidden
            
            #line 234 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
             if (reservation.Services.Count > 0)
            {

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("    <Services>\r\n");

            
            #line 236 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                
            
            #line default
            #line hidden
            
            #line 236 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                 int svcIndex = 0;
                foreach (MResaService svc in reservation.Services)
                {

            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("      <Service Inclusive=\"");

            
            #line 239 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                      Write(svc.Inclusive);

            
            #line default
            #line hidden
WriteLiteral("\" Quantity=\"");

            
            #line 239 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                            Write(svc.Quantity);

            
            #line default
            #line hidden
WriteLiteral("\" RatePlanCode=\"\" ServicePricingType=\"");

            
            #line 239 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                                                               Write(svc.ServicePricingType);

            
            #line default
            #line hidden
WriteLiteral("\" \r\n");

WriteLiteral("                    ");

WriteLiteral("          ServiceInventoryCode=\"");

            
            #line 240 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                          Write(svc.ServiceInventoryCode);

            
            #line default
            #line hidden
WriteLiteral("\" ServiceRPH=\"");

            
            #line 240 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                                 Write(svcIndex);

            
            #line default
            #line hidden
WriteLiteral("\">\r\n");

WriteLiteral("                    ");

WriteLiteral("          <TimeSpan>\r\n");

WriteLiteral("                    ");

WriteLiteral("              <DateTimeSpan EndInstant=\"");

            
            #line 242 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                              Write(svc.End.ToString("yyyy-MM-ddTHH:mm:ss"));

            
            #line default
            #line hidden
WriteLiteral("\" StartInstant=\"");

            
            #line 242 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                             Write(svc.Start.ToString("yyyy-MM-ddTHH:mm:ss"));

            
            #line default
            #line hidden
WriteLiteral("\" />\r\n");

WriteLiteral("                    ");

WriteLiteral("          </TimeSpan>\r\n");

WriteLiteral("                    ");

WriteLiteral("          <Price CurrencyCode=\"");

            
            #line 244 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                         Write(svc.CurrencyCode);

            
            #line default
            #line hidden
WriteLiteral("\">");

            
            #line 244 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                           Write(svc.PriceFormated);

            
            #line default
            #line hidden
WriteLiteral("</Price>\r\n");

WriteLiteral("                    ");

WriteLiteral("          <ServiceDetails>\r\n");

WriteLiteral("                    ");

WriteLiteral("              <GuestCounts>\r\n");

            
            #line 246 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                            
            
            #line default
            #line hidden
            
            #line 246 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                             foreach (MResaServiceGuestCount guestCount in svc.GuestCounts)
                            {

            
            #line default
            #line hidden
WriteLiteral("                        ");

WriteLiteral("              <GuestCount AgeQualifyingCode=\"");

            
            #line 248 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                  Write(guestCount.AgeQualifyingCode);

            
            #line default
            #line hidden
WriteLiteral("\" Count=\"");

            
            #line 248 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                                                                             Write(guestCount.Count);

            
            #line default
            #line hidden
WriteLiteral("\" />\n");

            
            #line 249 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                            }

            
            #line default
            #line hidden
WriteLiteral("                    ");

WriteLiteral("              </GuestCounts>\r\n");

WriteLiteral("                    ");

WriteLiteral("              <Comments>\r\n");

WriteLiteral("                    ");

WriteLiteral("                  <Comment>\r\n");

WriteLiteral("                    ");

WriteLiteral("                      <Text>");

            
            #line 252 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                                       Write(svc.Comment);

            
            #line default
            #line hidden
WriteLiteral("</Text>\r\n");

WriteLiteral("                    ");

WriteLiteral("                  </Comment>\r\n");

WriteLiteral("                    ");

WriteLiteral("              </Comments>\r\n");

WriteLiteral("                    ");

WriteLiteral("          </ServiceDetails>\r\n");

WriteLiteral("                    ");

WriteLiteral("      </Service>\r\n");

            
            #line 256 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
                    svcIndex++;
                }

            
            #line default
            #line hidden
WriteLiteral("                ");

WriteLiteral("    </Services>\r\n");

            
            #line 258 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
            }

            
            #line default
            #line hidden
WriteLiteral("            ");

WriteLiteral("        </HotelReservation>\r\n");

WriteLiteral("            ");

WriteLiteral("    </HotelReservations>\r\n");

            
            #line 260 "..\..\TravelClick\Templates\TplOTA_HotelResNotifRQ.cshtml"
        }
    }

            
            #line default
            #line hidden
WriteLiteral("</OTA_HotelResNotifRQ>\r\n\r\n\r\n");

}
}
}
