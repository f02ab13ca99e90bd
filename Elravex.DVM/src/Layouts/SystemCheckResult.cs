/*
 * Parses system check results from two sources and can write one kind back out. SystemCheckResult
 * is one row: name, limit value, measured value, result level, description and a list of handle
 * ids. It is filled either from a '^'-delimited text record or from the attributes of an XML
 * element, and WriteXml emits those same attributes. Its Color turns the result level into a
 * display brush. ControlSystemCheckResult builds one record from each child element of a
 * layoutCheck XML document.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;

namespace Elravex.DVM.Layouts
{
    public class SystemCheckResult
    {
        public string Name { get; set; }
        public string LimitValue { get; set; }
        public string ResultValue { get; set; }
        public string Result { get; set; }
        /// <summary>
        /// A new brush is built on every read. Matching is exact and case-sensitive, so any other
        /// value, null included, gives black.
        /// </summary>
        public SolidColorBrush Color
        {
            get
            {
                Color col = Colors.Black;
                if (Result == "ERROR")
                    col = Colors.Red;
                else if (Result == "WARNING")
                    col = Colors.Orange;
                else if (Result == "INFO")
                    col = Colors.Blue;
                return new SolidColorBrush(col);
            }
        }
        public string Description { get; set; }
        public int[] HandleList { get; set; }

        public SystemCheckResult() { }
        /// <summary>
        /// Exactly six fields are required. With any other count the constructor returns early and
        /// every property stays null, which is how ReadResults drops the record. For example,
        /// "A^1^2^INFO^d^5/7" gives Name "A" and HandleList [5, 7].
        /// </summary>
        public SystemCheckResult(string result)
        {
            string[] strs = result.Trim().Split('^');
            if (strs.Length != 6) return;
            this.Name = strs[0];
            this.LimitValue = strs[1];
            this.ResultValue = strs[2];
            this.Result = strs[3];
            this.Description = strs[4];

            this.ParseHandles(strs[5]);
        }

        public void ReadXml(XElement elem)
        {
            this.Name = DvmData.ReadProp<string>(elem, "title", "");
            this.LimitValue = DvmData.ReadProp<string>(elem, "lval", "");
            this.ResultValue = DvmData.ReadProp<string>(elem, "cval", "");
            this.Result = DvmData.ReadProp<string>(elem, "result", "");
            this.Description = DvmData.ReadProp<string>(elem, "desc", "");
            // The "" default means a missing handle attribute goes to ParseHandles as an empty
            // string, which yields an empty array rather than null.
            var handleList = DvmData.ReadProp<string>(elem, "handle", "");
            this.ParseHandles(handleList);
        }

        /// <summary>
        /// Ids are separated by '/'. Tokens that fail to parse become -1, and every negative value
        /// is then filtered out, so "5//x/7" gives [5, 7]. Null input leaves HandleList as it was.
        /// </summary>
        private void ParseHandles(string handles)
        {
            if (handles == null)
                return;

            string[] strHandles = handles.Split('/');
            this.HandleList = strHandles.Select(o_ =>
            {
                int id = -1;
                if (int.TryParse(o_, out id)) return id;
                return -1;
            }).Where(o_ => o_ > -1).ToArray();
        }

        public XElement WriteXml(XNamespace dvm)
        {
            string handles = "";
            // Handles are joined with '/', the separator ParseHandles splits on, and a null list
            // is written as an empty attribute.
            if (this.HandleList != null)
                handles = string.Join("/", this.HandleList.Select(o_ => o_.ToString()));
            XElement elem = new XElement(dvm + "result",
                new XAttribute("title", Name??""),
                new XAttribute("lval", LimitValue??""),
                new XAttribute("cval", ResultValue??""),
                new XAttribute("result", Result??""),
                new XAttribute("desc", Description??""),
                new XAttribute("handle", handles??""));
            return elem;
        }

        //정상^
        //1000^
        //1000^
        //INFO^
        //해당항목에 대한 프로퍼티 설정이 정상입니다^
        //502/510/516/531/542/550/558/563/568/573/583/588/627/633/647/661/673
        public static List<SystemCheckResult> ReadResults(string resultList)
        {
            // Empty segments, such as one after a trailing '|', are skipped before parsing.
            // Records whose Name is still null are removed afterwards.
            string[] resArr = resultList.Trim().Split('|');
            var results = resArr.Where(o_ => !string.IsNullOrEmpty(o_)).Select(o_ => new SystemCheckResult(o_)).Where(o_ => o_.Name != null).ToList();
            return results;
        }
    }

    public class ControlSystemCheckResult
    {
        public string ResultType { get; set; }
        public int ID { get; set; }
        public string Message { get; set; }
        public string Result { 
            get 
            {
                // The element tag name, such as pass, review or reject in the sample, is passed to
                // StringService.TR.
                return StringService.TR(this.ResultType);
            } 
        }

        //<?xml version="1.0" ?>
        //<layoutCheck xmlns="http://www.quavilor.com">
        //    <pass>4</pass>
        //    <review>
        //        <display id="300">Design rule (에러 메시지)</display>
        //        <textinput id="50001">텍스트가 입력되지 않았습니다.</textinput>
        //    </review>
        //    <reject>
        //        <hotpartfail id="1">Hot Part 부품이 없습니다.</hotpartfail>
        //    </reject>
        //</layoutCheck>

        public static List<ControlSystemCheckResult> ReadResults(string strResult)
        {
            List<ControlSystemCheckResult> res = new List<ControlSystemCheckResult>();
            XNamespace ns = "http://www.quavilor.com";
            // This throws on malformed XML. If no layoutCheck element exists at any depth, an
            // empty list is returned.
            XDocument xdoc = XDocument.Parse(strResult);

            XElement xelem = xdoc.Descendants(ns + "layoutCheck").FirstOrDefault();
            if (xelem != null)
            {
                ControlSystemCheckResult ret;
                // Only direct children become records. item.Value joins the text of all
                // descendants, so a review element holding two messages yields one record with
                // both texts run together.
                foreach (var item in xelem.Elements())
                {
                    ret = new ControlSystemCheckResult();
                    ret.ResultType = item.Name.LocalName;
                    ret.ID = XUtils.GetAttr<int>(item, "id", 0);
                    ret.Message = item.Value;
                    res.Add(ret);
                }
            }
            return res;
        }

        /// <summary>
        /// Returns Message, so list displays show the message text.
        /// </summary>
        public override string ToString()
        {
            return this.Message;
        }
    }
}
