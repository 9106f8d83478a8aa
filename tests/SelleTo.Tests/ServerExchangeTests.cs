using SelleTo.TravelClick.Exceptions;
using SelleTo.TravelClick.Services;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Xunit;

namespace SelleTo.Tests
{
    public class ServerExchangeTests
    {
        /// <summary>
        /// Loads the file and returns its root's local name, which tells which OTA message the file
        /// holds.
        /// </summary>
        private static string RootOf(string path) => XDocument.Load(path).Root.Name.LocalName;

        [Fact]
        public void PingReportsTheEchoedDataAndAnErrorWhenTheServerIsDown()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            {
                using (StandInServer server = new StandInServer(workspace.Folder))
                {
                    workspace.WriteConfig(server.Url);
                    // The exe prints the data the server echoes back.
                    Assert.Contains("Ping OK, EchoData: RIT", workspace.Run("-ping"));
                }
                // The server was stopped when its using block ended, so the same ping now reports
                // an error; Run still requires exit code 0, so failures are reported on the
                // console rather than through the exit code.
                Assert.Contains("ERROR:", workspace.Run("-ping"));
            }
        }

        [Fact]
        public void SendConvertsTheFileAndTriesAgainAfterATimeout()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            using (StandInServer server = new StandInServer(workspace.Folder, hold: 1, delay: 5))
            {
                workspace.WriteConfig(server.Url, timeout: 2, tries: 2);
                // The file is placed in ToSend and -send is given only its bare name.
                File.Copy(TestWorkspace.Data("rates.xml"), workspace["ToSend/rates.xml"]);

                string output = workspace.Run("-send", "rates.xml");

                // The retry message shows the try number against the configured total, here 2 of
                // 2.
                Assert.Contains("Nouvel essai (2/2)", output);
                // The console output is passed as the message so a failure shows what the exe
                // printed.
                Assert.True(File.Exists(workspace["Sent/rates.xml"]), output);
                // The converted request is kept in Sent under the original name prefixed with
                // req_.
                Assert.Equal("OTA_HotelRatePlanNotifRQ", RootOf(workspace["Sent/req_rates.xml"]));
                // Single also asserts that Response holds exactly one file, the server's answer.
                Assert.Equal("OTA_HotelRatePlanNotifRS", RootOf(Directory.GetFiles(workspace["Response"]).Single()));
                string kept = Directory.GetFiles(server.Store).First();
                // The stored request has the same merged plan code BAR that ConversionTests
                // checks.
                Assert.Equal("BAR", (string)XDocument.Load(kept).Descendants().Single(e => e.Name.LocalName == "RatePlan").Attribute("RatePlanCode"));
            }
        }

        [Fact]
        public void AFailedSendEndsInTheErrorFolderWithItsReason()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            using (StandInServer server = new StandInServer(workspace.Folder))
            {
                workspace.WriteConfig(server.Url);
                // An unclosed root element, so the file is not well-formed XML.
                File.WriteAllText(workspace["ToSend/broken.xml"], "<OTA_HotelInvCountNotifRQ>");
                // Removes the HotelCode attribute from the availability sample to trigger the
                // missing-hotel error.
                File.WriteAllText(workspace["ToSend/nohotel.xml"], File.ReadAllText(TestWorkspace.Data("availability.xml")).Replace("HotelCode=\"H1\"", ""));

                workspace.Run("-send", "broken.xml");
                Assert.Contains("HotelCode manquant", workspace.Run("-send", "nohotel.xml"));

                Assert.True(File.Exists(workspace["Error/broken.xml"]));
                Assert.True(File.Exists(workspace["Error/nohotel.xml"]));
                // Neither failed file reached the server.
                Assert.Empty(Directory.GetFiles(server.Store));

                // The server was started with password secret, so this config makes it refuse the
                // login with 401.
                workspace.WriteConfig(server.Url, password: "wrong");
                File.Copy(TestWorkspace.Data("rates.xml"), workspace["ToSend/rates.xml"]);
                Assert.Contains("401", workspace.Run("-send", "rates.xml"));
                Assert.True(File.Exists(workspace["Error/rates.xml"]));
            }
        }

        [Fact]
        public void SendAllSendsEveryWaitingFileOldestFirst()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            using (StandInServer server = new StandInServer(workspace.Folder))
            {
                workspace.WriteConfig(server.Url);
                File.Copy(TestWorkspace.Data("availability.xml"), workspace["ToSend/1.xml"]);
                File.WriteAllText(workspace["ToSend/2.xml"], "not xml");
                File.Copy(TestWorkspace.Data("rates.xml"), workspace["ToSend/3.xml"]);
                // Moving 3.xml's write time an hour back makes it the oldest file, so it is sent
                // first despite its name.
                File.SetLastWriteTime(workspace["ToSend/3.xml"], System.DateTime.Now.AddHours(-1));

                workspace.Run("-sendall");

                // The test expects the stored file names, once sorted, to follow arrival order:
                // the rates file 3.xml before the availability file 1.xml; 2.xml never reaches the
                // server.
                Assert.Equal(new[] { "OTA_HotelRatePlanNotifRQ", "OTA_HotelInvCountNotifRQ" }, Directory.GetFiles(server.Store).OrderBy(f => f).Select(RootOf));
                Assert.True(File.Exists(workspace["Sent/1.xml"]) && File.Exists(workspace["Sent/3.xml"]) && File.Exists(workspace["Error/2.xml"]));
                // Every waiting file is moved out of ToSend, either to Sent or to Error.
                Assert.Empty(Directory.GetFiles(workspace["ToSend"]));
            }
        }

        [Fact]
        public void ARequestThatTimesOutOnEveryTryThrows()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            using (StandInServer server = new StandInServer(workspace.Folder, hold: 2, delay: 3))
            {
                // Enter makes the workspace the process's current folder and resets the shared
                // settings, because this test runs the service in process.
                workspace.Enter();
                // The settings are set directly rather than read from a config file: a 1-second
                // timeout, 2 tries, and a server started with hold 2 and delay 3.
                LinkITConfig.Instance.TravelClick = new TravelClickSettings { Url = server.Url, Login = "hotel", Password = "secret", Timeout = 1, Tries = 2 };
                XmlDocument doc = new XmlDocument();
                doc.Load(TestWorkspace.Data("availability.xml"));

                // GetAwaiter().GetResult() rethrows the task's own exception rather than an
                // AggregateException, so Assert.Throws can match TcTimeoutException.
                Assert.Throws<TcTimeoutException>(() => new CommunicationService().SendDocumentWithRetryAsync(doc).GetAwaiter().GetResult());
            }
        }

        [Fact]
        public void MailFetchesAndConvertsEachWaitingReservation()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            using (StandInServer server = new StandInServer(workspace.Folder))
            {
                workspace.WriteConfig(server.Url);
                // Files in the server's mailbox are its waiting reservations; the second one is a
                // copy with a different reservation id.
                File.Copy(TestWorkspace.Data("reservation.xml"), Path.Combine(server.Mailbox, "a.xml"));
                File.WriteAllText(Path.Combine(server.Mailbox, "b.xml"), File.ReadAllText(TestWorkspace.Data("reservation.xml")).Replace("RES-1001", "RES-1002"));

                // The exe reports the number of reservations it fetched.
                Assert.Contains("2 réservation(s) reçue(s).", workspace.Run("-mail"));

                string[] converted = Directory.GetFiles(workspace["Response"], "resa_*");
                Assert.Equal(2, converted.Length);
                // Response holds four files: the two converted resa_ files and two others without
                // that prefix.
                Assert.Equal(4, Directory.GetFiles(workspace["Response"]).Length);
                // The id is read from the Id attribute of each converted file's first child
                // element and sorted, since arrival order is not checked.
                Assert.Equal(new[] { "RES-1001", "RES-1002" }, converted.Select(f => (string)XDocument.Load(f).Root.Elements().First().Attribute("Id")).OrderBy(id => id));
                // A second run gets nothing, so reservations already fetched are not served again.
                Assert.Contains("0 réservation(s) reçue(s).", workspace.Run("-mail"));
            }
        }

        [Fact]
        public void ConvResaConvertsOneReservationForTheImporter()
        {
            using (TestWorkspace workspace = new TestWorkspace())
            {
                // No URL is written because converting a reservation does not contact the server.
                workspace.WriteConfig();
                File.Copy(TestWorkspace.Data("reservation.xml"), workspace["Response/r.xml"]);

                // -convresa reads the named file from Response and writes resa_ plus that name
                // beside it.
                workspace.Run("-convresa", "r.xml");

                XDocument xml = XDocument.Load(workspace["Response/resa_r.xml"]);
                // Both local functions return the first matching element by local name and throw
                // if there is none.
                string Text(string name) => xml.Descendants().First(e => e.Name.LocalName == name).Value;
                string Attribute(string element, string name) => (string)xml.Descendants().First(e => e.Name.LocalName == element).Attribute(name);
                // By the mapping in ReservationModelTests, only Commit gives Initiate.
                Assert.Equal("Initiate", (string)xml.Root.Attribute("ResStatusType"));
                Assert.Equal("Jeanne", Text("GivenName"));
                Assert.Equal("Martin", Text("SurName"));
                Assert.Equal("jeanne.martin@example.org", Text("Email"));
                // More than one CompanyName is written; the expected one is the last in document
                // order.
                Assert.Equal("Martin & Fils", xml.Descendants().Last(e => e.Name.LocalName == "CompanyName").Value);
                Assert.Equal("DBL-BAR", Attribute("RoomStay", "RoomTypeCode"));
                // Amount values in document order, each printed with two decimals.
                Assert.Equal(new[] { "100.00", "120.50" }, xml.Descendants().Where(e => e.Name.LocalName == "Amount").Select(e => e.Value));
                Assert.Equal("GCC", Attribute("Guarantee", "GuaranteeCode"));
                Assert.Equal("4111111111111111", Attribute("PaymentCard", "CardNumber"));
                // Without a guarantee card, the deposit card is the reservation's card.
                Assert.Equal("4111111111111111", Attribute("CreditCard", "CardNumber"));
                // The card's expiry is written as the first day of the month at midnight.
                Assert.Equal("2029-09-01T00:00:00", Attribute("CreditCard", "ExpireDate"));
                Assert.Equal("50.00", Attribute("AmountPercent", "Amount"));
                Assert.Equal("BRK", Attribute("Service", "ServiceInventoryCode"));
                Assert.Equal("60.00", Text("Price"));
                Assert.Equal("Arrivée tardive vers 23h", Text("Comment").Trim());
                Assert.Equal("NS", Attribute("SpecialRequest", "RequestCode"));
                Assert.Equal("242.55", Attribute("Total", "AmountAfterTax"));
                // With AmountAfterTax 242.55, this before-tax value means taxes of 22.05 are
                // subtracted, as in the derivation checked in ReservationModelTests.
                Assert.Equal("220.50", Attribute("Total", "AmountBeforeTax"));
                Assert.Equal("HR-9001", Attribute("HotelReservationID", "ResIDValue"));

                // A missing file is reported on the console with ERROR: while Run still requires
                // exit code 0.
                Assert.Contains("ERROR:", workspace.Run("-convresa", "missing.xml"));
            }
        }
    }
}
