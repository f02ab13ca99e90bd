/*
 * Builds an equipment and price workbook from the project layout. It counts outdoor units, indoor
 * units, chillers, FCUs, accessories, piping parts and wiring controls found in the project XML,
 * resolves their ids to model names through database queries, and writes the counts into an Excel
 * template. OnExportPriceExcel drives the whole path and uses ToSqlListItem and ToSqlString to
 * build the comma-separated IN lists for its queries. Counts are gathered into two tables:
 * results, written to the first sheet with optional unit prices, and specResult, written to the
 * fourth sheet with borders. The Excel application is held in the _excelApplication field from its
 * creation until it is quit and disposed at the end of the export.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using System.Xml.Linq;

using Core;

using DVMPro.Resources;

using Infragistics.Win.UltraWinTabControl;

using LateBindingApi.Excel;
using LateBindingApi.Excel.Enums;

using LateBindingApi;
using DVMPro.Data;
using DataTable = System.Data.DataTable;

namespace DVMPro.Forms
{
    public partial class SalesMain : Form
    {
        /// <summary>
        /// Formats one value for an SQL IN list. A string that parses as a 64-bit integer under
        /// invariant culture is returned unchanged and unquoted; anything else goes through
        /// ToSqlString. For example "1024" yields 1024 and "-5" yields -5, while "AC-12" yields
        /// 'AC-12'. NumberStyles.Integer allows leading and trailing white space, so " 42 " also
        /// passes through unquoted with its spaces kept. A null value fails the parse and comes
        /// back as ''.
        /// </summary>
        private static string ToSqlListItem( string value )
        {
            long number;
            if ( long.TryParse( value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out number ) )
                return value;

            return ToSqlString( value );
        }

        /// <summary>
        /// Wraps a value in single quotes and doubles each embedded quote, so "A'B" becomes 'A''B'.
        /// A null value is treated as empty and yields ''.
        /// </summary>
        private static string ToSqlString( string value )
        {
            return "'" + ( value ?? string.Empty ).Replace( "'", "''" ) + "'";
        }

        /// <summary>
        /// Collects equipment counts from the project XML, maps ids to model names with database
        /// lookups, and saves a filled copy of the Export.xlsx template to targetPath. If the
        /// outdoor combination, outdoor, chiller or indoor lookups fail, the method shows a message
        /// box and returns before Excel is started. Failures of the must-accessory queries leave
        /// those sets null, and failures of the hydro, panel and naming queries leave those sets
        /// without tables. The steps run in a fixed order: layout XML is attached, counts are
        /// gathered, outdoor combinations are split into members, then names are resolved and rows
        /// are written.
        /// </summary>
        private void OnExportPriceExcel( string targetPath )
        {
            // One query string is reused for every database call below, and each call overwrites
            // it before use.
            string query = "";
            // The piping layout is always attached. The wiring layout is attached only when the
            // controller tab's appearance carries a non-null Tag. Both steps happen before the
            // pipingLayout and wiringLayout scans further down.
            AttachPipingLayoutXml();
            if ( ultraTabControl1.Tabs[ "controller" ].Appearance.Tag != null )
            {
                AttachWiringLayoutXml();
            }

            // Each record maps a key to a running count and is filled with the same pattern.
            // Dictionary.Add inserts the first occurrence, and the ArgumentException thrown for a
            // duplicate key is caught so the existing count is increased instead. Outdoor, indoor
            // and chiller records are keyed by dbid, FCUs by model name, and outdoor accessories
            // by accBCD.
            Dictionary<string, int> odRecord = new Dictionary<string, int>();
            Dictionary<string, int> cacRecord = new Dictionary<string, int>();
            Dictionary<string, int> idRecord = new Dictionary<string, int>();
            Dictionary<string, int> chillerRecord = new Dictionary<string, int>();
            Dictionary<string, int> fcuRecord = new Dictionary<string, int>();
            Dictionary<string, int> hydroAccessoryRecord = new Dictionary<string, int>();

            // Accessory and piping records use a pair as key. KeyValuePair compares both members
            // by value, so two elements with the same class code and accessory code, or the same
            // node type and model, land on one entry.
            Dictionary<KeyValuePair<string, string>, int> idAccessoryRecord = new Dictionary<KeyValuePair<string, string>, int>();
            Dictionary<KeyValuePair<string, string>, int> fcuAccessoryRecord = new Dictionary<KeyValuePair<string, string>, int>();
            Dictionary<KeyValuePair<string, string>, int> pipingMaterialRecord = new Dictionary<KeyValuePair<string, string>, int>();
            Dictionary<string, int> wiringMaterialRecord = new Dictionary<string, int>();

            //  OD
            foreach ( XElement element in XmlHandler.GetElementOfSpaceLayout().Descendants( XmlHandler.DvmNameSpace + "outdoor" ) )
            {
                // Every outdoor element is counted into two records. odRecord is later rewritten
                // by splitting combinations into their member units. cacRecord keeps the dbids as
                // they appear in the layout, for the specification sheet. Two outdoor elements
                // with dbid 100 give 100→2 in both records.
                try
                {
                    odRecord.Add( element.Attribute( "dbid" ).Value, 1 );
                }
                catch ( ArgumentException ae )
                {
                    odRecord[ element.Attribute( "dbid" ).Value ] = odRecord[ element.Attribute( "dbid" ).Value ] + 1;
                }

                try
                {
                    cacRecord.Add( element.Attribute( "dbid" ).Value, 1 );
                }
                catch ( ArgumentException ae )
                {
                    cacRecord[ element.Attribute( "dbid" ).Value ] = cacRecord[ element.Attribute( "dbid" ).Value ] + 1;
                }
            }

            // ID
            foreach ( XElement element in XmlHandler.GetElementOfSpaceLayout().Descendants( XmlHandler.DvmNameSpace + "indoor" ) )
            {
                try
                {
                    // Each indoor element counts once. These dbids also drive the must-accessory
                    // query and the indoor name lookup.
                    idRecord.Add( element.Attribute( "dbid" ).Value, 1 );
                }
                catch ( ArgumentException ae )
                {
                    idRecord[ element.Attribute( "dbid" ).Value ] = idRecord[ element.Attribute( "dbid" ).Value ] + 1;
                }
            }

            //  Chiller
            foreach ( XElement element in XmlHandler.GetElementOfSpaceLayout().Descendants( XmlHandler.DvmNameSpace + "chiller" ) )
            {
                // A missing qty attribute makes Value throw. A non-numeric qty makes
                // Convert.ToInt32 throw a FormatException, which this catch does not handle.
                try
                {
                    // The first chiller of a dbid takes its qty attribute, and each further
                    // element with the same dbid adds its own qty.
                    chillerRecord.Add( element.Attribute( "dbid" ).Value, Convert.ToInt32( element.Attribute( "qty" ).Value ) );
                }
                catch ( ArgumentException ae )
                {
                    chillerRecord[ element.Attribute( "dbid" ).Value ] = chillerRecord[ element.Attribute( "dbid" ).Value ] + Convert.ToInt32( element.Attribute( "qty" ).Value );
                }
            }

            // FCUs are counted by their modelNM attribute rather than a dbid, so their keys are
            // used directly as model names in the report, without a lookup.
            foreach ( XElement element in XmlHandler.GetElementOfSpaceLayout().Descendants( XmlHandler.DvmNameSpace + "fcu" ) )
            {
                try
                {
                    fcuRecord.Add( element.Attribute( "modelNM" ).Value, 1 );
                }
                catch ( ArgumentException ae )
                {
                    fcuRecord[ element.Attribute( "modelNM" ).Value ] = fcuRecord[ element.Attribute( "modelNM" ).Value ] + 1;
                }
            }

            foreach ( XElement element in XmlHandler.GetElementOfSpaceLayout().Descendants( XmlHandler.DvmNameSpace + "outdoorAccessory" ) )
            {
                string accBCD = element.Attribute( "accBCD" ).Value;
                // An outdoor accessory without accCnt counts as 1. When accCnt is present it must
                // be numeric, since Convert.ToInt32 throws on other text. Two elements with the
                // same accBCD and accCnt 2 and 3 sum to 5.
                int count = element.Attribute( "accCnt" ) == null ? 1 : Convert.ToInt32( element.Attribute( "accCnt" ).Value );

                try
                {
                    hydroAccessoryRecord.Add( accBCD, count );
                }
                catch ( ArgumentException ae )
                {
                    hydroAccessoryRecord[ accBCD ] = hydroAccessoryRecord[ accBCD ] + count;
                }
            }

            // These sequences are deferred, so each foreach or Any() below walks the layout again.
            IEnumerable<XElement> indoorAccessoryElements = XmlHandler.GetElementOfSpaceLayout().Descendants( XmlHandler.DvmNameSpace + "indoorAccessory" );
            IEnumerable<XElement> fcuAccessoryElements = XmlHandler.GetElementOfSpaceLayout().Descendants( XmlHandler.DvmNameSpace + "fcuAccessory" );

            // query2 becomes the comma-separated IN list of indoor dbids; for example, dbids 12
            // and A7 give 12,'A7'.
            string query2 = string.Empty;
            //  요구 부속품 정보 가져오기
            foreach ( KeyValuePair<string, int> indoorElement in idRecord )
            {
                if ( !string.IsNullOrEmpty( query2 ) )
                    query2 += ",";

                query2 += ToSqlListItem( indoorElement.Key );
            }

            // Both sets stay null when their query is not run or fails. The skipping checks below
            // test for that.
            DataSet preAllocatedMustAccessory_ID = null;
            DataSet preAllocatedMustAccessory_FCU = null;

            // Only must accessories with usable=0 for the indoor units placed in the layout are
            // fetched. With no indoor units, the query is not run at all.
            if ( !string.IsNullOrEmpty( query2 ) )
            {
                query = string.Format( @"Select indoorID, accClassBCD, accBCD From IndoorAccessory Where indoorID in ({0})
                                      And usable=0 And must=1;", query2 );

                try
                {
                    // Globals.DBHandler exposes one shared Command, so its parameter collection is
                    // emptied before each text query.
                    Globals.DBHandler.Command.Parameters.Clear();
                    preAllocatedMustAccessory_ID = Globals.DBHandler.GetDataSet( query );
                }
                catch ( Exception ) { }
            }


            // FCU must accessories are fetched for every fcuAccID, without filtering by the FCUs
            // in the layout. The query runs only when the layout has at least one fcuAccessory
            // element.
            if ( fcuAccessoryElements.Any() )
            {
                query = "Select fcuAccID, accClassBCD, accBCD From FCUAccessory Where usable=0 And must=1;";
                try
                {
                    Globals.DBHandler.Command.Parameters.Clear();
                    preAllocatedMustAccessory_FCU = Globals.DBHandler.GetDataSet( query );
                }
                catch ( Exception ) { }
            }

            // bInitialSetting is true only when the indoor must-accessory query ran and returned
            // at least one row. Otherwise no indoor accessory is skipped below.
            bool bInitialSetting = false;
            if ( preAllocatedMustAccessory_ID != null && preAllocatedMustAccessory_ID.Tables[ 0 ].Rows.Count > 0 )
            {
                bInitialSetting = true;
            }
            else
            {
                bInitialSetting = false;
            }

            foreach ( XElement accElement in indoorAccessoryElements )
            {
                // The accessory's parent element supplies the indoor dbid, so indoorAccessory
                // elements are expected directly under an element that carries dbid. The three
                // values form the filter for the must-accessory lookup.
                string IndoorNo = accElement.Parent.Attribute( "dbid" ).Value;
                string accClassBCD = accElement.Attribute( "accClassBCD" ).Value;
                string accBCD = accElement.Attribute( "accBCD" ).Value;

                int accCnt = 0;

                //  초기 설치 모드에서만 를 위한 Accessory 항목 생략
                if ( bInitialSetting )
                {

                    // An accessory whose indoor id, class code and code all match a returned must
                    // row is left out of the count entirely.
                    DataRow[] rows = preAllocatedMustAccessory_ID.Tables[ 0 ].Select( string.Format( "indoorID={0} AND accClassBCD={1} AND accBCD={2}", IndoorNo, accClassBCD, accBCD ) );
                    if ( rows.Count() > 0 )
                        continue;
                }

                // Here the accCnt attribute must exist, but a non-numeric value falls back to 1
                // instead of throwing, unlike the outdoor accessory count above.
                if ( !int.TryParse( accElement.Attribute( "accCnt" ).Value, out accCnt ) )
                {
                    accCnt = 1;
                }


                // Counts are merged across all indoor units by class and code. For example, the
                // same accessory on three units with accCnt 1 each ends as one entry with 3.
                KeyValuePair<string, string> item = new KeyValuePair<string, string>( accClassBCD, accBCD );
                try
                {
                    idAccessoryRecord.Add( item, accCnt );
                }
                catch ( ArgumentException ae )
                {
                    idAccessoryRecord[ item ] = idAccessoryRecord[ item ] + accCnt;
                }
            }

            // FCU Accessory Cnt 계산
            foreach ( XElement accElement in fcuAccessoryElements )
            {
                string accClassBCD = accElement.Attribute( "accClassBCD" ).Value;
                string accBCD = accElement.Attribute( "accBCD" ).Value;
                int accCnt = 0;

                if ( preAllocatedMustAccessory_FCU != null )
                {
                    // Unlike the indoor case, an FCU accessory is skipped when any must row shares
                    // its class and code, regardless of which FCU it belongs to. Here the values
                    // are quoted inside the filter expression.
                    DataRow[] rows = preAllocatedMustAccessory_FCU.Tables[ 0 ].Select( string.Format( "accClassBCD='{0}' AND accBCD='{1}'", accClassBCD, accBCD ) );
                    if ( rows.Count() > 0 )
                        continue;
                }

                if ( !int.TryParse( accElement.Attribute( "accCnt" ).Value, out accCnt ) )
                {
                    accCnt = 1;
                }


                KeyValuePair<string, string> item = new KeyValuePair<string, string>( accClassBCD, accBCD );
                try
                {
                    fcuAccessoryRecord.Add( item, accCnt );
                }
                catch ( ArgumentException ae )
                {
                    fcuAccessoryRecord[ item ] = fcuAccessoryRecord[ item ] + accCnt;
                }
            }

            //  Piping 자재물 목록 리스팅
            foreach ( XElement elementSpaceLayout in XmlHandler.XDocProj.Descendants( XmlHandler.DvmNameSpace + "pipingLayout" ) )
            {
                // Four node types are scanned inside every pipingLayout. Each counted model is
                // keyed by its node type, so the same model name under "joint" and "header" yields
                // two separate entries.
                string[] typeListMCUJoint = new string[] { "mcu", "joint", "header", "eevkit" };
                foreach ( string nodeType in typeListMCUJoint )
                {
                    foreach ( XElement manuElement in elementSpaceLayout.Descendants( XmlHandler.DvmNameSpace + nodeType ) )
                    {
                        // Joint elements are filtered twice: one without a model attribute is
                        // skipped, and so is one whose parent is a twoPortJoints element. Other
                        // node types are expected to carry model, since its Value is read
                        // unconditionally.
                        if ( string.Compare( manuElement.Name.LocalName, "joint", true ) == 0 )
                        {
                            XAttribute attr = manuElement.Attribute( "model" );
                            //  2 Port Joint의 경우 동일 모델명이 2번 기록되기 때문에 배제
                            if ( attr == null )
                                continue;

                            //  내부에 twoPortJoint가 기록되어 있는 경우에도 배제
                            if ( string.Compare( manuElement.Parent.Name.LocalName, "twoPortJoints", true ) == 0 )
                                continue;
                        }

                        string modelnm = manuElement.Attribute( "model" ).Value;

                        // A model string may hold several parts separated by '/', and each part is
                        // counted once. For example, a joint with model "J1/J2" adds 1 to (joint,
                        // J1) and 1 to (joint, J2).
                        string[] strSplit = modelnm.Split( '/' );
                        foreach ( string strModel in strSplit )
                        {
                            try
                            {
                                pipingMaterialRecord.Add( new KeyValuePair<string, string>( nodeType, strModel ), 1 );
                            }
                            catch ( ArgumentException ae )
                            {
                                pipingMaterialRecord[ new KeyValuePair<string, string>( nodeType, strModel ) ] = pipingMaterialRecord[ new KeyValuePair<string, string>( nodeType, strModel ) ] + 1;
                            }
                        }
                    }
                }
            }

            //  MCU 2 Ports Materials
            GetMCU2PortsMaterials( ref pipingMaterialRecord );

            //  Wiring
            foreach ( XElement elementSpaceLayout in XmlHandler.XDocProj.Descendants( XmlHandler.DvmNameSpace + "wiringLayout" ) )
            {
                // Each control under every wiringLayout is counted once by its model attribute.
                foreach ( XElement ControlElement in elementSpaceLayout.Descendants( XmlHandler.DvmNameSpace + "control" ) )
                {
                    string modelnm = ControlElement.Attribute( "model" ).Value;
                    // Four model names are excluded by case-insensitive comparison and never
                    // appear in the report, so two "dummy" controls add nothing. Every other
                    // control model is counted.
                    if ( string.Compare( modelnm, "Dummy", true ) != 0 &&
                        string.Compare( modelnm, "Outdoor Terminal Block", true ) != 0 &&
                        string.Compare( modelnm, "Chiller Terminal Block", true ) != 0 &&
                        string.Compare( modelnm, "R1/R2", true ) != 0 )
                    {
                        try
                        {
                            wiringMaterialRecord.Add( modelnm, 1 );
                        }
                        catch ( ArgumentException ae )
                        {
                            wiringMaterialRecord[ modelnm ] = wiringMaterialRecord[ modelnm ] + 1;
                        }
                    }
                }
            }

            // Each target string is built as a comma-separated IN list for one lookup query.
            // targetPipeMaterial holds the outdoor accessory codes.
            string targetOutdoor = "";
            string targetOutdoorSingle = "";
            string targetIndoor = "";
            string targetPipeMaterial = "";

            string targetECPName = "";
            string targetP1P2Name = "";
            string targetChiller = "";

            // Each DataSet starts empty with no tables and is replaced only when its query runs
            // and succeeds. The name loops below read Tables[0] of a set only while iterating a
            // non-empty record.
            DataSet requestModelNameOutdoor = new DataSet();
            DataSet requestModelNameOutdoorSingle = new DataSet();
            DataSet requestModelNameOutdoorCombi = new DataSet();
            DataSet requestModelNameIndoor = new DataSet();
            DataSet requestModelNameECPPanel = new DataSet();
            DataSet requestModelNameP1P2Panel = new DataSet();
            DataSet requestModelNameChiller = new DataSet();
            DataSet requestModelNameHydro = new DataSet();

            foreach ( KeyValuePair<string, int> item in odRecord )
            {
                if ( !string.IsNullOrEmpty( targetOutdoor ) )
                    targetOutdoor += ",";

                targetOutdoor += ToSqlListItem( item.Key );
            }
            foreach ( KeyValuePair<string, int> item in cacRecord )
            {
                if ( !string.IsNullOrEmpty( targetOutdoorSingle ) )
                    targetOutdoorSingle += ",";

                targetOutdoorSingle += ToSqlListItem( item.Key );
            }

            //  Request Outdoor & CAC DataSet
            if ( !string.IsNullOrEmpty( targetOutdoor ) )
            {
                // This returns one row for each OutdoorCombi entry whose mixOutdoorID is a listed
                // outdoor dbid with moduleBCD '01' in OutdoorDVM. Each row carries singleOutdoorID
                // and singleOutdoorCount. Other ids return no rows.
                query = string.Format(
                    @"Select b.mixOutdoorID,a.modelNM, b.singleOutdoorID, b.singleOutdoorCount From OutdoorDVM a 
                                Inner Join OutdoorCombi b On b.mixOutdoorID = a.outdoorID
                                Where a.outdoorID in ({0}) And a.moduleBCD='01';", targetOutdoor );

                // If this query fails, a message box is shown and the export stops before Excel is
                // started.
                try
                {
                    Globals.DBHandler.Command.Parameters.Clear();
                    requestModelNameOutdoorCombi = Globals.DBHandler.GetDataSet( query );
                }
                catch ( Exception ) { MessageBox.Show( "UNIT SEPARATION FAILED!" ); return; }
            }

            {
                // The split is collected first and applied afterwards, because odRecord cannot be
                // changed while it is being enumerated.
                List<KeyValuePair<string, int>> listidToBeReplaced = new List<KeyValuePair<string, int>>();
                List<string> listidFlaggedToRemove = new List<string>();
                if ( odRecord.Count > 0 )
                {
                    foreach ( var idRec in odRecord )
                    {
                        // Rows are matched by comparing mixOutdoorID as text with the dbid key.
                        var found = requestModelNameOutdoorCombi.Tables[ 0 ].AsEnumerable().Where( row => row[ "mixOutdoorID" ].ToString() == idRec.Key.ToString() );

                        int idCount = 0;
                        int totalCount = idRec.Value;
                        foreach ( var row in found )
                        {
                            string targetidID = row[ "singleOutdoorID" ].ToString();
                            string srcidCnt = row[ "singleOutdoorCount" ].ToString();

                            if ( !int.TryParse( srcidCnt, out idCount ) )
                                idCount = 1;

                            // Each member gets the combination's layout count times its
                            // singleOutdoorCount, with 1 used when that count is not an integer.
                            // For example, dbid 100 placed twice, with members 201×2 and 202×1,
                            // adds (201, 4) and (202, 2).
                            listidToBeReplaced.Add( new KeyValuePair<string, int>( targetidID, totalCount * idCount ) );
                        }

                        // Only combinations that produced at least one member row are removed. Ids
                        // without combination rows stay as they were.
                        if ( found.Count() > 0 )
                            listidFlaggedToRemove.Add( idRec.Key );
                    }
                }

                // targetOutdoor is cleared and rebuilt from odRecord after the split, so the name
                // lookup below asks for member ids rather than combination ids.
                targetOutdoor = string.Empty;
                foreach ( var idEntry in listidToBeReplaced )
                {
                    try
                    {
                        // A member that is already in odRecord has its count increased rather than
                        // duplicated. Continuing the example, with 201 also placed once on its
                        // own, odRecord ends as 201→5 and 202→2 once 100 is removed.
                        odRecord.Add( idEntry.Key, idEntry.Value );
                    }
                    catch ( ArgumentException ae )
                    {
                        odRecord[ idEntry.Key ] = odRecord[ idEntry.Key ] + idEntry.Value;
                    }
                }
                foreach ( var removeItem in listidFlaggedToRemove )
                    odRecord.Remove( removeItem );


                foreach ( KeyValuePair<string, int> item in odRecord )
                {
                    if ( !string.IsNullOrEmpty( targetOutdoor ) )
                        targetOutdoor += ",";

                    targetOutdoor += ToSqlListItem( item.Key );
                }

            }
            foreach ( KeyValuePair<string, int> item in idRecord )
            {
                if ( !string.IsNullOrEmpty( targetIndoor ) )
                    targetIndoor += ",";

                targetIndoor += ToSqlListItem( item.Key );
            }

            foreach ( KeyValuePair<string, int> item in chillerRecord )
            {
                if ( !string.IsNullOrEmpty( targetChiller ) )
                    targetChiller += ",";

                targetChiller += ToSqlListItem( item.Key );
            }

            foreach ( KeyValuePair<string, int> item in hydroAccessoryRecord )
            {
                if ( !string.IsNullOrEmpty( targetPipeMaterial ) )
                    targetPipeMaterial += ",";

                // Outdoor accessory codes are always quoted, even when numeric, unlike the dbid
                // lists.
                targetPipeMaterial += ToSqlString( item.Key.ToString() );
            }
            foreach ( KeyValuePair<KeyValuePair<string, string>, int> item in idAccessoryRecord )
            {
                // Indoor accessories whose class code is exactly "00" go to the Panel lookup list.
                // All other classes go to the BaseCodeNaming list, which is shared with FCU
                // accessories.
                if ( string.Compare( item.Key.Key.ToString(), "00" ) == 0 )
                {
                    if ( !string.IsNullOrEmpty( targetECPName ) )
                        targetECPName += ",";

                    targetECPName += ToSqlString( item.Key.Value.ToString() );
                }
                else
                {
                    if ( !string.IsNullOrEmpty( targetP1P2Name ) )
                        targetP1P2Name += ",";

                    targetP1P2Name += ToSqlString( item.Key.Value.ToString() );
                }
            }

            // FCU accessory codes are always appended to the same list as the non-"00" indoor
            // accessories, whatever their class.
            foreach ( KeyValuePair<KeyValuePair<string, string>, int> item in fcuAccessoryRecord )
            {
                if ( !string.IsNullOrEmpty( targetP1P2Name ) )
                    targetP1P2Name += ",";

                targetP1P2Name += ToSqlString( item.Key.Value.ToString() );
            }

            if ( !string.IsNullOrEmpty( targetOutdoor ) )
            {
                // The union looks up ids in both OutdoorDVM and CAC. The result columns take the
                // first select's names, outdoorID and modelNM, which is why CAC rows are later
                // read through those names.
                query = string.Format( @"Select outdoorID, modelNM From OutdoorDVM a Where a.outdoorID in ({0})
                                  Union Select cacID, odModelNM From CAC b Where b.cacID in ({0})", targetOutdoor );

                try
                {
                    Globals.DBHandler.Command.Parameters.Clear();
                    requestModelNameOutdoor = Globals.DBHandler.GetDataSet( query );
                }
                catch ( Exception ) { MessageBox.Show( "Failed to export the report" ); return; }
            }

            if ( !string.IsNullOrEmpty( targetOutdoorSingle ) )
            {
                // This runs the same union for the layout dbids kept in cacRecord, before
                // combination splitting, and feeds only the specification rows.
                query = string.Format( @"Select outdoorID, modelNM From OutdoorDVM a Where a.outdoorID in ({0})
                                  Union Select cacID, odModelNM From CAC b Where b.cacID in ({0})", targetOutdoorSingle );

                try
                {
                    Globals.DBHandler.Command.Parameters.Clear();
                    requestModelNameOutdoorSingle = Globals.DBHandler.GetDataSet( query );
                }
                catch ( Exception ) { MessageBox.Show( "Failed to export the report" ); return; }
            }

            if ( !string.IsNullOrEmpty( targetChiller ) )
            {
                // Chiller dbids are resolved in OutdoorDVM, and their rows come back under
                // outdoorID and modelNM.
                query = string.Format( @"Select outdoorID, modelNM From OutdoorDVM a Where a.outdoorID in ({0})", targetChiller );

                try
                {
                    Globals.DBHandler.Command.Parameters.Clear();
                    requestModelNameChiller = Globals.DBHandler.GetDataSet( query );
                }
                catch ( Exception ) { MessageBox.Show( "Failed to export the report" ); return; }
            }

            if ( !string.IsNullOrEmpty( targetIndoor ) )
            {
                // Indoor dbids are searched in three tables, so an id present in IndoorDVM, CAC or
                // IndoorERV resolves. The columns are named indoorID and modelNM after the first
                // select.
                query = string.Format( @"Select indoorID, modelNM From IndoorDVM a Where a.indoorID in ({0})
                                  Union Select cacID, modelNM From CAC b Where b.cacID in ({0})
                                  Union Select indoorID, modelNM From IndoorERV c Where c.indoorID in ({0})", targetIndoor );

                try
                {
                    Globals.DBHandler.Command.Parameters.Clear();
                    requestModelNameIndoor = Globals.DBHandler.GetDataSet( query );
                }
                catch ( Exception ) { MessageBox.Show( "EXPORTING FAILED !" ); return; }
            }

            // The hydro, panel and naming lookups run without an emptiness check. If one of them
            // throws, the exception is swallowed and that set keeps no tables.
            // LocalStrings.LanguageCode selects which language's names come back.
            query = string.Format( @"Select baseCD,name From BaseCodeNaming Where groupCD = '25' and langBCD= '{0}' and baseCD in ({1});", LocalStrings.LanguageCode, targetPipeMaterial );
            try
            {
                Globals.DBHandler.Command.Parameters.Clear();
                requestModelNameHydro = Globals.DBHandler.GetDataSet( query );
            }
            catch ( Exception ) { }

            // Panel names are resolved by panelID for indoor accessories of class "00".
            query = string.Format( @"Select panelID,panelNM From Panel Where panelID in ({0});", targetECPName );
            try
            {
                Globals.DBHandler.Command.Parameters.Clear();
                requestModelNameECPPanel = Globals.DBHandler.GetDataSet( query );
            }
            catch ( Exception ) { }

            // Group '0701' supplies names for non-"00" indoor accessories and for all FCU
            // accessories.
            query = string.Format( @"Select baseCD,name From BaseCodeNaming Where groupCD = '0701' and langBCD= '{0}' and baseCD in ({1});", LocalStrings.LanguageCode, targetP1P2Name );
            try
            {
                Globals.DBHandler.Command.Parameters.Clear();
                requestModelNameP1P2Panel = Globals.DBHandler.GetDataSet( query );
            }
            catch ( Exception ) { }

            // Columns added without a type are string columns, so counts are stored as text, and
            // the price step below parses cnt back to an integer. results feeds the first sheet.
            DataTable results = new DataTable();
            results.Columns.Add( "modelNM" );
            results.Columns.Add( "cnt" );

            // 시스템 명세 수량 테이블
            DataTable specResult = new DataTable();
            // specResult feeds the fourth sheet and receives the same rows as results, except for
            // outdoor units. For those it takes the unsplit cacRecord counts instead of the split
            // odRecord ones, so a combination appears as one unit.
            specResult.Columns.Add( "modelNM" );
            specResult.Columns.Add( "cnt" );

            //  RESULT
            foreach ( KeyValuePair<string, int> item in odRecord )
            {
                string modelnm = "";
                // Each key is matched by a linear, case-insensitive scan of the lookup rows. An id
                // with no matching row, or with an empty model name, produces no report row.
                foreach ( DataRow row in requestModelNameOutdoor.Tables[ 0 ].Rows )
                {
                    if ( string.Compare( row[ "outdoorID" ].ToString(), item.Key, true ) == 0 )
                    {
                        modelnm = row[ "modelNM" ].ToString();
                        break;
                    }

                }

                if ( !string.IsNullOrEmpty( modelnm ) )
                {
                    results.Rows.Add( modelnm, item.Value );
                }
            }

            foreach ( KeyValuePair<string, int> item in cacRecord )
            {
                string modelnm = "";
                foreach ( DataRow row in requestModelNameOutdoorSingle.Tables[ 0 ].Rows )
                {
                    if ( string.Compare( row[ "outdoorID" ].ToString(), item.Key, true ) == 0 )
                    {
                        modelnm = row[ "modelNM" ].ToString();
                        break;
                    }

                }

                if ( !string.IsNullOrEmpty( modelnm ) )
                {
                    specResult.Rows.Add( modelnm, item.Value );
                }
            }

            foreach ( KeyValuePair<string, int> item in idRecord )
            {
                string modelnm = "";
                foreach ( DataRow row in requestModelNameIndoor.Tables[ 0 ].Rows )
                {
                    if ( string.Compare( row[ "indoorID" ].ToString(), item.Key, true ) == 0 )
                    {
                        modelnm = row[ "modelNM" ].ToString();
                        break;
                    }

                }

                if ( !string.IsNullOrEmpty( modelnm ) )
                {
                    results.Rows.Add( modelnm, item.Value );
                    specResult.Rows.Add( modelnm, item.Value );
                }
            }

            foreach ( KeyValuePair<string, int> item in chillerRecord )
            {
                string modelnm = "";
                foreach ( DataRow row in requestModelNameChiller.Tables[ 0 ].Rows )
                {
                    if ( string.Compare( row[ "outdoorID" ].ToString(), item.Key, true ) == 0 )
                    {
                        modelnm = row[ "modelNM" ].ToString();
                        break;
                    }

                }

                if ( !string.IsNullOrEmpty( modelnm ) )
                {
                    results.Rows.Add( modelnm, item.Value );
                    specResult.Rows.Add( modelnm, item.Value );
                }
            }


            foreach ( KeyValuePair<string, int> item in fcuRecord )
            {
                // FCU keys are already model names, so they need no lookup.
                string modelnm = item.Key;

                if ( !string.IsNullOrEmpty( modelnm ) )
                {
                    results.Rows.Add( modelnm, item.Value );
                    specResult.Rows.Add( modelnm, item.Value );
                }
            }

            foreach ( KeyValuePair<string, int> item in hydroAccessoryRecord )
            {
                string modelnm = "";
                foreach ( DataRow row in requestModelNameHydro.Tables[ 0 ].Rows )
                {
                    if ( string.Compare( row[ "baseCD" ].ToString(), item.Key, true ) == 0 )
                    {
                        modelnm = row[ "name" ].ToString();
                        break;
                    }
                }

                if ( !string.IsNullOrEmpty( modelnm ) )
                {
                    results.Rows.Add( modelnm, item.Value );
                    specResult.Rows.Add( modelnm, item.Value );
                }
            }

            foreach ( KeyValuePair<KeyValuePair<string, string>, int> item in idAccessoryRecord )
            {
                string modelnm = "";
                // Class "00" accessories are named from the Panel rows and all others from the
                // BaseCodeNaming group '0701' rows, matching the split made when the IN lists were
                // built.
                if ( string.Compare( item.Key.Key.ToString(), "00" ) == 0 )
                {
                    foreach ( DataRow row in requestModelNameECPPanel.Tables[ 0 ].Rows )
                    {
                        if ( string.Compare( row[ "panelID" ].ToString(), item.Key.Value, true ) == 0 )
                        {
                            modelnm = row[ "panelNM" ].ToString();
                            break;
                        }
                    }
                }
                else
                {
                    foreach ( DataRow row in requestModelNameP1P2Panel.Tables[ 0 ].Rows )
                    {
                        if ( string.Compare( row[ "baseCD" ].ToString(), item.Key.Value, true ) == 0 )
                        {
                            modelnm = row[ "name" ].ToString();
                            break;
                        }
                    }
                }

                if ( !string.IsNullOrEmpty( modelnm ) )
                {
                    results.Rows.Add( modelnm, item.Value );
                    specResult.Rows.Add( modelnm, item.Value );
                }
            }

            foreach ( KeyValuePair<KeyValuePair<string, string>, int> item in fcuAccessoryRecord )
            {
                string modelnm = "";
                foreach ( DataRow row in requestModelNameP1P2Panel.Tables[ 0 ].Rows )
                {
                    if ( string.Compare( row[ "baseCD" ].ToString(), item.Key.Value, true ) == 0 )
                    {
                        modelnm = row[ "name" ].ToString();
                        break;
                    }
                }

                if ( !string.IsNullOrEmpty( modelnm ) )
                {
                    results.Rows.Add( modelnm, item.Value );
                    specResult.Rows.Add( modelnm, item.Value );
                }
            }

            // Piping and wiring entries are written under their own model names, with no lookup
            // and no empty-name filter. The piping node type is dropped here, so one model under
            // two node types becomes two rows with the same name.
            foreach ( KeyValuePair<KeyValuePair<string, string>, int> item in pipingMaterialRecord )
            {
                results.Rows.Add( item.Key.Value, item.Value );
                specResult.Rows.Add( item.Key.Value, item.Value );
            }

            foreach ( KeyValuePair<string, int> item in wiringMaterialRecord )
            {
                results.Rows.Add( item.Key, item.Value );
                specResult.Rows.Add( item.Key, item.Value );
            }

            //  엑셀 보고서 제작
            int launcher = 10;
            string launchPlace = "E1";
            // The template is opened from the Resources folder under the startup path and is later
            // written out with SaveAs under targetPath.
            string filename = System.Windows.Forms.Application.StartupPath + "\\Resources\\Export.xlsx";
            bool bApplyOnUsingPriceList = Globals.MainForm.UsePriceList;

            // The Excel instance is stored in the _excelApplication field and stays open until
            // Quit and Dispose at the end. Alerts are turned off so that Excel prompts, such as
            // one about overwriting a file at targetPath, do not halt the export.
            _excelApplication = new LateBindingApi.Excel.Application();
            _excelApplication.DisplayAlerts = false;
            Workbook wb = _excelApplication.Workbooks.Open( filename );

            // Worksheet indexes are 1-based, so this is the first sheet of the template.
            Worksheet ws = wb.Worksheets[ 1 ];

            if ( bApplyOnUsingPriceList )
            {
                // When a price list is in use, H1 shows the current price table unit name. Nothing
                // is written there when that name is empty.
                string strPriceTableName = Data.PriceWrapper.PriceMan.getCurPriceTableUnitName();
                if ( !string.IsNullOrEmpty( strPriceTableName ) )
                {
                    ws.get_Range( "H1" ).Value = string.Format( "Unit Price : {0}", strPriceTableName );
                }
            }

            // Data rows start at row 3, so row i of results goes to row i+3. The model goes in D,
            // the count in E and, when a price list is used, the line total in H.
            for ( int i = 0; i < results.Rows.Count; i++ )
            {
                string[] range = {  string.Format("A{0}", i + 3 ),
                                    string.Format("C{0}", i + 3 ),
                                    string.Format("D{0}", i + 3 ),
                                    string.Format("E{0}", i + 3 ),
                                    string.Format("H{0}", i + 3 )
                                 };

                ws.get_Range( range[ 0 ] ).Value = launcher;
                ws.get_Range( range[ 1 ] ).Value = launchPlace;

                ws.get_Range( range[ 2 ] ).Value = results.Rows[ i ][ "modelNM" ];
                ws.get_Range( range[ 3 ] ).Value = results.Rows[ i ][ "cnt" ];

                if ( bApplyOnUsingPriceList )
                {
                    int amount = 0;
                    double unitPriceCombined = 0;
                    double unitPrice = 0;
                    double price = 0;

                    // cnt is text in the DataTable, so it is parsed back to an integer, and a
                    // value that will not parse counts as 1.
                    if ( !int.TryParse( results.Rows[ i ][ "cnt" ].ToString(), out amount ) )
                    {
                        amount = 1;
                    }

                    // Only unitPrice of the three by-reference values is used. Column H gets
                    // unitPrice times the count; for example, 250.5 × 4 writes 1002.
                    Data.PriceWrapper.PriceMan.getPriceRecordInfoOfCurPriceTable( results.Rows[ i ][ "modelNM" ].ToString(), ref unitPriceCombined, ref price, ref unitPrice );
                    ws.get_Range( range[ 4 ] ).Value = unitPrice * amount;
                }

                launcher += 10;
            }

            // Specification rows start at row 2 of the fourth sheet, with the model in A and the
            // count in B.
            Worksheet wsSpec = wb.Worksheets[ 4 ];
            for ( int i = 0; i < specResult.Rows.Count; i++ )
            {
                string[] range = {  string.Format("A{0}", i + 2 ),
                                    string.Format("B{0}", i + 2 ),
                                 };

                wsSpec.get_Range( range[ 0 ] ).Value = specResult.Rows[ i ][ "modelNM" ];
                wsSpec.get_Range( range[ 1 ] ).Value = specResult.Rows[ i ][ "cnt" ];

                string startRange = string.Format( "A{0}", i + 2 );
                string endRange = string.Format( "B{0}", i + 2 );

                // Each A:B pair gets all six border kinds set to a continuous line with weight 2,
                // applied one row at a time.
                wsSpec.get_Range( startRange, endRange ).Borders[ XlBordersIndex.xlEdgeTop ].LineStyle = XlLineStyle.xlContinuous;
                wsSpec.get_Range( startRange, endRange ).Borders[ XlBordersIndex.xlEdgeBottom ].LineStyle = XlLineStyle.xlContinuous;
                wsSpec.get_Range( startRange, endRange ).Borders[ XlBordersIndex.xlEdgeLeft ].LineStyle = XlLineStyle.xlContinuous;
                wsSpec.get_Range( startRange, endRange ).Borders[ XlBordersIndex.xlEdgeRight ].LineStyle = XlLineStyle.xlContinuous;
                wsSpec.get_Range( startRange, endRange ).Borders[ XlBordersIndex.xlInsideHorizontal ].LineStyle = XlLineStyle.xlContinuous;
                wsSpec.get_Range( startRange, endRange ).Borders[ XlBordersIndex.xlInsideVertical ].LineStyle = XlLineStyle.xlContinuous;

                wsSpec.get_Range( startRange, endRange ).Borders[ XlBordersIndex.xlEdgeTop ].Weight = 2;
                wsSpec.get_Range( startRange, endRange ).Borders[ XlBordersIndex.xlEdgeBottom ].Weight = 2;
                wsSpec.get_Range( startRange, endRange ).Borders[ XlBordersIndex.xlEdgeLeft ].Weight = 2;
                wsSpec.get_Range( startRange, endRange ).Borders[ XlBordersIndex.xlEdgeRight ].Weight = 2;
                wsSpec.get_Range( startRange, endRange ).Borders[ XlBordersIndex.xlInsideHorizontal ].Weight = 2;
                wsSpec.get_Range( startRange, endRange ).Borders[ XlBordersIndex.xlInsideVertical ].Weight = 2;
            }

            // The system sheet is filled from the same workbook and lookup sets, all passed by
            // reference, before the file is saved.
            OnExcelExport_SystemSheet( ref wb, ref requestModelNameOutdoor, ref requestModelNameOutdoorCombi, ref requestModelNameChiller, ref requestModelNameIndoor, ref requestModelNameHydro, ref requestModelNameP1P2Panel, ref requestModelNameECPPanel );

            // GetDefaultExtension receives the running Excel instance before SaveAs is called.
            GetDefaultExtension( _excelApplication );
            var path = string.Format( targetPath );
            // After the workbook is written to targetPath, Excel is quit and the wrapper is
            // disposed.
            wb.SaveAs( path );
            _excelApplication.Quit();
            _excelApplication.Dispose();
        }
    }
}
