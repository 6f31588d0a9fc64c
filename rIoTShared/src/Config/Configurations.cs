using Newtonsoft.Json;
using rIoTCommon;
using rIoTShared.Encryption;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;

namespace rIoTShared.Config
{
    [Serializable]
    public class EngineProperties
    {
        public string Name = "Unassigned";

        public EnvironmentType EnvironmentType = EnvironmentType.Unassigned;

        public HardwareType HardwareType = HardwareType.Unassigned;

        public bool LoggingMode = true;
    }

    [Serializable]
    public class ErrorProperties
    {
        /// <summary>
        /// The maximum number of days that runtime errors are allowed to reside on disk for this service engine
        /// </summary>
        [DataMember]
        public int NumberOfDaysToStore { get; set; } = 30;

        /// <summary>
        /// The maximum amount of data (Kilobytes) that is allowed for each service engine's daily runtime error files
        /// </summary>
        [DataMember]
        public int MaxDailyErrorLogKilobytes { get; set; } = 1000;

        /// <summary>
        /// The interval at which we attempt to send stored runtime errors
        /// </summary>
        [DataMember]
        public int IntervalToSendRuntimeErrors { get; set; } = 15;
    }

    public class LicenseConfig
    {
        [JsonIgnore]
        public static LicenseConfig GRef { get; set; }
        public string Id { get; set; }
        public string ClientName { get; set; }
        public DateTime CreatedTimestamp { get; set; }
        public string HardwareId { get; set; }
        public HardwareIdType HardwareIdType { get; set; }
        public LicenseType LicenseType { get; set; } = LicenseType.Trial;
        public List<string> Drivers { get; set; } = new List<string>();
        public int MaxNumClientStreams { get; set; }

        public string Address { get; set; }
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string PhoneNumber { get; set; } = string.Empty;

        public string FileName
        {
            get
            {
                return string.Format("{0}.rlic", Id);
            }
        }

        public LicenseStatus LicenseStatus { get; set; }

        public LicenseConfig()
        {
            CreatedTimestamp = DateTime.Now;
            LicenseStatus = LicenseStatus.Trial;
        }

        public LicenseConfig(string id,
            string clientName,
            DateTime createdTimestamp,
            string hardwareId,
            HardwareIdType hardwareIdType,
            LicenseType licenseType,
            List<string> drivers,
            int maxNumClientStreams,
            string address,
            string email,
            string firstName,
            string lastName,
            string phoneNumber)
        {
            this.Id = id;
            this.ClientName = clientName;
            this.CreatedTimestamp = DateTime.Now;
            this.HardwareId = hardwareId;
            this.HardwareIdType = hardwareIdType;
            this.LicenseType = licenseType;
            this.Drivers = drivers;
            this.MaxNumClientStreams = maxNumClientStreams;

            this.Address = address;
            this.Email = email;
            this.FirstName = firstName;
            this.LastName = lastName;
            this.PhoneNumber = phoneNumber;
        }
    }

    [Serializable]
    public class MiscProperties
    {
        /// <summary>
        /// Time to wait between server/client services 
        /// </summary>
        [DataMember]
        public int MsForServicesToSleep { get; set; } = 300;

        /// <summary>
        /// Number of broadcasts to send out on startup
        /// </summary>
        [DataMember]
        public int NumberOfBroadcasts { get; set; } = 3;

        /// <summary>
        /// Time between initial startup broadcasts
        /// </summary>
        [DataMember]
        public int MsBetweenBroadcasts { get; set; } = 3000;

        /// <summary>
        /// max number of pings to miss before we attempt to broadcast for the correct IP/port of Director instance
        /// </summary>
        [DataMember]
        public int MaxNumberMissedPings { get; set; } = 3;

        /// <summary>
        /// Time between pings from Director Agent
        /// </summary>
        [DataMember]
        public int MsBetweenPings { get; set; } = 5000;

        /// <summary>
        /// Time that a forced stream value will hold before we go back to normal
        /// </summary>
        [DataMember]
        public int MsToLeaveForcedStreamValues { get; set; } = 10000;

        /// <summary>
        /// Max OPC UA stream alows per client hardware type
        /// </summary>
        [DataMember]
        public int MaxNumberOpcStreams { get; set; } = 100;
    }

    public static class Serializer
    {
        private static string encryptKey = "CHANGEME";
        private static readonly byte[] encryptKeyBytes = Encoding.UTF8.GetBytes(encryptKey);
        private static readonly byte[] encryptIVBytes = Encoding.UTF8.GetBytes(encryptKey);

        private const int keySize = 256;
        private static DESCryptoServiceProvider des;
        private static ICryptoTransform desTransform;

        public static bool EncryptAndSerializeObject(object _objectToEncrypt, string _fullFilePath, out string _errorMessage)
        {
            _errorMessage = null;

            try
            {
                string dir = Path.GetDirectoryName(_fullFilePath);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                string json = JsonConvert.SerializeObject(_objectToEncrypt, WebProperties.PreserveReferences);

                string encryptedAndCompressedString = StringEncryptor.Instance.Encrypt(json).CompressString();

                using (FileStream fs = new FileStream(_fullFilePath, FileMode.Create, FileAccess.Write))
                using (StreamWriter writetext = new StreamWriter(fs))
                {
                    writetext.Write(encryptedAndCompressedString);

                    return true;
                }
            }
            catch (Exception e)
            {
                _errorMessage = e.ToString();
                return false;
            }
        }

        /// <summary>
        /// Decrypts byte array into a generic object form. Object must be casted to appropriate calling type after deserialization.
        /// </summary>
        /// <param name="_fullFilePath">Full file path to location where file resides.</param>
        /// <param name="_decryptedObject">Object deserialized from binary file.</param>
        /// <param name="_errorMessage">Any error messages that may have occurred during function call.</param>
        /// <returns>True if success, false if error.</returns>
        public static bool DecryptAndDeserializeObject(string _fullFilePath, out object _decryptedObject, out string _errorMessage)
        {
            _decryptedObject = null;
            _errorMessage = null;

            try
            {
                using (FileStream fs = new FileStream(_fullFilePath, FileMode.Open, FileAccess.Read))
                using (StreamReader readtext = new StreamReader(fs))
                {
                    string fullFile = readtext.ReadToEnd();

                    string decompressed = fullFile.Trim().DecompressString();

                    string decrypted = StringEncryptor.Instance.Decrypt(decompressed);

                    _decryptedObject = JsonConvert.DeserializeObject(decrypted, WebProperties.PreserveReferences);

                    return true;
                }
            }
            catch (Exception e)
            {
                _errorMessage = e.ToString();
                return false;
            }
        }

        public static bool DecryptAndDeserializeBytes(byte[] _bytes, out object _decryptedObject, out string _errorMessage)
        {
            _decryptedObject = null;
            _errorMessage = null;

            try
            {
                string decompressed = System.Text.Encoding.UTF8.GetString(_bytes).DecompressString();

                string decrypted = StringEncryptor.Instance.Decrypt(decompressed);
                _decryptedObject = JsonConvert.DeserializeObject(decrypted, WebProperties.PreserveReferences);

                return true;
            }
            catch (Exception e)
            {
                _errorMessage = e.ToString();
                return false;
            }
        }


        /// <summary>
        /// Encrypts object using DES implementation and serializes it to file in binary format.
        /// </summary>
        /// <param name="_objectToEncrypt">The object containing the data to encrypt and serialize.</param>
        /// <param name="_fullFilePath">Full file path to location to write file to.</param>
        /// <param name="_errorMessage">Any error messages that may have occurred during function call.</param>
        /// <returns></returns>
        public static bool EncryptAndSerializeObjectOld(object _objectToEncrypt, string _fullFilePath, out string _errorMessage)
        {
            _errorMessage = null;

            try
            {
                string dir = Path.GetDirectoryName(_fullFilePath);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                using (Stream s = new MemoryStream())
                {
                    IFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(s, _objectToEncrypt);
                    s.Seek(0, SeekOrigin.Begin);

                    using (FileStream fs = new FileStream(_fullFilePath, FileMode.Create, FileAccess.Write))
                    {
                        byte[] bytes = new byte[s.Length];
                        s.Read(bytes, 0, bytes.Length);

                        des = new DESCryptoServiceProvider();
                        des.Padding = PaddingMode.PKCS7;
                        des.Mode = CipherMode.CBC;
                        des.Key = encryptKeyBytes;
                        des.IV = encryptIVBytes;

                        desTransform = des.CreateEncryptor();

                        using (CryptoStream cs = new CryptoStream(fs, desTransform, CryptoStreamMode.Write))
                        {
                            cs.Write(bytes, 0, bytes.Length);
                            cs.FlushFinalBlock();

                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _errorMessage = e.ToString();
                return false;
            }
        }

        /// <summary>
        /// Decrypts byte array into a generic object form. Object must be casted to appropriate calling type after deserialization.
        /// </summary>
        /// <param name="_fullFilePath">Full file path to location where file resides.</param>
        /// <param name="_decryptedObject">Object deserialized from binary file.</param>
        /// <param name="_errorMessage">Any error messages that may have occurred during function call.</param>
        /// <returns>True if success, false if error.</returns>
        public static bool DecryptAndDeserializeObjectOld(string _fullFilePath, out object _decryptedObject, out string _errorMessage)
        {
            _decryptedObject = null;
            _errorMessage = null;

            try
            {
                using (FileStream fs = new FileStream(_fullFilePath, FileMode.Open, FileAccess.Read))
                {
                    des = new DESCryptoServiceProvider();
                    des.Padding = PaddingMode.PKCS7;
                    des.Mode = CipherMode.CBC;
                    des.Key = encryptKeyBytes;
                    des.IV = encryptIVBytes;

                    desTransform = des.CreateDecryptor();

                    using (CryptoStream cs = new CryptoStream(fs, desTransform, CryptoStreamMode.Read))
                    {
                        byte[] bytes = new byte[fs.Length];
                        cs.Read(bytes, 0, bytes.Length);
                        using (var memory = new MemoryStream())
                        {
                            memory.Write(bytes, 0, bytes.Length);
                            IFormatter formatter = new BinaryFormatter { Binder = new ConfigTypesBinder() };
                            memory.Seek(0, SeekOrigin.Begin);
                            _decryptedObject = formatter.Deserialize(memory); ;

                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _errorMessage = e.ToString();
                return false;
            }
        }
    }

    /// <summary>
    /// Resolves only the types a config can hold: the program's own (from rIoTCommon, rIoTShared
    /// and the assemblies that reference rIoTShared), and the framework's primitives, enums and
    /// generic collections of those. Any other type named in the data is refused, so a file or a
    /// target cannot have it created.
    /// </summary>
    public class ConfigTypesBinder : Newtonsoft.Json.Serialization.DefaultSerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = base.BindToType(assemblyName, typeName);
            if (!IsAllowed(type))
                throw new SerializationException("The type " + type.FullName + " is not allowed in a config.");
            return type;
        }

        private static bool IsAllowed(Type _type)
        {
            if (_type.IsArray)
                return IsAllowed(_type.GetElementType());
            if (_type.IsGenericType && !_type.IsGenericTypeDefinition)
                return IsAllowed(_type.GetGenericTypeDefinition()) && _type.GetGenericArguments().All(IsAllowed);

            string ownAssembly = typeof(ConfigTypesBinder).Assembly.GetName().Name;
            return _type.IsPrimitive || _type.IsEnum || _type == typeof(object) || _type == typeof(string) || _type == typeof(decimal)
                || _type == typeof(DateTime) || _type == typeof(TimeSpan) || _type == typeof(Guid) || _type == typeof(System.Drawing.Color) || _type == typeof(Nullable<>)
                || _type.Namespace == "System.Collections.Generic" || _type.Namespace == "System.Collections.Concurrent"
                || _type.Assembly == typeof(EnvironmentType).Assembly || _type.Assembly == typeof(ConfigTypesBinder).Assembly
                || _type.Assembly.GetReferencedAssemblies().Any(a => a.Name == ownAssembly);
        }
    }

    [Serializable]
    public class WatchdogProperties
    {
        /// <summary>
        /// Whether or not to use computational watchdog.
        /// </summary>
        [DataMember]
        public bool UseSystemWatchdog { get; set; } = true;

        /// <summary>
        /// Whether or not to use connectivity watchdog.
        /// </summary>
        [DataMember]
        public bool UseConnectivityWatchdog { get; set; } = false;

        /// <summary>
        /// Number of times we allow a request to not succeed before sending reboot command to system.
        /// </summary>
        [DataMember]
        public int NumFailedRequestsBeforeReboot { get; set; } = 6;

        /// <summary>
        /// Amount of time before sending next request to check connectivity.
        /// </summary>
        [DataMember]
        public int MsBetweenConnectivityRequests { get; set; } = 5000;
    }

    [Serializable]
    public class WebProperties
    {
        public bool AreOutboundEmailSettingsSet
        {
            get
            {
                return !(string.IsNullOrEmpty(OutboundEmailAddress) || string.IsNullOrEmpty(SmtpHostName) || EmailPortNumber == -1);
            }
        }

        [DataMember]
        public static Newtonsoft.Json.JsonSerializerSettings IgnoreReferences = new Newtonsoft.Json.JsonSerializerSettings()
        {
            Formatting = Newtonsoft.Json.Formatting.None,
            PreserveReferencesHandling = Newtonsoft.Json.PreserveReferencesHandling.None,
            TypeNameHandling = Newtonsoft.Json.TypeNameHandling.None,
            TypeNameAssemblyFormatHandling = Newtonsoft.Json.TypeNameAssemblyFormatHandling.Simple
        };

        [DataMember]
        public static Newtonsoft.Json.JsonSerializerSettings NoDateParseHandling = new Newtonsoft.Json.JsonSerializerSettings
        {
            DateParseHandling = Newtonsoft.Json.DateParseHandling.None
        };

        [DataMember]
        public static Newtonsoft.Json.JsonSerializerSettings PreserveReferences = new Newtonsoft.Json.JsonSerializerSettings()
        {
            Formatting = Newtonsoft.Json.Formatting.None,
            PreserveReferencesHandling = Newtonsoft.Json.PreserveReferencesHandling.Objects,
            ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Serialize,
            TypeNameHandling = Newtonsoft.Json.TypeNameHandling.Objects,
            TypeNameAssemblyFormatHandling = Newtonsoft.Json.TypeNameAssemblyFormatHandling.Full,
            SerializationBinder = new ConfigTypesBinder()
        };

        /// <summary>
        /// The server port number for the web server (if various from default).
        /// </summary>
        [DataMember]
        public static int WebServerPort { get; internal set; } = 4433;

        /// <summary>
        /// Value of outbound user email for sending passcode to acocount administrators
        /// </summary>
        [DataMember]
        public string OutboundEmailAddress { get; set; } = string.Empty;

        /// <summary>
        /// Value of email user's password for sending passcode to acocount administrators
        /// </summary>
        [DataMember]
        public string OutboundEmailPassword { get; set; } = string.Empty;

        /// <summary>
        /// Value of SMTP host name for sending passcode to acocount administrators
        /// </summary>
        [DataMember]
        public string SmtpHostName { get; set; } = string.Empty;

        /// <summary>
        /// Value of SMTP host name port number for sending passcode to acocount administrators
        /// </summary>
        [DataMember]
        public int EmailPortNumber { get; set; } = -1;

        /// <summary>
        /// Whether or not to use secure connection to SMTP host
        /// </summary>
        [DataMember]
        public bool UseSsl { get; set; } = true;

        public bool Equals(WebProperties other)
        {
            if (other == null)
            {
                return false;
            }

            return (this.OutboundEmailAddress == other.OutboundEmailAddress
                        && this.OutboundEmailPassword == other.OutboundEmailPassword
                        && this.SmtpHostName == other.SmtpHostName
                        && this.EmailPortNumber == other.EmailPortNumber);
        }
    }

    [Serializable]
    public class ServerProperties
    {
        public string ApiKey { get; set; }

        public Dictionary<string, string> ServerAttributes { get; internal set; }

        /// <summary>
        /// All devices that are configured in the service engine.
        /// </summary>
        public ConcurrentDictionary<string, Device> Devices { get; set; }

        public ServerProperties()
        {
            Devices = new ConcurrentDictionary<string, Device>();
            ServerAttributes = new Dictionary<string, string>();
        }
    }
}
