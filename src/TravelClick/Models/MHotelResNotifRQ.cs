/*
 * Parses an OTA hotel reservation notification XML document into an object tree. The root model
 * reads the echo token, status and timestamp. It then passes the first HotelReservation element to
 * the reservation model, which walks the room stay, guest profiles, services and global
 * reservation ID in turn. Each nested constructor builds its own namespace manager from its
 * element's namespace URI, so children are matched in whatever namespace the reservation element
 * uses. Missing attributes become "" or "?" rather than null. Optional sub-objects (guest,
 * customer, company, reservation ID) stay null when their elements are absent.
 */
using SelleTo.TravelClick.Helpers;
using System.Collections.Generic;
using System.Globalization;
using System;
using System.Xml;
using Culture = System.Globalization.CultureInfo;

namespace SelleTo.TravelClick.Models
{
    /// <summary>
    /// Request-level model. HotelReservations is a public field rather than a property, and the
    /// parameterless constructor creates it, so both constructors leave it non-null.
    /// </summary>
    public class MHotelResNotifRQ
    {
        public string EchoToken { get; set; }
        public DateTime TimeStamp { get; set; }
        public string ResStatus { get; set; }
        /// <summary>
        /// Exact, case-sensitive mapping of ResStatus. Commit becomes Initiate, Modify and Cancel
        /// pass through unchanged, and anything else, including null, an empty string or "commit"
        /// in lower case, yields an empty string.
        /// </summary>
        public string ReservitResStatus
        {
            get
            {
                switch (ResStatus)
                {
                    case "Commit": return "Initiate";
                    case "Modify": return "Modify";
                    case "Cancel": return "Cancel";
                }
                return "";
            }
        }
        public List<MHotelReservation> HotelReservations;
        // Auto generated for Reservit Importer
        public string FakeMessageId { get; set; } = TravelClickHelper.GenerateMessageId();
        /// <summary>
        /// These initializers run once per instance, before any constructor body, so every request
        /// object gets its own message ID and conversation ID from TravelClickHelper whether or not
        /// it was built from XML.
        /// </summary>
        public string FakeConversationId { get; set; } = TravelClickHelper.GenerateConversationId();

        /// <summary>
        /// Creating the list here lets the XML constructor, which chains to this one, add to it
        /// without a null check.
        /// </summary>
        public MHotelResNotifRQ()
        {
            this.HotelReservations = new List<MHotelReservation>();
        }

        /// <summary>
        /// Reads only the first reservation in the document. If the document element is not
        /// OTA_HotelResNotifRQ in the OTA 2003/05 namespace, the header fields keep their defaults
        /// and the reservation list stays empty.
        /// </summary>
        public MHotelResNotifRQ(XmlDocument doc) : this()
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
            // XPath 1.0 cannot match elements in a default namespace by bare name, so the
            // namespace is bound to the prefix x and every path below uses that prefix.
            nsmgr.AddNamespace("x", "http://www.opentravel.org/OTA/2003/05");
            XmlNode root = doc.SelectSingleNode("x:OTA_HotelResNotifRQ", nsmgr);
            if (root != null)
            {
                this.EchoToken = (root.Attributes["EchoToken"]?.Value) ?? "";
                this.ResStatus = (root.Attributes["ResStatus"]?.Value) ?? "";
                DateTime resTime;
                // The exact format with the invariant culture accepts only second precision with
                // no zone. A value with fractional seconds or an offset does not match, and
                // TimeStamp then stays default(DateTime), which is DateTime.MinValue.
                if (DateTime.TryParseExact((root.Attributes["TimeStamp"]?.Value) ?? "", "yyyy-MM-ddTHH:mm:ss", Culture.InvariantCulture, DateTimeStyles.None, out resTime))
                {
                    this.TimeStamp = resTime;
                }
            }
            // The path is absolute from the document root, and SelectSingleNode returns only the
            // first match, so any further HotelReservation elements in the same message are
            // ignored.
            XmlNode nodeReservation = doc.SelectSingleNode(@"x:OTA_HotelResNotifRQ/x:HotelReservations/x:HotelReservation", nsmgr);
            if (nodeReservation != null)
            {
                this.HotelReservations.Add(new MHotelReservation(nodeReservation as XmlElement));
            }
        }
    }

    /// <summary>
    /// Reservation model. RoomStays and Services have private setters, so callers add to the lists
    /// the constructor creates rather than replace them.
    /// </summary>
    public class MHotelReservation
    {
        public string UniqueId { get; set; }
        public List<MRoomStay> RoomStays { get; private set; }
        public DateTime CreateDateTime { get; set; }
        public MResGuest ResGuest { get; set; }
        public List<MResaService> Services { get; private set; }
        public MHotelReservationID HotelReservationID { get; set; }

        public MHotelReservation()
        {
            this.RoomStays = new List<MRoomStay>();
            this.Services = new List<MResaService>();
        }

        /// <summary>
        /// Reads the reservation in a fixed order: unique ID, first room stay, creation time, first
        /// guest with all its profiles, all services, then the first global reservation ID. Each
        /// part is looked up independently, so a missing part leaves only its own field empty.
        /// </summary>
        public MHotelReservation(XmlElement nodeReservation) : this()
        {
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(nodeReservation.OwnerDocument.NameTable);
            // The prefix is bound to this element's own namespace rather than a fixed URI, so the
            // same paths work in whatever namespace the reservation element carries.
            nsmgr.AddNamespace("x", nodeReservation.NamespaceURI); // use the default namespace defined on the document element
            XmlNode nodeUniqueID = nodeReservation.SelectSingleNode(@"x:UniqueID", nsmgr);
            // "?" is used both when the UniqueID element is missing and when it lacks an ID
            // attribute, which keeps the value distinct from a present but empty ID.
            UniqueId = nodeUniqueID != null ? nodeUniqueID.Attributes["ID"]?.Value ?? "?" : "?";

            // Only the first RoomStay is parsed, so RoomStays holds zero or one entry after
            // construction.
            XmlNode nodeRoomStay = nodeReservation.SelectSingleNode(@"x:RoomStays/x:RoomStay", nsmgr);
            if (nodeRoomStay != null)
            {
                this.RoomStays.Add(new MRoomStay(nodeRoomStay as XmlElement));
            }

            // Only the first ResGuest element is considered; any others are ignored.
            XmlNode nodeResGuest = nodeReservation.SelectSingleNode(@"x:ResGuests/x:ResGuest", nsmgr);

            // A missing attribute passes the literal "?" to StrToDateTimeDef along with the
            // format, so the result for that case is whatever the helper yields for unparsable
            // text.
            this.CreateDateTime = (nodeReservation.Attributes["CreateDateTime"]?.Value ?? "?").StrToDateTimeDef("yyyy-MM-ddTHH:mm:ss");

            // ResGuest stays null when no ResGuest element exists, so readers must check it before
            // touching Profiles.
            if (nodeResGuest != null)
            {
                this.ResGuest = new MResGuest();
                this.ResGuest.ResGuestRPH = (nodeResGuest.Attributes["ResGuestRPH"]?.Value ?? "?");

                XmlNodeList nodeProfileInfos = nodeResGuest.SelectNodes(@"x:Profiles/x:ProfileInfo", nsmgr);
                if (nodeProfileInfos != null)
                {
                    foreach (XmlNode node in nodeProfileInfos)
                    {
                        // One MProfileInfo is built per ProfileInfo element, in document order.
                        var profileInfo = new MProfileInfo();
                        // The same UniqueID node is selected again for each of the three
                        // attributes. When it is absent, ID, Context and Type all become "?",
                        // overwriting the "" defaults.
                        profileInfo.UniqueID.ID = node.SelectSingleNode(@"x:UniqueID", nsmgr)?.Attributes["ID"]?.Value ?? "?";
                        profileInfo.UniqueID.Context = node.SelectSingleNode(@"x:UniqueID", nsmgr)?.Attributes["ID_Context"]?.Value ?? "?";
                        profileInfo.UniqueID.Type = node.SelectSingleNode(@"x:UniqueID", nsmgr)?.Attributes["Type"]?.Value ?? "?";
                        // ProfileType is "?" when there is no Profile element or it lacks the
                        // attribute.
                        profileInfo.ProfileType = node.SelectSingleNode(@"x:Profile", nsmgr)?.Attributes["ProfileType"]?.Value ?? "?";

                        //// Customer
                        if (node.SelectSingleNode(@"x:Profile/x:Customer", nsmgr) != null)
                        {
                            // Customer is created only when a Customer element exists, so a
                            // profile can end up with a customer, a company, both, or neither.
                            profileInfo.Customer = new MProfileCustomer();
                            profileInfo.Customer.NamePrefix = node.SelectSingleNode(@"x:Profile/x:Customer/x:PersonName/x:NamePrefix", nsmgr)?.InnerText ?? "";
                            profileInfo.Customer.GivenName = node.SelectSingleNode(@"x:Profile/x:Customer/x:PersonName/x:GivenName", nsmgr)?.InnerText ?? "";
                            profileInfo.Customer.Surname = node.SelectSingleNode(@"x:Profile/x:Customer/x:PersonName/x:Surname", nsmgr)?.InnerText ?? "";
                            profileInfo.Customer.Email = node.SelectSingleNode(@"x:Profile/x:Customer/x:Email", nsmgr)?.InnerText ?? "";
                            // The CountryName element supplies two fields: its Code attribute goes
                            // to CountryCode and its text to CountryName.
                            profileInfo.Customer.CountryCode = node.SelectSingleNode(@"x:Profile/x:Customer/x:Address/x:CountryName", nsmgr)?.Attributes["Code"]?.Value ?? "";
                            profileInfo.Customer.CountryName = node.SelectSingleNode(@"x:Profile/x:Customer/x:Address/x:CountryName", nsmgr)?.InnerText ?? "";

                            XmlNode nodeLoyalty = node.SelectSingleNode(@"x:Profile/x:Customer/x:CustLoyalty", nsmgr);
                            // HasLoyalty records only that the CustLoyalty element exists. The
                            // element can be present with both IDs missing, in which case they
                            // stay "".
                            profileInfo.Customer.HasLoyalty = nodeLoyalty != null;
                            if (nodeLoyalty != null)
                            {
                                profileInfo.Customer.LoyaltyMembershipID = nodeLoyalty.Attributes["MembershipID"]?.Value ?? "";
                                profileInfo.Customer.LoyaltyProgramID = nodeLoyalty.Attributes["ProgramID"]?.Value ?? "";
                            }

                            // Adress
                            profileInfo.Customer.AddressLine = node.SelectSingleNode(@"x:Profile/x:Customer/x:Address/x:AddressLine", nsmgr)?.InnerText ?? "";
                            profileInfo.Customer.CityName = node.SelectSingleNode(@"x:Profile/x:Customer/x:Address/x:CityName", nsmgr)?.InnerText ?? "";
                            profileInfo.Customer.PostalCode = node.SelectSingleNode(@"x:Profile/x:Customer/x:Address/x:PostalCode", nsmgr)?.InnerText ?? "";
                            profileInfo.Customer.StateCode = node.SelectSingleNode(@"x:Profile/x:Customer/x:Address/x:StateProv", nsmgr)?.Attributes["StateCode"]?.Value ?? "";
                            profileInfo.Customer.StateProv = node.SelectSingleNode(@"x:Profile/x:Customer/x:Address/x:StateProv", nsmgr)?.InnerText ?? "";

                            // Telephone
                            XmlNodeList telephones = node.SelectNodes(@"x:Profile/x:Customer/x:Telephone", nsmgr);
                            // Each Telephone element becomes one MTelephoneInfo in document order.
                            // All four values are kept as raw attribute strings, so FormattedInd
                            // is not converted to a boolean.
                            if (telephones != null)
                            {
                                foreach (XmlNode telNode in telephones)
                                {
                                    var tel = new MTelephoneInfo();
                                    tel.PhoneLocationType = telNode.Attributes["PhoneLocationType"]?.Value ?? "";
                                    tel.PhoneTechType = telNode.Attributes["PhoneTechType"]?.Value ?? "";
                                    tel.PhoneNumber = telNode.Attributes["PhoneNumber"]?.Value ?? "";
                                    tel.FormattedInd = telNode.Attributes["FormattedInd"]?.Value ?? "";
                                    profileInfo.Customer.TelephoneInfos.Add(tel);
                                }
                            }
                        }

                        //// Company
                        if (node.SelectSingleNode(@"x:Profile/x:CompanyInfo", nsmgr) != null)
                        {
                            // Company data is read from AddressInfo and TelephoneInfo elements,
                            // unlike the customer, which uses Address and Telephone. The two paths
                            // are not interchangeable.
                            profileInfo.Company = new MProfileCompany();
                            profileInfo.Company.CompanyName = node.SelectSingleNode(@"x:Profile/x:CompanyInfo/x:CompanyName", nsmgr)?.InnerText ?? "";
                            profileInfo.Company.AddressLine = node.SelectSingleNode(@"x:Profile/x:CompanyInfo/x:AddressInfo/x:AddressLine", nsmgr)?.InnerText ?? "";
                            profileInfo.Company.CityName = node.SelectSingleNode(@"x:Profile/x:CompanyInfo/x:AddressInfo/x:CityName", nsmgr)?.InnerText ?? "";
                            profileInfo.Company.CountryName = node.SelectSingleNode(@"x:Profile/x:CompanyInfo/x:AddressInfo/x:CountryName", nsmgr)?.InnerText ?? "";
                            profileInfo.Company.StateProv = node.SelectSingleNode(@"x:Profile/x:CompanyInfo/x:AddressInfo/x:StateProv", nsmgr)?.InnerText ?? "";

                            // Telephone
                            XmlNodeList telephones = node.SelectNodes(@"x:Profile/x:CompanyInfo/x:TelephoneInfo", nsmgr);
                            if (telephones != null)
                            {
                                foreach (XmlNode telNode in telephones)
                                {
                                    var tel = new MTelephoneInfo();
                                    tel.PhoneLocationType = telNode.Attributes["PhoneLocationType"]?.Value ?? "";
                                    tel.PhoneTechType = telNode.Attributes["PhoneTechType"]?.Value ?? "";
                                    tel.PhoneNumber = telNode.Attributes["PhoneNumber"]?.Value ?? "";
                                    tel.FormattedInd = telNode.Attributes["FormattedInd"]?.Value ?? "";
                                    profileInfo.Company.TelephoneInfos.Add(tel);
                                }
                            }
                        }
                        // The profile is added even when neither Customer nor CompanyInfo was
                        // found, so Profiles keeps one entry per ProfileInfo element.
                        this.ResGuest.Profiles.Add(profileInfo);
                    }
                }
            }

            // Services
            XmlNodeList nodeServices = nodeReservation.SelectNodes(@"x:Services/x:Service", nsmgr);
            // Every Service element is parsed, in document order; with none, Services stays empty.
            if (nodeServices != null)
            {
                foreach (XmlNode nodeService in nodeServices)
                {
                    this.Services.Add(new MResaService(nodeService as XmlElement));
                }
            }

            // Only the first HotelReservationID is kept, and HotelReservationID stays null when
            // the element is absent.
            XmlNode nodeHotelResId = nodeReservation.SelectSingleNode(@"x:ResGlobalInfo/x:HotelReservationIDs/x:HotelReservationID", nsmgr);
            if (nodeHotelResId != null)
            {
                this.HotelReservationID = new MHotelReservationID();
                this.HotelReservationID.ResIDValue = nodeHotelResId.Attributes["ResID_Value"]?.Value ?? "";
                this.HotelReservationID.ResIDSource = nodeHotelResId.Attributes["ResID_Source"]?.Value ?? "";
                this.HotelReservationID.ResIDType = nodeHotelResId.Attributes["ResID_Type"]?.Value ?? "";
            }
        }

        // Subclasses
        public class MUniqueID
        {
            /// <summary>
            /// Defaults are "", but the reservation parser always overwrites all three values, with
            /// "?" where data is missing.
            /// </summary>
            public string ID { get; set; } = "";
            public string Type { get; set; } = "";
            public string Context { get; set; } = "";
        }

        public class MProfileCustomer
        {
            public bool HasLoyalty { get; set; }
            public string NamePrefix { get; set; } = "";
            public string GivenName { get; set; } = "";
            public string Surname { get; set; } = "";
            public string Email { get; set; } = "";
            public string CountryCode { get; set; } = "";
            public string CountryName { get; set; } = "";
            public string LoyaltyMembershipID { get; set; } = "";
            public string LoyaltyProgramID { get; set; } = "";
            public string AddressLine { get; set; } = "";
            public string CityName { get; set; } = "";
            public string PostalCode { get; set; } = "";
            public string StateCode { get; set; } = "";
            public string StateProv { get; set; } = "";

            /// <summary>
            /// The list is created up front so the parser can add phones directly, and an empty
            /// list means no Telephone elements.
            /// </summary>
            public List<MTelephoneInfo> TelephoneInfos { get; set; } = new List<MHotelReservation.MTelephoneInfo>();
        }

        public class MTelephoneInfo
        {
            public string PhoneLocationType { get; set; } = "";
            public string PhoneTechType { get; set; } = "";
            public string PhoneNumber { get; set; } = "";
            public string FormattedInd { get; set; } = "";
        }

        public class MProfileCompany
        {
            public string CompanyName { get; set; } = "";
            public string AddressLine { get; set; } = "";
            public string CityName { get; set; } = "";
            public string CountryName { get; set; } = "";
            public string StateProv { get; set; } = "";

            public List<MTelephoneInfo> TelephoneInfos { get; set; } = new List<MHotelReservation.MTelephoneInfo>();
        }

        public class MProfileInfo
        {
            /// <summary>
            /// The private setter keeps one MUniqueID per profile. The parser fills its fields in
            /// place instead of assigning a new instance.
            /// </summary>
            public MUniqueID UniqueID { get; private set; } = new MUniqueID();
            public string ProfileType { get; set; } = "";
            public MProfileCustomer Customer { get; set; }
            public MProfileCompany Company { get; set; }
        }

        public class MResGuest
        {
            public string ResGuestRPH { get; set; } = "";
            /// <summary>
            /// Pre-created so the parser can add profiles without a null check.
            /// </summary>
            public List<MProfileInfo> Profiles { get; set; } = new List<MHotelReservation.MProfileInfo>();
        }

        public class MHotelReservationID
        {
            public string ResIDValue { get; set; } = "";
            public string ResIDType { get; set; } = "";
            public string ResIDSource { get; set; } = "";
        }

    }
}
