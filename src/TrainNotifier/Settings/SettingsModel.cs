/*
 * Defines the user settings that SettingsWriter stores as XML, along with the Station pair of
 * display name and code. The TimeSpan settings are hidden from XmlSerializer and stored through
 * string twins in xs:duration form, so the XML holds values such as "PT23H59M59S". The constructor
 * supplies the defaults used when no settings file exists.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;

namespace TrainNotifierGui
{
    /// <summary>
    /// DataLoader uses the station's display name, and the Darwin loaders use its code.
    /// </summary>
    public class Station
    {
        public string Name { get; set;}
        public string Code { get; set; }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Two stations are equal only when both the name and the code match.
        /// </summary>
        public override bool  Equals(object obj)
        {
 	         Station other = obj as Station;
            if (other == null)
            {
                return false;
            }
            else
            {
                return Name.Equals(other.Name) && Code.Equals(other.Code);
            }
        }
    }

    public class SettingsModel
    {
        /// <summary>
        /// These defaults apply only when the model is built fresh, since deserialization then
        /// overwrites every element found in the file.
        /// </summary>
        public SettingsModel()
        {
            // A format template: {0} is filled with the from-station name and {1} with the
            // to-station name.
            TrainDataUri = "http://ojp.nationalrail.co.uk/service/ldb/liveTrainsJson?&departing=true&liveTrainsFrom={0}&liveTrainsTo={1}&serviceId=&from={0}&to={1}";
            SlowFrequency = 15;
            FastFrequency = 5;
            ShowPopUps = true;
            ChangeNotificationIconColour = true;
            // Both end times default to just before midnight; every start time, and the end of the
            // interest window, default to zero.
            EndTimeOfPopUps = new TimeSpan(23, 59, 59);
            EndTimeOfColourChange = new TimeSpan(23, 59, 59);
        }
        
        public string TrainDataUri { get; set;}

        public Station FromStation { get; set;}

        public Station ToStation { get; set; }

        public string DarwinApiKey { get; set; }

        /// <summary>
        /// TimeSpan members are XmlIgnore'd and persisted through the matching *String properties
        /// further down.
        /// </summary>
        [XmlIgnore]
        public TimeSpan StartTimeOfInterest { get; set; }

        [XmlIgnore]
        public TimeSpan EndTimeOfInterest { get; set; }

        public bool ShowPopUps { get; set; }

        [XmlIgnore]
        public TimeSpan StartTimeOfPopUps { get; set; }

        [XmlIgnore]
        public TimeSpan EndTimeOfPopUps { get; set; }

        public bool ChangeNotificationIconColour {get; set;}

        [XmlIgnore]
        public TimeSpan StartTimeOfColourChange { get; set; }

        [XmlIgnore]
        public TimeSpan EndTimeOfColourChange { get; set; }

        public int SlowFrequency { get; set;}
        public int FastFrequency { get; set; }

        /// <summary>
        /// Browsable(false) keeps the string twin out of property grids, and ElementName reuses the
        /// TimeSpan's name in the XML.
        /// </summary>
        [Browsable(false), XmlElement(DataType = "duration", ElementName = "StartTimeOfInterest")]
        public string StartTimeOfInterestString
        {
            get
            {
                return XmlConvert.ToString(StartTimeOfInterest);
            }
            set
            {
                // A missing or empty element reads as zero; any other value must be a valid
                // xs:duration, or XmlConvert throws.
                StartTimeOfInterest = string.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value);
            }
        }
        [Browsable(false), XmlElement(DataType = "duration", ElementName = "EndTimeOfInterest")]
        public string EndTimeOfInterestString
        {
            get
            {
                return XmlConvert.ToString(EndTimeOfInterest);
            }
            set
            {
                EndTimeOfInterest = string.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value);
            }
        }
        [Browsable(false), XmlElement(DataType = "duration", ElementName = "StartTimeOfPopUps")]
        public string StartTimeOfPopUpsString
        {
            get
            {
                return XmlConvert.ToString(StartTimeOfPopUps);
            }
            set
            {
                StartTimeOfPopUps = string.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value);
            }
        }
        [Browsable(false), XmlElement(DataType = "duration", ElementName = "EndTimeOfPopUps")]
        public string EndTimeOfPopUpsString
        {
            get
            {
                return XmlConvert.ToString(EndTimeOfPopUps);
            }
            set
            {
                EndTimeOfPopUps = string.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value);
            }
        }
        [Browsable(false), XmlElement(DataType = "duration", ElementName = "StartTimeOfColourChange")]
        public string StartTimeOfColourChangeString
        {
            get
            {
                return XmlConvert.ToString(StartTimeOfColourChange);
            }
            set
            {
                StartTimeOfColourChange = string.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value);
            }
        }
        [Browsable(false), XmlElement(DataType = "duration", ElementName = "EndTimeOfColourChange")]
        public string EndTimeOfColourChangeString
        {
            get
            {
                return XmlConvert.ToString(EndTimeOfColourChange);
            }
            set
            {
                EndTimeOfColourChange = string.IsNullOrEmpty(value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan(value);
            }
        }
        public bool TrialMode { get; set; }

        /// <summary>
        /// The proxy loader sends this as its access token; ReadSettings fills in a new value when
        /// it is empty.
        /// </summary>
        public Guid IntallationId { get; set; }
    }
}
