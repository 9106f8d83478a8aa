using log4net;
using SelleTo.TravelClick.Exceptions;
using SelleTo.TravelClick.Helpers;
using SelleTo.TravelClick.Models;
using SelleTo.TravelClick.Templates;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

namespace SelleTo.TravelClick.Services
{
    /// <summary>
    /// Exchanges OTA messages with the reservation server named in the configuration.
    /// </summary>
    public class CommunicationService
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(CommunicationService));
        private const string OtaNamespace = "http://www.opentravel.org/OTA/2003/05";

        private TravelClickSettings Server { get { return LinkITConfig.Instance.TravelClick; } }

        /// <summary>
        /// Succeeds only when the server echoes the EchoData that was sent.
        /// </summary>
        public async Task PingAsync()
        {
            string echoData = TravelClickHelper.GenerateEchoToken();
            XmlDocument request = NewRequest("OTA_PingRQ");
            request.DocumentElement.AppendChild(request.CreateElement("EchoData", OtaNamespace)).InnerText = echoData;
            LogHelper.LogInfoFormat(log, "Ping {0} ...", Server.Url);
            XmlDocument answer = await PostAsync(request).ConfigureAwait(false);
            string answerEchoData = answer.DocumentElement.SelectSingleNode("*[local-name()='EchoData']")?.InnerText;
            if (answerEchoData != echoData)
            {
                throw new Exception($"Ping: EchoData reçu <{answerEchoData}> au lieu de <{echoData}>");
            }
            LogHelper.LogInfoFormat(log, "Ping OK, EchoData: {0}", answerEchoData);
        }

        /// <summary>
        /// Sends the document, saves the answer in the response folder, and throws with the
        /// server's error text when the answer holds Errors.
        /// </summary>
        public async Task<XmlDocument> SendDocumentWithRetryAsync(XmlDocument doc)
        {
            XmlDocument answer = await PostWithRetryAsync(doc).ConfigureAwait(false);
            string answerPath = ResponseFile(answer.DocumentElement.LocalName);
            answer.Save(answerPath);
            LogHelper.LogInfoFormat(log, "Réponse: {0}", answerPath);
            ThrowOnErrors(answer);
            return answer;
        }

        /// <summary>
        /// Asks for the waiting reservations one at a time until the server has none left; each
        /// is saved in the response folder and converted for the importer.
        /// </summary>
        public async Task MailAsync()
        {
            int count = 0;
            while (true)
            {
                XmlDocument request = NewRequest("OTA_ReadRQ");
                XmlElement readRequest = (XmlElement)request.DocumentElement
                    .AppendChild(request.CreateElement("ReadRequests", OtaNamespace))
                    .AppendChild(request.CreateElement("HotelReadRequest", OtaNamespace));
                readRequest.SetAttribute("HotelCode", Server.HotelCode);
                XmlDocument answer = await PostWithRetryAsync(request).ConfigureAwait(false);
                ThrowOnErrors(answer);
                if (answer.DocumentElement.LocalName != "OTA_HotelResNotifRQ")
                {
                    break;
                }
                FileInfo fi = new FileInfo(ResponseFile(answer.DocumentElement.LocalName));
                answer.Save(fi.FullName);
                LogHelper.LogInfoFormat(log, "Réservation reçue: {0}", fi.Name);
                TryConvResa(fi);
                count++;
            }
            LogHelper.LogInfoFormat(log, "{0} réservation(s) reçue(s).", count);
        }

        /// <summary>
        /// Converts a reservation for the importer and saves it beside the source as
        /// "resa_&lt;name&gt;". A failure is logged, not thrown.
        /// </summary>
        public void TryConvResa(FileInfo fi)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(fi.FullName);
                TplHotelResNotifRQ template = new TplHotelResNotifRQ
                {
                    Model = new MHotelResNotifRQ(doc)
                };
                string target = Path.Combine(fi.DirectoryName, $"resa_{fi.Name}");
                File.WriteAllText(target, template.GenerateString(), new UTF8Encoding(false));
                LogHelper.LogInfoFormat(log, "Réservation convertie: {0}", target);
            }
            catch (Exception e)
            {
                LogHelper.LogError(log, e);
            }
        }

        /// <summary>
        /// A request that times out is sent again, up to the configured number of tries.
        /// </summary>
        private async Task<XmlDocument> PostWithRetryAsync(XmlDocument doc)
        {
            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    return await PostAsync(doc).ConfigureAwait(false);
                }
                catch (TcTimeoutException e) when (attempt < Server.Tries)
                {
                    LogHelper.LogWarningFormat(log, "{0} Nouvel essai ({1}/{2}).", e.Message, attempt + 1, Server.Tries);
                }
            }
        }

        private async Task<XmlDocument> PostAsync(XmlDocument doc)
        {
            using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(Server.Timeout) })
            {
                string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes($"{Server.Login}:{Server.Password}"));
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", credentials);
                HttpResponseMessage response;
                try
                {
                    response = await client.PostAsync(Server.Url, new StringContent(doc.OuterXml, Encoding.UTF8, "text/xml")).ConfigureAwait(false);
                }
                catch (TaskCanceledException e)
                {
                    throw new TcTimeoutException($"Pas de réponse du serveur après {Server.Timeout} s.", e);
                }
                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode)
                {
                    throw new HttpRequestException($"{(int)response.StatusCode} {response.ReasonPhrase}: {body}");
                }
                XmlDocument answer = new XmlDocument();
                answer.LoadXml(body);
                return answer;
            }
        }

        private XmlDocument NewRequest(string name)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(name, OtaNamespace);
            root.SetAttribute("EchoToken", TravelClickHelper.GenerateEchoToken());
            root.SetAttribute("TimeStamp", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss"));
            root.SetAttribute("Version", "1.0");
            doc.AppendChild(root);
            return doc;
        }

        private string ResponseFile(string name)
        {
            return Path.Combine(new DirectoryInfo(LinkITConfig.Instance.LinkIT.ResponseDir).FullName, TravelClickHelper.GenerateNamedId(name) + ".xml");
        }

        private static void ThrowOnErrors(XmlDocument answer)
        {
            XmlNodeList errors = answer.DocumentElement.SelectNodes("*[local-name()='Errors']/*[local-name()='Error']");
            if (errors.Count > 0)
            {
                string text = string.Join(" ", errors.Cast<XmlElement>().Select(error => error.GetAttribute("ShortText") + " " + error.InnerText).Select(s => s.Trim()));
                throw new Exception($"Erreur du serveur: {text}");
            }
        }
    }
}
