/*
 * Keeps the program's settings in public static fields and copies them to and from a text file of
 * KEY="value" lines. LoadConfiguration reads the file line by line and assigns each recognised key
 * to its field, passing the value through Unquote. SaveConfiguration rewrites the whole file from
 * the current field values and wraps each value in quotes. Fields start with built-in defaults, so
 * a load replaces only the keys found in the file. HIN and VC are loaded but not saved, and
 * ConformanceTestingMode never comes from the file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;


namespace EDT_File_Manager
{
    public static class ConfigurationManager
    {
        /// <summary>
        /// Load configuration from file
        /// </summary>
        /// <param name="ConfigFilePath"></param>
        public static void LoadConfiguration(string ConfigFilePath)
        {
            // A missing file leaves every field, ConformanceTestingMode included, at its current
            // value and raises no error.
            if (File.Exists(ConfigFilePath))
            {
                string[] ConfigFileContent = File.ReadAllLines(ConfigFilePath);
                // No key in the file can set this flag, so every load of an existing file turns it
                // off again, whatever set it earlier.
                ConformanceTestingMode = false;
                foreach (string ConfigSet in ConfigFileContent)
                {
                    // Splitting into at most two parts keeps any '=' inside the value:
                    // PASSWORD="a=b" gives the key PASSWORD and the text "a=b", which Unquote
                    // turns into a=b.
                    string[] NewProperty = ConfigSet.Split(new char[] { '=' }, 2);
                    // Keys match case-sensitively, so the '#' header line and any unknown key fall
                    // through unchanged. When a key appears twice, the last value read is kept. A
                    // recognised key must be followed by '=', because its case reads the second
                    // part of the split.
                    switch (NewProperty[0])
                    {
                        case "USERNAME":
                            UserName = Unquote(NewProperty[1]);
                            break;

                        case "USERID":
                            UserID = Unquote(NewProperty[1]);
                            break;

                        case "PASSWORD":
                            Password = Unquote(NewProperty[1]);
                            break;

                        case "SERVICEID":
                            // The SERVICEID key fills MOHID, and SaveConfiguration writes MOHID
                            // back under the same key.
                            MOHID = Unquote(NewProperty[1]);
                            break;

                        case "CONFORMANCEKEY":
                            ConformanceKey = Unquote(NewProperty[1]);
                            break;

                        case "SERVICEADDRESS":
                            serviceAddress = Unquote(NewProperty[1]);
                            break;

                        case "UploadDirectory":
                            uploadDirectory = Unquote(NewProperty[1]);
                            break;

                        case "DownloadDirectory":
                            downloadDirectory = Unquote(NewProperty[1]);
                            break;

                        case "LogDirectory":
                            logDirectory = Unquote(NewProperty[1]);
                            break;


                        case "CertificatePath":
                            certificatePath = Unquote(NewProperty[1]);
                            break;

                       
                        case "HCVSERVICEADDRESS":
                            HCVServiceAddress = Unquote(NewProperty[1]);
                            break;

                        
                        case "HCVCONFORMANCEKEY":
                            HCVConformanceKey = Unquote(NewProperty[1]);
                            break;

                        case "lastId":
                            lastId = Unquote(NewProperty[1]);
                            break;

                        case "pageNumber":
                            pageNumber = Unquote(NewProperty[1]);
                            break;                                                        

                        case "HIN":
                            HIN = Unquote(NewProperty[1]);
                            break;

                        case "VC":
                            VC = Unquote(NewProperty[1]);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes the one pair of quotes that SaveConfiguration puts around a value, so that
        /// quotes inside the value are kept.
        /// </summary>
        private static string Unquote(string value)
        {
            // The length check keeps a lone quote, which both starts and ends with a quote, from
            // being cut: a single " comes back unchanged, while "" gives an empty string.
            if (value.Length >= 2 && value.StartsWith("\"") && value.EndsWith("\""))
            {
                return value.Substring(1, value.Length - 2);
            }
            return value;
        }

        /// <summary>
        /// Save configuration to file
        /// </summary>
        /// <param name="ConfigFilePath"></param>
        public static bool SaveConfiguration(string ConfigFilePath)
        {
            FileStream ConfigFile = File.Open(ConfigFilePath, FileMode.OpenOrCreate); //open or create new file
            ConfigFile.SetLength(0); //truncate existing file
            ConfigFile.Close(); //close the file so it can be opened by the StreamWriter
            // Each field written here must be non-null because it is trimmed. Trimming also drops
            // leading and trailing spaces, so those spaces do not survive a save and reload.
            using (StreamWriter ConfigWriter = new StreamWriter(ConfigFilePath)) //open the configuration file for writing
            {
                // The header line has no '=', so LoadConfiguration matches no key on it and skips
                // it.
                ConfigWriter.WriteLine("# DormeVia MC-EDT Configuration File");
                ConfigWriter.WriteLine("USERNAME=\"" + UserName.Trim()+ "\"");
                ConfigWriter.WriteLine("USERID=\"" + UserID.Trim() + "\"");
                ConfigWriter.WriteLine("PASSWORD=\"" + Password.Trim() + "\"");
                ConfigWriter.WriteLine("SERVICEID=\"" + MOHID.Trim() + "\"");
                ConfigWriter.WriteLine("CONFORMANCEKEY=\"" + ConformanceKey.Trim() + "\"");
                ConfigWriter.WriteLine("SERVICEADDRESS=\"" + serviceAddress.Trim() + "\"");
                ConfigWriter.WriteLine("UploadDirectory=\"" + uploadDirectory.Trim() + "\"");
                ConfigWriter.WriteLine("DownloadDirectory=\"" + downloadDirectory.Trim() + "\"");
                ConfigWriter.WriteLine("LogDirectory=\"" + logDirectory.Trim() + "\"");
                ConfigWriter.WriteLine("CertificatePath=\"" + certificatePath.Trim() + "\"");
                
                ConfigWriter.WriteLine("HCVSERVICEADDRESS=\"" + HCVServiceAddress.Trim() + "\"");
                ConfigWriter.WriteLine("HCVCONFORMANCEKEY=\"" + HCVConformanceKey.Trim() + "\"");

                ConfigWriter.WriteLine("lastId=\"" + lastId.Trim() + "\"");
                ConfigWriter.WriteLine("pageNumber=\"" + pageNumber.Trim() + "\"");
            }
            // True is the only value returned; a failure to open or write the file surfaces as an
            // exception instead.
            return true;
        }

        public static string UserName = "";
        public static string UserID = "";
        public static string Password = "";
        public static string MOHID = "";
        public static string ConformanceKey = "YOUR-CONFORMANCE-KEY";
        public static string serviceAddress = "https://ws.ebs.health.gov.on.ca:1443/EDTService/EDTService";
        /// <summary>
        /// These directory defaults are built from the working directory when the class is first
        /// used, not when a load or save runs.
        /// </summary>
        public static string uploadDirectory = Directory.GetCurrentDirectory() + "\\OUTBOX";
        public static string downloadDirectory = Directory.GetCurrentDirectory() + "\\INBOX";
        public static string logDirectory = Directory.GetCurrentDirectory();
        public static string certificatePath = "MCEDTServices.pfx";
        public static bool ConformanceTestingMode = false;

        //HCV section
        public static string HCVServiceAddress = "https://ws.ebs.health.gov.on.ca:1444/HCVService/HCValidationService";
        /// <summary>
        /// Like every other setting, this number is kept as text, so the default "0" is saved and
        /// reloaded as a string.
        /// </summary>
        public static string lastId = "0";
        public static string HCVConformanceKey = "YOUR-HCV-CONFORMANCE-KEY";
        public static string pageNumber = "0";

        /// <summary>
        /// Health number and version code that the HCV window starts with; read, never written.
        /// </summary>
        public static string HIN = "";
        public static string VC = "";
    }
}
