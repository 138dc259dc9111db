/*
 * Saves and loads SettingsModel as XML under the user's application data folder, in a
 * TrainNotifier subfolder. On first construction in a process, it moves a settings file left at
 * the older location (directly in the application data folder) into the subfolder. Reading falls
 * back to default settings when there is no file, and every model it returns carries a non-empty
 * installation id.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace TrainNotifierGui
{
    public class SettingsWriter
    {
        /// <summary>
        /// Static, so the move is tried at most once per process, however many writers are created.
        /// </summary>
        private static bool upgradeChecked;
        private string Filename { get; set; }

        private string FullFilename { get;  set; }

        private string OldFullFilename { get; set; }

        public SettingsWriter()
        {
            Filename = "TrainNotifier.xml";
            FullFilename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TrainNotifier", Filename);
            OldFullFilename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Filename);

            upgradeSettings();
        }

        public void WriteSettings(SettingsModel model)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SettingsModel));
            Directory.CreateDirectory(Path.GetDirectoryName(FullFilename));
            // Creates the file, or overwrites it in full.
            using (TextWriter textWriter = new StreamWriter(FullFilename))
            {
                serializer.Serialize(textWriter, model);
            }
        }

        public SettingsModel ReadSettings()
        {
            XmlSerializer deserializer = new XmlSerializer(typeof(SettingsModel));

            SettingsModel XmlData = null;

            Action setDefaultSettings = () => 
            {
                XmlData = new SettingsModel();
            }; 

            // Only a missing file or missing folder falls back to defaults; other errors, such as
            // malformed XML, propagate to the caller.
            try
            {
                TextReader reader = new StreamReader(FullFilename);
                XmlData = (SettingsModel)deserializer.Deserialize(reader);
                reader.Close();
            }
            catch (FileNotFoundException)
            {
                setDefaultSettings();
            }
            catch (DirectoryNotFoundException)
            {
                setDefaultSettings();
            }

            // The new id is not saved here; it stays the same across reads only once a caller
            // writes the model back.
            if (XmlData.IntallationId == Guid.Empty)
            {
                XmlData.IntallationId = Guid.NewGuid();
            }
            return XmlData;
        }

        private void upgradeSettings()
        {
            if (!upgradeChecked)
            {
                // Moves the file only if the new location is still empty, so settings already
                // saved there are never replaced.
                if (File.Exists(OldFullFilename) && !File.Exists(FullFilename))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(FullFilename));
                    File.Move(OldFullFilename, FullFilename);
                }

                upgradeChecked = true;
            }
        }
    }
}
