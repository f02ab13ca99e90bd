/*
 * Holds one indoor unit's data, with each attribute-tagged property mapped to an XML tag through
 * DvmProperty. The WR, WR2, mtfc and wifi strings pack a model, an image and a block separated by
 * '/'. Each is parsed lazily by its Has* getter into private cache fields, and the Model, Image
 * and Block getters go through that getter, so they see parsed values and return null when the
 * string is empty. Pictures load on first request from DVMService.IMAGES_PATH, with failures
 * logged. Nothing in this class clears those caches, so a string changed after its first read
 * keeps its old parse.
 */
using Elravex.DVM.Models;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.ViewModels;
using System;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.IO;

namespace Elravex.DVM.Datas
{
    public class DvmInDoor : DvmData, IDvmInDoor
    {
        // The pictures are kept as object: a field of a WPF type would stop the class from
        // loading where WPF is missing (Mono).
        private bool? m_hasRemocon;
        private string m_remoconModel;
        private string m_remoconImage;
        private string m_remoconBlock;
        private object m_remoconImageSource;

        private bool? m_hasRemocon2;
        private string m_remoconModel2;
        private string m_remoconImage2;
        private string m_remoconBlock2;
        private object m_remoconImageSource2;

        /// <summary>
        /// Raw "ccap" value; CCap replaces it with CCapVT when it is not above 0.00001, while
        /// RealCCap returns it untouched.
        /// </summary>
        private double m_CCap;
        /// <summary>
        /// -1 means the line count is not yet known or could not be read from POWER.
        /// </summary>
        private int m_powerLineCount = -1;

        private bool? m_hasmtfc = null;
        private string m_mtfcModel = null;
        private string m_mtfcImage = null;
        private string m_mtfcBlock = null;
        private object m_mtfcImageSource;

        private bool? m_haswifi = null;
        private string m_wifiModel = null;
        private string m_wifiImage = null;
        private string m_wifiBlock = null;
        private object m_wifiImageSource;

        /// <summary>
        /// HCap starts at -1 so a unit whose hcap is never assigned reads as -1 rather than 0.
        /// </summary>
        public DvmInDoor()
        {
            HCap = -1;
        }
        [DvmProperty(Tag = "eevkit")]
        public bool EEVKit { get; set; }

        [DvmProperty(Tag = "ccap")]
        public double CCap 
        {
            get
            {
                // Example: m_CCap 0 and CCapVT 5.6 give 5.6, and m_CCap 7.1 gives 7.1; a negative
                // raw value also falls back to CCapVT.
                return m_CCap > 0.00001 ? m_CCap : CCapVT; 
            }
            set
            {
                m_CCap = value;
            }
        }

        public double RealCCap
        {
            get
            {
                return m_CCap;
            }
        }


        [DvmProperty(Tag = "ccapvt")]
        public double CCapVT { get; set; }

        [DvmProperty(Tag = "hcap")]
        public double HCap { get; set; }

        [DvmProperty(Tag = "power")]
        public string POWER { get; set; }

        public int PowerLineCount
        {
            get
            {
                // Example: POWER "1,3,220" splits into three fields, and field [1] "3" parses to
                // 3, which is cached. A non-numeric second field leaves -1, so the split is
                // retried on every read. Once a count is cached, later changes to POWER are not
                // reflected.
                if (m_powerLineCount == -1 && !string.IsNullOrEmpty(POWER))
                {
                    // POWER with no comma yields a single field, and the value then stays -1.
                    var split = POWER.Split(',');
                    int count = 0;
                    if (split.Length > 1 && int.TryParse(split[1], out count))
                        m_powerLineCount = count;
                    return m_powerLineCount;
                }
                return m_powerLineCount;
            }
        }

        public bool IsUsed
        {
            get
            {
                // Asked of the pipe layout on every read, so the result follows the current layout
                // and nothing is stored here.
                return OutDoorLayout.PipeLayout.IsInDoorUsed(this);
            }
        }

        public bool CanUse
        {
            get
            {
                return ! IsUsed;
            }
        }

        #region IW_InDoor

        [DvmProperty(Tag = "rmc1")]
        public int RMC1 { get; set; }

        [DvmProperty(Tag = "rmc2")]
        public int RMC2 { get; set; }

        [DvmProperty(Tag = "idMode")]
        public string idMode { get; set; }

        [DvmProperty(Tag = "cbrkName")]
        public string cbrkName { get; set; }

        [DvmProperty(Tag = "cbrk")]
        public string cbrk { get; set; }

        [DvmProperty(Tag = "mci")]
        public string mci { get; set; }

        /// <summary>
        /// Walks back from the end of mci to the last digit and parses everything before the
        /// trailing suffix. For example, "20A" gives "20", which is 20. Null, empty or digitless
        /// input fails to parse and yields 0. Parsing uses the current culture's number format.
        /// </summary>
        public double mci_value
        {
            get
            {
                double val;
                string str = mci ?? "";
                var length = str.Length;
                // When no digit is found, length stays the full length, so the whole string is
                // handed to TryParse.
                for (int i = length; i > 0; i--)
                {
                    if (char.IsNumber(str[i - 1]))
                    {
                        length = i;
                        break;
                    }
                }
                double.TryParse(str.Substring(0, length), out val);
                return val;
            }
        }

        /// <summary>
        /// Returns the text after the last digit. For example, "20A" has its last digit at index 1,
        /// so length is 2 and the result is "A". "20" has no suffix and gives "". A string with no
        /// digits also gives "", because length stays at the full length.
        /// </summary>
        public string mci_unit
        {
            get
            {
                string str = mci ?? "";
                int length = str.Length;
                for (int i = str.Length - 1; i >= 0; i--)
                {
                    if (char.IsNumber(str[i]))
                    {
                        length = i + 1;
                        break;
                    }
                }
                if (length == str.Length)
                    return "";
                return str.Substring(length);
            }
        }
        #endregion

        [DvmProperty(Tag = "heaterKit")]
        public bool heaterKit { get; set; }

        #region implement
        public override string Label
        {
            get
            {
                // Example: Name "IU1" with Model "M56" gives "IU1(M56)".
                return string.Format("{0}({1})", Name, Model);
            }
        }

        public override string DvmType
        {
            get
            {
                return "indoor";
            }
        }

        #endregion

        #region WR Method
        [DvmProperty(Tag = "wr")]
        public string WR { get; set; }
        [DvmProperty(Tag = "wr2wire")]
        public bool Wr2Wire { get; set; }
        [DvmProperty(Tag = "wrclass")]
        public string wrclass { get; set; }

        /// <summary>
        /// Parses WR once and caches the result. Null or empty means false. The exact strings
        /// "true" or "false" set the flag from that value and leave model, image and block null.
        /// Anything else counts as present and is split on '/'; for example, "RC1/rc1img/rc1blk"
        /// gives model RC1, image rc1img and block rc1blk, while "RC1" alone sets only the model.
        /// The comparison is case-sensitive, so "True" is taken as a model name.
        /// </summary>
        public bool HasRemocon
        {
            get
            {
                if (!m_hasRemocon.HasValue)
                {
                    m_hasRemocon = !string.IsNullOrEmpty(WR);
                    if (m_hasRemocon.Value)
                    {
                        if (WR == "true" || WR == "false")
                        {
                            m_hasRemocon = bool.Parse(WR);
                            m_remoconImage = null;
                            m_remoconBlock = null;
                        }
                        else
                        {
                            string[] split = WR.Split(new char[] { '/' });
                            m_remoconModel = split.Length > 0 ? split[0] : null;
                            m_remoconImage = split.Length > 1 ? split[1] : null;
                            m_remoconBlock = split.Length > 2 ? split[2] : null;
                        }
                    }
                }
                return m_hasRemocon.Value;
            }
        }

        public string RemoconImage
        {
            get
            {
                // Reading HasRemocon first makes sure WR has been parsed before the cached field
                // is returned.
                if (!HasRemocon)
                    return null;
                return m_remoconImage;
            }
        }

        public string RemoconBlock
        {
            get
            {
                if (!HasRemocon)
                    return null;
                return m_remoconBlock;
            }
        }

        public string RemoconModel
        {
            get
            {
                if (!HasRemocon)
                    return null;
                return m_remoconModel;
            }
        }

        public ImageSource RemoconImageSource
        {
            get
            {
                // Loads the picture once. A failed load leaves the field null, so every later read
                // retries the load and logs the exception again. A name with no extension gets
                // ".png", so "rc1img" becomes IMAGES_PATH + "rc1img.png". The joined path must
                // form an absolute URI, or the Uri constructor throws into the catch.
                if (m_remoconImageSource == null && RemoconImage != null)
                {
                    try
                    {
                        string imagePath = DVMService.IMAGES_PATH + RemoconImage;
                        string ext = Path.GetExtension(imagePath);
                        if (string.IsNullOrEmpty(ext))
                            imagePath += ".png";
                        m_remoconImageSource = new BitmapImage(new Uri(imagePath));
                    }
                    catch (Exception exc)
                    {
                        DVMService.Instance.WriteException(exc);
                    }
                }
                // The as-cast returns null when nothing has been loaded, so callers get null
                // rather than an exception.
                return m_remoconImageSource as ImageSource;
            }
        }
        #endregion

        #region WR2 Method

        [DvmProperty(Tag = "wr2")]
        public string WR2 { get; set;  }

        [DvmProperty(Tag = "wr2wire2")]
        public bool Wr2Wire2 { get; set; }

        [DvmProperty(Tag = "wr2class")]
        public string wr2class { get; set; }

        /// <summary>
        /// The sign fields are not parsed here; Dvm_P_Indoor copies them and writes wrsign to XML
        /// only when WR is also set, and wrsign2 only when WR2 is set.
        /// </summary>
        [DvmProperty(Tag = "wrsign")]
        public string wrsign { get; set; }

        [DvmProperty(Tag = "wrsign2")]
        public string wrsign2 { get; set; }

        /// <summary>
        /// Applies the same rules as HasRemocon to WR2, with separate cache fields, so the two
        /// remote slots never share parsed values.
        /// </summary>
        public bool HasRemocon2
        {
            get
            {
                if (!m_hasRemocon2.HasValue)
                {
                    m_hasRemocon2 = !string.IsNullOrEmpty(WR2);
                    if (m_hasRemocon2.Value)
                    {
                        if (WR2 == "true" || WR2 == "false")
                        {
                            m_hasRemocon2 = bool.Parse(WR2);
                            m_remoconImage2 = null;
                            m_remoconBlock2 = null;
                        }
                        else
                        {
                            string[] split = WR2.Split(new char[] { '/' });
                            m_remoconModel2 = split.Length > 0 ? split[0] : null;
                            m_remoconImage2 = split.Length > 1 ? split[1] : null;
                            m_remoconBlock2 = split.Length > 2 ? split[2] : null;
                        }
                    }
                }
                return m_hasRemocon2.Value;
            }
        }

        public string RemoconImage2
        {
            get
            {
                if (!HasRemocon2)
                    return null;
                return m_remoconImage2;
            }
        }

        public string RemoconBlock2
        {
            get
            {
                if (!HasRemocon2)
                    return null;
                return m_remoconBlock2;
            }
        }

        public string RemoconModel2
        {
            get
            {
                if (!HasRemocon2)
                    return null;
                return m_remoconModel2;
            }
        }

        public ImageSource RemoconImageSource2
        {
            get
            {
                // Shares the loading rules of RemoconImageSource: one successful load is kept,
                // while a failure is logged and retried on the next read.
                if (m_remoconImageSource2 == null && RemoconImage2 != null)
                {
                    try
                    {
                        string imagePath = DVMService.IMAGES_PATH + RemoconImage2;
                        string ext = Path.GetExtension(imagePath);
                        if (string.IsNullOrEmpty(ext))
                            imagePath += ".png";
                        m_remoconImageSource2 = new BitmapImage(new Uri(imagePath));
                    }
                    catch (Exception exc)
                    {
                        DVMService.Instance.WriteException(exc);
                    }
                }
                return m_remoconImageSource2 as ImageSource;
            }
        }
        #endregion

        #region MTFC Method
        [DvmProperty(Tag = "mtfc")]
        public string mtfc { get; set; }

        /// <summary>
        /// Unlike WR, mtfc has no "true"/"false" special case. Any non-empty string counts as
        /// present and is split on '/', so "true" becomes a model named "true" with no image or
        /// block.
        /// </summary>
        public bool HasMTFC
        {
            get
            {
                if (!m_hasmtfc.HasValue)
                {
                    m_hasmtfc = !string.IsNullOrEmpty(mtfc);
                    if (m_hasmtfc.Value)
                    {
                        string[] split = mtfc.Split(new char[] { '/' });
                        m_mtfcModel = split.Length > 0 ? split[0] : null;
                        m_mtfcImage = split.Length > 1 ? split[1] : null;
                        m_mtfcBlock = split.Length > 2 ? split[2] : null;
                    }
                }
                return m_hasmtfc.Value;
            }
        }

        public string MTFCImage
        {
            get
            {
                // Going through HasMTFC runs the parse on first use, so the field is filled before
                // it is read.
                if (!HasMTFC)
                    return null;
                return m_mtfcImage;
            }
        }

        public string MTFCBlock
        {
            get
            {
                if (!HasMTFC)
                    return null;
                return m_mtfcBlock;
            }
        }

        public string MTFCModel
        {
            get
            {
                if (!HasMTFC)
                    return null;
                return m_mtfcModel;
            }
        }

        public ImageSource MTFCImageSource
        {
            get
            {
                // Shares the loading rules of the remote pictures: an extension-less name gets
                // ".png", and a failure is logged, stays null and is retried next time.
                if (m_mtfcImageSource == null && MTFCImage != null)
                {
                    try
                    {
                        string imagePath = DVMService.IMAGES_PATH + MTFCImage;
                        string ext = Path.GetExtension(imagePath);
                        if (string.IsNullOrEmpty(ext))
                            imagePath += ".png";
                        m_mtfcImageSource = new BitmapImage(new Uri(imagePath));
                    }
                    catch (Exception exc)
                    {
                        DVMService.Instance.WriteException(exc);
                    }
                }
                return m_mtfcImageSource as ImageSource;
            }
        }
        #endregion

        #region wifi
        [DvmProperty(Tag = "wifi")]
        public string wifi { get; set; }

        /// <summary>
        /// Kept as a plain string and never parsed; Dvm_P_Indoor moves it to and from
        /// P_InDoor.WIFI_RMC and writes it to XML.
        /// </summary>
        [DvmProperty(Tag = "wifirmc")]
        public string wifirmc { get; set; }

        /// <summary>
        /// Parsed like mtfc: any non-empty wifi string is present and split on '/' into model,
        /// image and block, with missing parts left null.
        /// </summary>
        public bool HasWIFI
        {
            get
            {
                if (!m_haswifi.HasValue)
                {
                    m_haswifi = !string.IsNullOrEmpty(wifi);
                    if (m_haswifi.Value)
                    {
                        string[] split = wifi.Split(new char[] { '/' });
                        m_wifiModel = split.Length > 0 ? split[0] : null;
                        m_wifiImage = split.Length > 1 ? split[1] : null;
                        m_wifiBlock = split.Length > 2 ? split[2] : null;
                    }
                }
                return m_haswifi.Value;
            }
        }

        public string WIFIImage
        {
            get
            {
                if (!HasWIFI)
                    return null;
                return m_wifiImage;
            }
        }

        public string WIFIBlock
        {
            get
            {
                if (!HasWIFI)
                    return null;
                return m_wifiBlock;
            }
        }

        public string WIFIModel
        {
            get
            {
                if (!HasWIFI)
                    return null;
                return m_wifiModel;
            }
        }

        public ImageSource WIFIImageSource
        {
            get
            {
                // Shares the loading rules of the other pictures: the image is loaded on first
                // read, and a failure is logged and retried on later reads.
                if (m_wifiImageSource == null && WIFIImage != null)
                {
                    try
                    {
                        string imagePath = DVMService.IMAGES_PATH + WIFIImage;
                        string ext = Path.GetExtension(imagePath);
                        if (string.IsNullOrEmpty(ext))
                            imagePath += ".png";
                        m_wifiImageSource = new BitmapImage(new Uri(imagePath));
                    }
                    catch (Exception exc)
                    {
                        DVMService.Instance.WriteException(exc);
                    }
                }
                return m_wifiImageSource as ImageSource;
            }
        }
        #endregion
        /// <summary>
        /// Raises change notices for KEY_CAN_USE and KEY_IS_USED, because IsUsed and CanUse are
        /// recomputed from the pipe layout on each read and have no setter that could raise them.
        /// </summary>
        public override void InvokePropertyChangedAll()
        {
            InvokePropertyChanged(KEY_CAN_USE);
            InvokePropertyChanged(KEY_IS_USED);
        }
    }
}
