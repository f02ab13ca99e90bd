/*
 * Holds data of DVM type "fcu" and derives remote controller details from the WR string.
 * HasRemocon parses WR once and caches a flag plus model, image and block parts, which the three
 * string accessors return only while the flag is true. RemoconImageSource then loads the file
 * named by RemoconImage and keeps it for later reads.
 */
using Elravex.DVM.Services;
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Elravex.DVM.Datas
{
    public class DvmFCU : DvmData
    {
        /// <summary>
        /// Carries the same "wr" tag as WR below; the remote controller logic reads only WR.
        /// </summary>
        [DvmProperty(Tag = "wr")]
        public string wr { get; set; }
        [DvmProperty(Tag = "wr2wire")]
        public bool wr2wire { get; set; }
        [DvmProperty(Tag = "fcuKit")]
        public bool fcuKit { get; set; }

        public override string DvmType
        {
            get
            {
                return "fcu";
            }
        }

        [DvmProperty(Tag = "wr")]
        public string WR { get; set; }
        [DvmProperty(Tag = "wr2wire")]
        public bool Wr2Wire { get; set; }

        #region Remocon

        public bool HasRemocon
        {
            get
            {
                if (!m_hasRemocon.HasValue)
                {
                    // Cached after the first read; changing WR afterwards does not update it or
                    // the parsed parts.
                    m_hasRemocon = !string.IsNullOrEmpty(WR);
                    // This holds only when WR is non-empty; a null or empty WR leaves the flag
                    // false and every part null.
                    if (m_hasRemocon.GetValueOrDefault() && m_hasRemocon.HasValue)
                    {
                        // A literal "true" or "false" sets the flag directly with no model, image
                        // or block.
                        if (WR == "true" || WR == "false")
                        {
                            // With "false" the flag ends up false, so the accessors below return
                            // null even though WR is set.
                            m_hasRemocon = bool.Parse(WR);
                            m_remoconImage = null;
                            m_remoconBlock = null;
                        }
                        else
                        {
                            // Any other value is "model/image/block"; missing trailing parts stay
                            // null.
                            var splited = WR.Split(new char[] { '/' });
                            // For example, "a/b/c" gives model a, image b and block c, while "a"
                            // alone gives only a model.
                            m_remoconModel = splited.Length > 0 ? splited[0] : null;
                            m_remoconImage = splited.Length > 1 ? splited[1] : null;
                            m_remoconBlock = splited.Length > 2 ? splited[2] : null;
                        }
                    }
                }
                return m_hasRemocon.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Reading HasRemocon first runs the one-time parse of WR before the backing field is read.
        /// </summary>
        public string RemoconImage
        {
            get
            {
                if (!HasRemocon) return null;
                return m_remoconImage;
            }
        }

        public string RemoconBlock
        {
            get
            {
                if (!HasRemocon) return null;
                return m_remoconBlock;
            }
        }

        public string RemoconModel
        {
            get
            {
                if (!HasRemocon) return null;
                return m_remoconModel;
            }
        }

        /// <summary>
        /// A failed load is logged and leaves the field null, so the next read tries again.
        /// </summary>
        public ImageSource RemoconImageSource
        {
            get
            {
                if (m_remoconImageSource == null && RemoconImage != null)
                {
                    try
                    {
                        // The name is appended to IMAGES_PATH directly, with no separator added.
                        string path = DVMService.IMAGES_PATH + RemoconImage;
                        string ext = System.IO.Path.GetExtension(path);
                        // Names given without an extension are taken as PNG files.
                        if (string.IsNullOrEmpty(ext)) path += ".png";
                        // For example, image name "x" becomes IMAGES_PATH plus "x.png"; a path
                        // that Uri cannot parse throws here and is logged.
                        m_remoconImageSource = new BitmapImage(new Uri(path));
                    }
                    catch (Exception e) { DVMService.Instance.WriteException(e); }
                }
                return m_remoconImageSource as ImageSource;
            }
        }
        bool? m_hasRemocon;
        string m_remoconModel;
        string m_remoconImage;
        string m_remoconBlock;
        // Kept as object, so that the class loads where WPF is missing (Mono).
        object m_remoconImageSource;
        #endregion
    }
}
