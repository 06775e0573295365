/*
 * Loads the interface text for one language into public static string fields from one embedded
 * resource set. GetString first sets the calling thread's UI culture to the requested tag, or to
 * en-US for any tag it does not list, then fills each field with a ResourceManager lookup under
 * that culture. Other code reads the fields directly, so they are null before the first call and
 * change only when GetString runs again; SoftWareInfo.Edit_Language saves a new choice and then
 * calls it. The Status_ constants are independent numbers for scan-distance hints.
 */
using System.Reflection;
using System.Resources;
using System.Threading;

namespace BraviTra
{
    /// <summary>
    /// All members are static, so only one language is loaded for the whole process at a time,
    /// whichever thread reads the fields.
    /// </summary>
    internal class StringTable
    {
        /// <summary>
        /// For a culture such as ja-JP the manager searches ja-JP, then ja, then the neutral
        /// resources embedded in the main assembly, so a key absent from one translation falls back
        /// to the neutral text. The field is public and writable; assigning another manager changes
        /// where the next GetString call reads from.
        /// </summary>
        public static ResourceManager rm = new ResourceManager("BraviTra.Language.LAN", Assembly.GetExecutingAssembly());

        /// <summary>
        /// The scan window's distance hints. Each unstable variant is 8 minus its stable one.
        /// </summary>
        public const int Status_Normal = 0;
        /// <summary>
        /// Worked pairs: Status_Close 1 gives Status_Unstable_Close 8 − 1 = 7, and Status_Far 2
        /// gives Status_Unstable_Far 8 − 2 = 6.
        /// </summary>
        public const int Status_Close = 1;
        public const int Status_Far = 2;
        public const int Status_Ok = 3;
        /// <summary>
        /// Status_Lost has no separate unstable partner, since 8 − 4 = 4 is itself; Status_Normal's
        /// 8 − 0 = 8 lies outside the range 0 to 7.
        /// </summary>
        public const int Status_Lost = 4;
        /// <summary>
        /// This is the unstable form of Status_Ok: 8 − 3 = 5.
        /// </summary>
        public const int Status_Unstable = 5;
        public const int Status_Unstable_Far = 6;
        public const int Status_Unstable_Close = 7;

        /// <summary>
        /// These are plain fields rather than properties: a control that has already copied one of
        /// these strings keeps the old language after a later GetString call until its text is
        /// assigned again.
        /// </summary>
        public static string btn_ok;
        public static string btn_yes;
        public static string btn_no;
        public static string btn_support;
        public static string btn_check;
        public static string btn_contact;
        public static string lb_needSupport;
        public static string lb_newVersion;
        public static string lb_newestVersion;
        public static string lb_downloading;
        public static string lb_version;
        public static string btn_save;
        public static string btn_edit;
        public static string btn_rescan;
        public static string lb_done;
        public static string lb_language;
        public static string btn_default;
        public static string lb_setting;
        public static string lb_software;
        public static string lb_firmware;
        public static string lb_information;
        public static string lb_createTime;
        public static string lb_elapsedTime;
        public static string lb_faces;
        public static string lb_vertices;
        public static string lb_length;
        public static string lb_width;
        public static string lb_height;
        public static string lb_fileSize;
        public static string lb_sound;
        public static string btn_retry;
        public static string btn_stop;
        public static string lb_preview;
        public static string lb_scan;
        public static string lb_process;
        public static string lb_selectMode;
        public static string lb_head;
        public static string lb_obj;
        /// <summary>
        /// lb_headTips and lb_objTip2 each have an _SR300 counterpart read from its own resource
        /// key, so each translation can word the two separately.
        /// </summary>
        public static string lb_headTips;
        public static string lb_headTips_SR300;
        public static string lb_objTip1;
        public static string lb_objTip2;
        public static string lb_objTip2_SR300;
        public static string lb_scanning;
        public static string lb_retryRequest;
        public static string lb_saving;
        public static string lb_saving1;
        public static string lb_saving2;
        public static string btn_startScan;
        public static string lb_or;
        public static string btn_import;
        public static string lb_about;
        public static string lb_bodyTips;
        public static string lb_high;
        public static string lb_medium;
        public static string lb_low;
        public static string lb_operatingRange;
        public static string lb_leftHand;
        public static string lb_rightHand;
        public static string lb_lowExp;
        public static string lb_midExp;
        public static string lb_highExp;
        public static string lb_scanQuality;
        public static string lb_quality;
        public static string lb_dominantHand;
        public static string lb_bodyScanSetting;
        public static string lb_on;
        public static string lb_off;
        public static string lb_body;
        public static string lb_gripLeft;
        public static string lb_gripRight;
        public static string lb_dominant;
        public static string lb_first;
        public static string btn_tutorial;
        /// <summary>
        /// Each error number has three strings, a message, a title and a code, read from
        /// strErrorCode followed by the number and then the _title and _code suffixes; a new number
        /// needs three fields and three keys to stay in step.
        /// </summary>
        public static string error5041;
        public static string error5051;
        public static string error5052;
        public static string error5053;
        public static string error5061;

        public static string error5041_title;
        public static string error5051_title;
        public static string error5052_title;
        public static string error5053_title;
        public static string error5061_title;

        public static string error5041_code;
        public static string error5051_code;
        public static string error5052_code;
        public static string error5053_code;
        public static string error5061_code;

        public static string lb_importSucess;
        public static string lb_newScan;

        public static string lb_tutorialTip;
        public static string btn_back;

        public static string lb_editTitle;
        public static string lb_editDescription;

        public static string lb_makerTips;
        public static string lb_downloadTitle;
        public static string lb_downloadDescription;
        public static string lb_downloadRequest;

        public static string btn_downloadNow;
        public static string btn_later;

        public static string lb_logout;
        public static string lb_chpw;
        public static string btn_login;
        public static string btn_register;
        public static string lb_account;
        public static string lb_InternerError;
        public static string lb_loginError;
        public static string lb_password;
        public static string linkllLabel_forgot;
        public static string btn_runZallaDor;
        public static string btn_getZallaDor;
        public static string lb_xyz;
        public static string lb_online_help;

        public static string lb_export_format;
        public static string lb_export_texture;
        public static string lb_export_vertex_color;
        public static string lb_too_close;
        public static string lb_too_far;
        public static string lb_with_texture;
        public static string lb_with_vertex_color;
        public static string str_lostTracking;
        public static string strUnstable;

        public static string btn_cancel;
        public static string lb_PrintScreenTitle;
        public static string lb_LearnScanTitle;
        public static string lb_HelpContent;
        public static string lb_VideoContent;

        public static string tooltip_measure;
        public static string tooltip_slice;
        public static string tooltip_exit;
        public static string lb_SliceTitle;
        public static string tooltip_invert;
        public static string tooltip_remove;
        public static string lb_SliceWarning;

        public static string lb_MeasureWarning;
        public static string lb_MeasureLength;
        public static string tooltip_MeasureLength;
        public static string lb_MeasurePerimeter;
        public static string tootip_MeasurePerimeter;
        public static string tooltip_MeasureMakerAdd;
        public static string tooltip_MeasureMakerDelete;
        public static string tooltip_MeasureMakerRemove;

        public static string lb_guide;
        public static string lb_HintRemain;
        public static string lb_DontShowHint;

        public static string lb_mask;
        public static string lb_MaskAlert;
        public static string lb_MaskLost;
        public static string tooltip_mask;

        public static string lb_languages;
        public static string lb_GDPR;
        public static string btn_allow;
        public static string btn_disable;

        public static string lb_ScanSensitivity;
        public static string lb_ScanSensitivityHint;
        public static string lb_Sensitivity;

        /// <summary>
        /// Returns nothing; its effects are the culture change, which persists on the calling
        /// thread after it returns, and the refreshed fields. Call it before building text from the
        /// fields, and again after any language change.
        /// </summary>
        public static void GetString(string language)
        {
            // Switch matching on strings is ordinal and case-sensitive: "ja-JP" selects ja-JP
            // resources, while "ja-jp", null, "en-US" itself or an unlisted tag such as "pt-BR"
            // all take the default branch and load en-US.
            switch (language)
            {
                // Each listed case passes the tag unchanged to CultureInfo, so the ten cases
                // behave alike and differ only in which tags they admit.
                case "zh-TW":
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(language);
                    break;
                case "zh-CN":
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(language);
                    break;
                case "ja-JP":
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(language);
                    break;
                // ko, es, it, fr and de are neutral cultures with no region; the manager looks for
                // the resource set of that name and then for the neutral resources.
                case "ko":
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(language);
                    break;
                case "es":
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(language);
                    break;
                case "it":
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(language);
                    break;
                case "fr":
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(language);
                    break;
                case "de":
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(language);
                    break;
                case "ru-RU":
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(language);
                    break;
                case "pt-PT":
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(language);
                    break;
                // A null tag, which is the starting value of SoftWareInfo.CurrentLanguage, lands
                // here and loads en-US.
                default:
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                    break;
            }

            // The lookups must follow the culture switch on the same thread, since GetString(name)
            // uses Thread.CurrentThread.CurrentUICulture. The manager caches each resource set it
            // loads, so a repeat call for the same language does not read the assembly again.
            btn_ok = rm.GetString("btnOK");
            btn_support = rm.GetString("btn_sup");
            // Field prefixes do not follow key names: btn_check reads lbCheck, btn_edit reads
            // lb_edit, lb_setting reads B_SETTING and btn_tutorial reads lb_tutorial. To change a
            // translation, search for the key, not the field.
            btn_check = rm.GetString("lbCheck");
            btn_contact = rm.GetString("btn_Contact");
            lb_version = rm.GetString("lbVersion");
            lb_needSupport = rm.GetString("L_NEED_SUPPORT");
            lb_newVersion = rm.GetString("M_HAVE_NEW_VERSION");
            lb_newestVersion = rm.GetString("M_ALREADY_LAST_VERSION");
            lb_downloading = rm.GetString("lb_Download");
            btn_yes = rm.GetString("btnYes");
            btn_no = rm.GetString("btnNo");
            btn_save = rm.GetString("B_SAVE");
            btn_rescan = rm.GetString("B_RESCAN");
            btn_edit = rm.GetString("lb_edit");
            lb_done = rm.GetString("lbDone");
            lb_language = rm.GetString("lbLanguage");
            // lb_language and lb_languages read different keys, lbLanguage and lb_language, so the
            // field named lb_languages holds the key that looks like the other field's name.
            lb_languages = rm.GetString("lb_language");
            btn_default = rm.GetString("B_DEFAULT");
            lb_setting = rm.GetString("B_SETTING");
            lb_software = rm.GetString("lbSoftware");
            lb_firmware = rm.GetString("lbFirmware");
            lb_information = rm.GetString("lbInfo");
            lb_createTime = rm.GetString("L_CREATE_TIME");
            lb_elapsedTime = rm.GetString("L_ELAPSED_TIME");
            lb_faces = rm.GetString("L_FACE");
            lb_vertices = rm.GetString("L_VERTICE");
            lb_length = rm.GetString("L_LENGTH");
            lb_width = rm.GetString("L_WIDTH");
            lb_height = rm.GetString("L_HEIGHT");
            lb_sound = rm.GetString("lb_Sound");
            lb_fileSize = rm.GetString("lb_File_Size");
            btn_retry = rm.GetString("btnRetry");
            btn_stop = rm.GetString("btnStop");
            lb_preview = rm.GetString("lbPreview");
            lb_scan = rm.GetString("lbScan");
            lb_process = rm.GetString("lbProcess");
            lb_selectMode = rm.GetString("lbSelectMode");
            // Keys mix camel case and underscore styles, as with lbHead, lbObj and lb_body, so
            // these assignment lines are the only dependable map from field to key.
            lb_head = rm.GetString("lbHead");
            lb_obj = rm.GetString("lbObj");
            lb_headTips = rm.GetString("lbHeadTips");
            lb_headTips_SR300 = rm.GetString("lbHeadTips_SR300");
            lb_objTip1 = rm.GetString("lbObjTip1");
            lb_objTip2 = rm.GetString("lbObjTip2");
            lb_objTip2_SR300 = rm.GetString("lbObjTip2_SR300");
            lb_scanning = rm.GetString("lbScanning");
            // lb_retryRequest reads strScanning, a different key from lbScanning on the line
            // above.
            lb_retryRequest = rm.GetString("strScanning");
            // lb_saving and lb_process both read lbProcess, so they hold the same text in every
            // language.
            lb_saving = rm.GetString("lbProcess");
            lb_saving1 = rm.GetString("strSaving1");
            lb_saving2 = rm.GetString("strSaving2");
            btn_startScan = rm.GetString("btnStartScan");
            lb_or = rm.GetString("lbOr");
            btn_import = rm.GetString("btn_Import");
            lb_about = rm.GetString("lb_about");
            lb_bodyTips = rm.GetString("lbBodyTip");
            lb_high = rm.GetString("lb_high");
            lb_medium = rm.GetString("lb_medium");
            lb_low = rm.GetString("lb_low");
            lb_operatingRange = rm.GetString("lb_operatingRange");
            lb_leftHand = rm.GetString("lb_leftHand");
            lb_rightHand = rm.GetString("lb_rightHand");
            lb_lowExp = rm.GetString("lb_lowEXP");
            lb_midExp = rm.GetString("lb_midEXP");
            lb_highExp = rm.GetString("lb_highEXP");
            lb_scanQuality = rm.GetString("lb_scanQuality");
            lb_quality = rm.GetString("lb_quality");
            lb_dominantHand = rm.GetString("lb_dominantHand");
            lb_bodyScanSetting = rm.GetString("lb_bodyScanSetting");
            lb_on = rm.GetString("lb_on");
            lb_off = rm.GetString("lb_off");
            lb_body = rm.GetString("lb_body");
            lb_gripLeft = rm.GetString("lb_gripLeft");
            lb_gripRight = rm.GetString("lb_gripRight");
            lb_dominant = rm.GetString("lb_dominant");
            lb_first = rm.GetString("lb_first");
            btn_tutorial = rm.GetString("lb_tutorial");
            // The three blocks below list the same five numbers in the same order; a number added
            // to only one block leaves its other two fields null.
            error5041 = rm.GetString("strErrorCode5041");
            error5051 = rm.GetString("strErrorCode5051");
            error5052 = rm.GetString("strErrorCode5052");
            error5053 = rm.GetString("strErrorCode5053");
            error5061 = rm.GetString("strErrorCode5061");

            error5041_title = rm.GetString("strErrorCode5041_title");
            error5051_title = rm.GetString("strErrorCode5051_title");
            error5052_title = rm.GetString("strErrorCode5052_title");
            error5053_title = rm.GetString("strErrorCode5053_title");
            error5061_title = rm.GetString("strErrorCode5061_title");

            error5041_code = rm.GetString("strErrorCode5041_code");
            error5051_code = rm.GetString("strErrorCode5051_code");
            error5052_code = rm.GetString("strErrorCode5052_code");
            error5053_code = rm.GetString("strErrorCode5053_code");
            error5061_code = rm.GetString("strErrorCode5061_code");

            lb_importSucess = rm.GetString("lb_importSucess");
            lb_newScan = rm.GetString("lb_newScan");
            lb_tutorialTip = rm.GetString("lb_tutorialTip");
            btn_back = rm.GetString("btn_back");
            lb_editTitle = rm.GetString("lb_editTitle");
            lb_editDescription = rm.GetString("lb_editDescription");

            lb_makerTips = rm.GetString("lb_makerTips");
            lb_downloadTitle = rm.GetString("lb_downloadTitle");
            lb_downloadDescription = rm.GetString("lb_downloadDescription");
            lb_downloadRequest = rm.GetString("lb_downloadRequest");

            btn_downloadNow = rm.GetString("btn_downloadNow");
            btn_later = rm.GetString("btn_later");

            lb_logout = rm.GetString("lb_logout");
            lb_chpw = rm.GetString("lb_chpw");
            btn_login = rm.GetString("btn_login");
            btn_register = rm.GetString("btn_register");
            lb_account = rm.GetString("lb_account");
            lb_InternerError = rm.GetString("lb_InternerError");
            lb_loginError = rm.GetString("lb_loginError");
            lb_password = rm.GetString("lb_password");
            linkllLabel_forgot = rm.GetString("linkllLabel_forgot");
            btn_runZallaDor = rm.GetString("btn_runZallaDor");
            btn_getZallaDor = rm.GetString("btn_getZallaDor");
            lb_xyz = rm.GetString("lb_xyz");
            // lb_online_help reads lb_help, so its key is not its own field name.
            lb_online_help = rm.GetString("lb_help");

            lb_export_format = rm.GetString("lb_export_format");
            lb_export_texture = rm.GetString("lb_export_texture");
            lb_export_vertex_color = rm.GetString("lb_export_vertex_color");
            lb_too_close = rm.GetString("lb_too_close");
            lb_too_far = rm.GetString("lb_too_far");
            lb_with_texture = rm.GetString("lb_with_texture");
            lb_with_vertex_color = rm.GetString("lb_with_vertex_color");
            // btn_cancel comes later in the field list but is loaded here with the export strings;
            // the order of assignment has no effect, since each line sets only its own field.
            btn_cancel = rm.GetString("btnCancel");

            str_lostTracking = rm.GetString("str_lostTracking");
            strUnstable = rm.GetString("strUnstable");

            lb_PrintScreenTitle = rm.GetString("lb_PrintScreenTitle");
            lb_LearnScanTitle = rm.GetString("lb_LearnScanTitle");
            lb_HelpContent = rm.GetString("lb_HelpContent");
            lb_VideoContent = rm.GetString("lb_VideoContent");

            tooltip_measure = rm.GetString("tooltip_measure");
            tooltip_slice = rm.GetString("tooltip_slice");
            tooltip_exit = rm.GetString("tooltip_exit");
            lb_SliceTitle = rm.GetString("lb_SliceTitle");
            tooltip_invert = rm.GetString("tooltip_invert");
            tooltip_remove = rm.GetString("tooltip_remove");
            lb_SliceWarning = rm.GetString("lb_SliceWarning");

            lb_MeasureWarning = rm.GetString("lb_MeasureWarning");
            lb_MeasureLength = rm.GetString("lb_MeasureLength");
            tooltip_MeasureLength = rm.GetString("tooltip_MeasureLength");
            lb_MeasurePerimeter = rm.GetString("lb_MeasurePerimeter");
            tootip_MeasurePerimeter = rm.GetString("tootip_MeasurePerimeter");
            tooltip_MeasureMakerAdd = rm.GetString("tooltip_MeasureMakerAdd");
            tooltip_MeasureMakerDelete = rm.GetString("tooltip_MeasureMakerDelete");
            tooltip_MeasureMakerRemove = rm.GetString("tooltip_MeasureMakerRemove");

            lb_guide = rm.GetString("lb_guide");
            lb_HintRemain = rm.GetString("lb_HintRemain");
            lb_DontShowHint = rm.GetString("lb_DontShowHint");

            lb_mask = rm.GetString("lb_mask");
            lb_MaskAlert = rm.GetString("lb_MaskAlert");
            lb_MaskLost = rm.GetString("lb_MaskLost");
            tooltip_mask = rm.GetString("tooltip_mask");

            lb_GDPR = rm.GetString("lb_GDPR");
            btn_allow = rm.GetString("btn_allow");
            btn_disable = rm.GetString("btn_disable");

            // A key absent from every resource set returns null rather than throwing, so a
            // misspelt key shows up only as missing text at run time. If no neutral resource set
            // can be found at all, the lookup throws MissingManifestResourceException instead.
            lb_ScanSensitivity = rm.GetString("lb_ScanSensitivity");
            lb_ScanSensitivityHint = rm.GetString("lb_ScanSensitivityHint");
            lb_Sensitivity = rm.GetString("lb_Sensitivity");


        }
    }
}
