namespace EDT_File_Manager
{
    using System;
    using System.IO;

    /// <summary>
    /// Holds settings in static fields shared by the whole process. Load overwrites only the keys
    /// present in the file, so any absent key keeps its previous value.
    /// </summary>
    public static class ConfigurationManager
    {
        public static string UserName = "", UserID = "", Password = "", MOHID = "", ConformanceKey = "", serviceAddress = "", uploadDirectory = "", downloadDirectory = "", logDirectory = "", certificatePath = "";
        public static bool ConformanceTestingMode = false;
        public static string HCVServiceAddress = "";
        public static string HCVConformanceKey = "";
        public static string HIN = "";
        public static string VC = "";

        public static void LoadConfiguration(string ConfigFilePath)
        {
            string[] ConfigFileContents;

            // Lets open the config file
            ConfigFileContents = System.IO.File.ReadAllLines(ConfigFilePath);
            // This flag is reset on every load and no key sets it, so each load ends with it
            // false.
            ConformanceTestingMode = false;

            // Lets loop through the config file...
            foreach (string LineInConfigFile in ConfigFileContents)
            {
                // Break the line up...
                string[] LineContents = LineInConfigFile.Split("=".ToCharArray(), 2);
                // Keys match exactly and case-sensitively, with no trimming, so "USERNAME" and
                // "UploadDirectory" must keep their mixed casing. The '#' header line, blank lines
                // and unknown keys match no case and are ignored.
                switch (LineContents[0])
                {
                    case "USERNAME":
                        // Every double quote is removed wherever it appears, not just the
                        // surrounding pair. A value therefore cannot keep a quote character
                        // through a load.
                        UserName = LineContents[1].Replace("\"", "");
                        break;

                    case "USERID":
                        UserID = LineContents[1].Replace("\"", "");
                        break;

                    case "PASSWORD":
                        Password = LineContents[1].Replace("\"", "");
                        break;

                    case "SERVICEID":
                        MOHID = LineContents[1].Replace("\"", "");
                        break;

                    case "CONFORMANCEKEY":
                        ConformanceKey = LineContents[1].Replace("\"", "");
                        break;

                    case "SERVICEADDRESS":
                        serviceAddress = LineContents[1].Replace("\"", "");
                        break;

                    case "UploadDirectory":
                        uploadDirectory = LineContents[1].Replace("\"", "");
                        break;

                    case "DownloadDirectory":
                        downloadDirectory = LineContents[1].Replace("\"", "");
                        break;

                    case "LogDirectory":
                        logDirectory = LineContents[1].Replace("\"", "");
                        break;

                    case "CertificatePath":
                        certificatePath = LineContents[1].Replace("\"", "");
                        break;

                    case "HCVSERVICEADDRESS":
                        HCVServiceAddress = LineContents[1].Replace("\"", "");
                        break;

                    case "HCVCONFORMANCEKEY":
                        HCVConformanceKey = LineContents[1].Replace("\"", "");
                        break;

                    case "HIN":
                        HIN = LineContents[1].Replace("\"", "");
                        break;

                    case "VC":
                        VC = LineContents[1].Replace("\"", "");
                        break;
                }
            }
        }

        public static bool SaveConfiguration(string ConfigFilePath)
        {
            bool SaveFailed = false;

            // Reset the config file..
            using (var Config_File = System.IO.File.Open(ConfigFilePath, FileMode.OpenOrCreate))
            {
                // The file is emptied first, so nothing remains of older, longer content past the
                // newly written lines.
                Config_File.SetLength(0);
            }

            using (System.IO.StreamWriter SW = new System.IO.StreamWriter(ConfigFilePath))
            {
                SW.WriteLine("# DormeVia MC-EDT Configuration File");
                // Each value is trimmed and wrapped in quotes, which load strips again. A null
                // field throws here, before the rest of the file is written.
                SW.WriteLine("USERNAME=\"" + UserName.Trim() + "\"");
                SW.WriteLine("USERID=\"" + UserID.Trim() + "\"");
                SW.WriteLine("PASSWORD=\"" + Password.Trim() + "\"");
                SW.WriteLine("SERVICEID=\"" + MOHID.Trim() + "\"");
                SW.WriteLine("CONFORMANCEKEY=\"" + ConformanceKey.Trim() + "\"");
                SW.WriteLine("SERVICEADDRESS=\"" + serviceAddress.Trim() + "\"");
                SW.WriteLine("UploadDirectory=\"" + uploadDirectory.Trim() + "\"");
                SW.WriteLine("DownloadDirectory=\"" + downloadDirectory.Trim() + "\"");
                SW.WriteLine("LogDirectory=\"" + logDirectory.Trim() + "\"");
                SW.WriteLine("CertificatePath=\"" + certificatePath.Trim() + "\"");
                SW.WriteLine("HCVSERVICEADDRESS=\"" + HCVServiceAddress.Trim() + "\"");
                SW.WriteLine("HCVCONFORMANCEKEY=\"" + HCVConformanceKey.Trim() + "\"");
            }
            SaveFailed = true;
            return SaveFailed;
        }
    }
}
