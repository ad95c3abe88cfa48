/*
 * Fetches licence-plate readings from a camera's traffic endpoint and turns the XML reply into
 * Plate objects. GetAllRecognizedPlates serializes an empty VehicleInfo as the POST body, sends it
 * with Basic credentials to the URL built from protocol, host and port, and deserializes the reply
 * as Plates. GetLastRecognizedPlate reuses that call and picks the newest reading by CaptureTime.
 * Each call creates and disposes its own HttpClient, so calls share only the connection settings.
 */
using Camera.Hikvision.Tool.Model;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Xml.Serialization;

namespace Camera.Hikvision.Tool
{
    public class HikvisionCamera
    {
        public string Username { get; private set; }
        public string Password { get; private set; }

        public string Host { get; private set; } = "192.168.0.64";
        public int Port { get; private set; } = 80;
        public ProtocolType ProtocolType { get; private set; } = ProtocolType.HTTP;

        private readonly string API_PATH = "/ISAPI/Traffic/channels/1/vehicleDetect/plates";

        /// <summary>
        /// Keeps the default host, port 80 and HTTP, with Username and Password null, which
        /// string.Format renders as empty, so the Basic header encodes only a colon.
        /// </summary>
        public HikvisionCamera()
        {

        }

        public HikvisionCamera(string username, string password, string host, int port, ProtocolType protocolType)
        {
            this.Username = username;
            this.Password = password;
            this.Host = host;
            this.Port = port;
            this.ProtocolType = protocolType;
        }

        public Plates GetAllRecognizedPlates()
        {
            using (var httpClient = new HttpClient())
            {
                // Ten seconds covers the whole request, including reading the reply.
                httpClient.Timeout = new System.TimeSpan(0, 0, 10);

                // The header value is Base64 of the ASCII bytes of "user:password"; ASCII encoding
                // turns any non-ASCII character into '?'.
                httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(
                    "Basic", System.Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(
                        string.Format("{0}:{1}", this.Username, this.Password))));

                // Every property stays null, so the version attribute is left out and TimeSpan and
                // Region are written as empty elements marked xsi:nil.
                var info = new VehicleInfo();

                var stringwriter = new System.IO.StringWriter();

                var serializer = new XmlSerializer(typeof(VehicleInfo));

                serializer.Serialize(stringwriter, info);

                var content = new StringContent(stringwriter.ToString(), Encoding.UTF8, "text/xml");

                // Blocks on the async call; a timeout surfaces as an AggregateException. An error
                // status such as 401 throws HttpRequestException before anything is deserialized.
                var response = httpClient.PostAsync(GetRequestURL(), content).Result;
                response.EnsureSuccessStatusCode();

                var stream = response.Content.ReadAsStreamAsync().Result;


                var platesSerializer = new XmlSerializer(typeof(Plates));

                // The reply's root must be Plates in the matching namespace, or Deserialize throws
                // InvalidOperationException.
                return (Plates)platesSerializer.Deserialize(stream);
            }
        }

        public Plate GetLastRecognizedPlate()
        {
            // Plates whose time failed to parse hold DateTime.MinValue and sort last; an empty
            // list gives null.
            return GetAllRecognizedPlates().Plate.OrderByDescending(p => p.CaptureTime).FirstOrDefault();
        }

        private string GetRequestURL() => $"{typeof(ProtocolType).GetEnumName(this.ProtocolType).ToLower()}://{Host}:{Port}{API_PATH}";
    }
}

namespace Camera.Hikvision.Tool.Model
{
    public class Plate
    {
        [XmlElement(ElementName = "captureTime")]
        public string CaptureTimeStr { 
            get { return CaptureTime.ToString(); }
            set { 
                // Any "+hhmm" or "-hhmm" offset is read and the time converted to UTC, so plates
                // from cameras on different offsets sort together; a time in another format fails
                // to parse and CaptureTime becomes DateTime.MinValue, with no error raised.
                System.DateTime.TryParseExact(value, "yyyyMMddTHHmmsszzz", CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out var datetime);
                CaptureTime = datetime;
            }
        }

        /// <summary>
        /// Filled when reading the camera's reply only through CaptureTimeStr, since the reply's
        /// element is captureTime.
        /// </summary>
        public System.DateTime CaptureTime { get; set; }

        [XmlElement(ElementName = "plateNumber")]
        public string PlateNumber { get; set; }
        [XmlElement(ElementName = "picName")]
        public string PicName { get; set; }
        [XmlElement(ElementName = "country")]
        public string country { get; set; }
        [XmlElement(ElementName = "laneNo")]
        public int LaneNo { get; set; }

        [XmlElement(ElementName = "direction")]
        public string direction { get; set; }
        [XmlElement(ElementName = "matchingResult")]
        public string MatchingResult { get; set; }
    }

    /// <summary>
    /// This namespace must match the reply's, or the Plate elements are not bound.
    /// </summary>
    [XmlRoot(ElementName = "Plates", Namespace = "http://www.hikvision.com/ver20/XMLSchema", IsNullable = false)]
    [XmlType(Namespace = "http://www.hikvision.com/ver20/XMLSchema")]
    public class Plates
    {
        [XmlElement(ElementName = "Plate")]
        public List<Plate> Plate { get; set; }
    }

    /// <summary>
    /// The request root uses a different namespace from the Plates reply.
    /// </summary>
    [XmlRoot(ElementName = "VehicleInfoCond", Namespace = "http://www.std-cgi.org/ver20/XMLSchema")]
    public class VehicleInfo
    {
        [XmlAttribute("version")]
        public string Version { get; set; }

        [XmlElement(IsNullable = true)]
        public string TimeSpan { get; set; }

        [XmlElement(IsNullable = true)]
        public string Region { get; set; }
    }
}

namespace Camera.Hikvision.Tool
{
    /// <summary>
    /// Each name, lowercased, becomes the URL scheme in GetRequestURL.
    /// </summary>
    public enum ProtocolType
    {
        HTTP,
        HTTPS
    }
}
