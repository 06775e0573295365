/*
 * Declares the data shapes exchanged with web services through Newtonsoft.Json: version-check
 * replies, a scan-report upload, model creation and update bodies, and banner and generic reply
 * envelopes. The nested classes hold no logic. Their member names, or the JsonProperty names where
 * given, are the JSON keys, so renaming a member changes the wire format.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BraviTra
{
    internal class JsonFormat
    {
        public class XYZformat
        {
            /// <summary>
            /// The key contains dots, which no C# identifier allows, so JsonProperty binds it to
            /// this property.
            /// </summary>
            [JsonProperty(PropertyName = "com.example.HandHeldv1")]
            public ComBraviTra ComBraviTra { get; set; }
        }

        /// <summary>
        /// Uses the same ComBraviTra payload as XYZformat; only the key differs, so one reply class
        /// serves both keys.
        /// </summary>
        public class XYZformat_64
        {
            [JsonProperty(PropertyName = "com.example.HandHeldv1.64")]
            public ComBraviTra ComBraviTra { get; set; }
        }

        public class ComBraviTra
        {
            public string latest_version { get; set; }
            public string download_url { get; set; }
            public string fingerprint { get; set; }
            public string description { get; set; }
        }

        public class XYZformat_upload
        {
            /// <summary>
            /// Because the list holds Object, each entry can be any serializable value, such as a
            /// ComBraviTra_upload instance.
            /// </summary>
            [JsonProperty(PropertyName = "r")]
            public List<Object> r { get; set; }
        }

        /// <summary>
        /// Keys of one to three letters keep the upload text compact; the trailing comments give
        /// each key's meaning.
        /// </summary>
        public class ComBraviTra_upload
        {
            public string fv { get; set; }//File version
            public string h { get; set; }//Handheld Version
            public string hm { get; set; }//Head model
            public string hv { get; set; }//Head version of RealSense device
            public int sr { get; set; }//Scanning resolution
            public int cf { get; set; }//Configration(ListBox_Set index)
            public string pm { get; set; }//Power mode
            public string ps { get; set; }//Post scan setting
            public DateTime rt { get; set; }//Realsene updated time
            public string st { get; set; }//Software type
            public string sv { get; set; }//software version
            public int sct { get; set; }//scanning time in second
            public int osl { get; set; }//Original scan length
            public int osw { get; set; }//Original scan width
            public int osh { get; set; }//Original scan height
            public int m { get; set; }//merge(0:no; 1:yes)
            public string sm { get; set; }//Scanner mode
            public int iu { get; set; }//Is Upload (0:No;1:Yes)
            public string ua { get; set; }//User Email
            public string rdv { get; set; }//RealSense Device Vender
            public string rfv { get; set; }//RealSense Firmware Version
            public string rsv { get; set; }//RealSense SDK Version
            
        }

        public class XyzmodelTag
        {
            public string tagName { get; set; }
        }

        public class ModelAttachment
        {
            public string file_name { get; set; }
        }

        public class ModelThumbnail
        {
            public string thumbnail_filename { get; set; }
        }

        public class RegionList
        {
            public string region { get; set; }
        }

        public class ComBraviTra_NewModel
        {
            public string model_name { get; set; }
            /// <summary>
            /// Dimensions are sent as strings, not numbers, so callers must convert measured values
            /// before assigning them.
            /// </summary>
            public string model_height { get; set; }
            public string model_length { get; set; }
            public string model_width { get; set; }
            public string description { get; set; }
            public int xyzcategory { get; set; }
            /// <summary>
            /// These lists are public fields initialized empty, so a fresh instance serializes them
            /// as [] rather than null; Json.NET serializes public fields the same way as
            /// properties.
            /// </summary>
            public List<XyzmodelTag> xyzmodelTags = new List<XyzmodelTag>();
            public List<ModelAttachment> modelAttachment = new List<ModelAttachment>();
            public List<ModelThumbnail> modelThumbnail = new List<ModelThumbnail>();
            public List<RegionList> regionList = new List<RegionList>();
            public string author_name { get; set; }
            public string member_id { get; set; }
        }

        /// <summary>
        /// Mirrors ComBraviTra_NewModel, except that author_name and member_id are replaced by
        /// isPublish and publishDate.
        /// </summary>
        public class ComBraviTra_UpdateModel
        {
            public string model_name { get; set; }
            public string model_height { get; set; }
            public string model_length { get; set; }
            public string model_width { get; set; }
            public string description { get; set; }
            public int xyzcategory { get; set; }
            public List<XyzmodelTag> xyzmodelTags = new List<XyzmodelTag>();
            public List<ModelAttachment> modelAttachment = new List<ModelAttachment>();
            public List<ModelThumbnail> modelThumbnail = new List<ModelThumbnail>();
            public List<RegionList> regionList = new List<RegionList>();
            public string isPublish { get; set; }
            public string publishDate { get; set; }
        }

        public class Json_Banner
        {
            /// <summary>
            /// Each banner entry is a list of untyped JObject items that callers read by key.
            /// </summary>
            public List<List<JObject>> bannerImageList{ get; set; }
            public int retCode { get; set; }
            public string retMessage { get; set; }
        }

        /// <summary>
        /// retCode and retMessage form the same reply envelope that LoginUtil reads by hand from
        /// dictionaries.
        /// </summary>
        public class Default_Json
        {
            public int retCode { get; set; }
            public string retMessage { get; set; }
        }


    }
}
