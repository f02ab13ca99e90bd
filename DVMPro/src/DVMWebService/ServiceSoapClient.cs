namespace DVMPro.DVMWebService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ServiceSoapClient : System.ServiceModel.ClientBase<ServiceSoap>, ServiceSoap {
        
        public ServiceSoapClient() {
        }
        
        public ServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool SaveUDOASConfigOutdoor(System.Data.DataTable dt, int SelindoorID) {
            return base.Channel.SaveUDOASConfigOutdoor(dt, SelindoorID);
        }

        public bool SaveUDOASConfigMCU(System.Data.DataTable dt, int SelindoorID) {
            return base.Channel.SaveUDOASConfigMCU(dt, SelindoorID);
        }

        public System.Data.DataTable LoadAltitudeRev() {
            return base.Channel.LoadAltitudeRev();
        }

        public bool SaveAltitudeRev(System.Data.DataTable dt) {
            return base.Channel.SaveAltitudeRev(dt);
        }

        public System.Data.DataTable LoadIndoorAccRestrict() {
            return base.Channel.LoadIndoorAccRestrict();
        }

        public bool SaveIndoorAccRestrict(System.Data.DataTable dt) {
            return base.Channel.SaveIndoorAccRestrict(dt);
        }

        public System.Data.DataSet GetIndoorTypes(int indoorID) {
            return base.Channel.GetIndoorTypes(indoorID);
        }

        public System.Data.DataSet GetOutdoorClass2BCD(int[] outdoorIDS) {
            return base.Channel.GetOutdoorClass2BCD(outdoorIDS);
        }

        public System.Data.DataSet GetMixedForm_DVM_FJM(string indoorID) {
            return base.Channel.GetMixedForm_DVM_FJM(indoorID);
        }

        public System.Data.DataSet GetMixedForm_CAC(string cacID) {
            return base.Channel.GetMixedForm_CAC(cacID);
        }

        public System.Data.DataSet GetMixedForm_ERV(string indoorID) {
            return base.Channel.GetMixedForm_ERV(indoorID);
        }

        public System.Data.DataSet GetMixedFormOutdoor(string outdoorID) {
            return base.Channel.GetMixedFormOutdoor(outdoorID);
        }

        public System.Data.DataSet GetMixOutdoorBySingleOutdoor(string singleOutdoorID) {
            return base.Channel.GetMixOutdoorBySingleOutdoor(singleOutdoorID);
        }

        public bool ODMgr_UpdateModuleSpec(System.Data.DataTable dt) {
            return base.Channel.ODMgr_UpdateModuleSpec(dt);
        }

        public bool InsertWaterMixCooling(System.Data.DataTable dt) {
            return base.Channel.InsertWaterMixCooling(dt);
        }

        public bool InsertWaterMixHeating(System.Data.DataTable dt) {
            return base.Channel.InsertWaterMixHeating(dt);
        }

        public bool DeleteWaterMixCooling(string outdoorID) {
            return base.Channel.DeleteWaterMixCooling(outdoorID);
        }

        public bool DeleteWaterMixHeating(string outdoorID) {
            return base.Channel.DeleteWaterMixHeating(outdoorID);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DVMPro.DVMWebService.IsSingleResponse ServiceSoap.IsSingle(DVMPro.DVMWebService.IsSingleRequest request) {
            return base.Channel.IsSingle(request);
        }
        
        public System.Nullable<bool> IsSingle(int id) {
            IsSingleRequest inValue = new IsSingleRequest();
            inValue.id = id;
            IsSingleResponse retVal = ((ServiceSoap)(this)).IsSingle(inValue);
            return retVal.IsSingleResult;
        }

        public bool DeleteTemperMixCooling(string outdoorID) {
            return base.Channel.DeleteTemperMixCooling(outdoorID);
        }

        public bool DeleteTemperMixHeating(string outdoorID) {
            return base.Channel.DeleteTemperMixHeating(outdoorID);
        }

        public bool CopyTemperMixCoolingHeader(int from, int to) {
            return base.Channel.CopyTemperMixCoolingHeader(from, to);
        }

        public bool CopyTemperMixHeatingHeader(int from, int to) {
            return base.Channel.CopyTemperMixHeatingHeader(from, to);
        }

        public System.Data.DataSet LoadChillerGlycol() {
            return base.Channel.LoadChillerGlycol();
        }

        public System.Data.DataSet LoadChillerGlycolDetail(string glycolID, string type) {
            return base.Channel.LoadChillerGlycolDetail(glycolID, type);
        }

        public bool ClearChillerGlycolDetail(string glycolID, string type) {
            return base.Channel.ClearChillerGlycolDetail(glycolID, type);
        }

        public System.Data.DataSet GetMaxGlycolID() {
            return base.Channel.GetMaxGlycolID();
        }

        public bool SaveChillerGlycol(System.Data.DataTable dt) {
            return base.Channel.SaveChillerGlycol(dt);
        }

        public bool SaveChillerGlycolDetail(System.Data.DataTable dt) {
            return base.Channel.SaveChillerGlycolDetail(dt);
        }

        public System.Data.DataSet LoadChillerFlowRate(string outdoorID) {
            return base.Channel.LoadChillerFlowRate(outdoorID);
        }

        public bool ClearChillerFlowRate(string outdoorID) {
            return base.Channel.ClearChillerFlowRate(outdoorID);
        }

        public bool SaveChillerFlowRate(System.Data.DataTable dt) {
            return base.Channel.SaveChillerFlowRate(dt);
        }

        public System.Data.DataSet LoadChillerMixCooling(int outdoorID) {
            return base.Channel.LoadChillerMixCooling(outdoorID);
        }

        public System.Data.DataSet LoadChillerMixHeating(int outdoorID) {
            return base.Channel.LoadChillerMixHeating(outdoorID);
        }

        public System.Data.DataSet LoadChillerMixCoolingHeader(int outdoorID) {
            return base.Channel.LoadChillerMixCoolingHeader(outdoorID);
        }

        public System.Data.DataSet LoadChillerMixHeatingHeader(int outdoorID) {
            return base.Channel.LoadChillerMixHeatingHeader(outdoorID);
        }

        public bool ClearChillerMixCooling(int outdoorID) {
            return base.Channel.ClearChillerMixCooling(outdoorID);
        }

        public bool ClearChillerMixHeating(int outdoorID) {
            return base.Channel.ClearChillerMixHeating(outdoorID);
        }

        public bool InsertOrUpdateColumnNM_ChillerCooling(System.Data.DataTable dt) {
            return base.Channel.InsertOrUpdateColumnNM_ChillerCooling(dt);
        }

        public bool InsertOrUpdateColumnNM_ChillerHeating(System.Data.DataTable dt) {
            return base.Channel.InsertOrUpdateColumnNM_ChillerHeating(dt);
        }

        public bool SaveChillerMixCooling(System.Data.DataTable dt) {
            return base.Channel.SaveChillerMixCooling(dt);
        }

        public bool SaveChillerMixHeating(System.Data.DataTable dt) {
            return base.Channel.SaveChillerMixHeating(dt);
        }

        public System.Data.DataSet ODMgr_Chiller_Loader(string strIDX) {
            return base.Channel.ODMgr_Chiller_Loader(strIDX);
        }

        public bool ODMgr_Chiller_Save(System.Data.DataSet ds) {
            return base.Channel.ODMgr_Chiller_Save(ds);
        }

        public System.Data.DataSet GetPipeCaliberWater() {
            return base.Channel.GetPipeCaliberWater();
        }

        public bool InsertChillerCombiItem(double kW, int outdoorID, int count, int waterPipeID) {
            return base.Channel.InsertChillerCombiItem(kW, outdoorID, count, waterPipeID);
        }

        public bool UpdateChillerCombiItem(int combID, double kW, int outdoorID, int count, int waterPipeID) {
            return base.Channel.UpdateChillerCombiItem(combID, kW, outdoorID, count, waterPipeID);
        }

        public bool DeleteChillerCombiItem(int combID) {
            return base.Channel.DeleteChillerCombiItem(combID);
        }

        public System.Data.DataSet GetChillerCombiItems(string strOutdoorIDs) {
            return base.Channel.GetChillerCombiItems(strOutdoorIDs);
        }

        public System.Data.DataSet GetWaterCaliberMM() {
            return base.Channel.GetWaterCaliberMM();
        }

        public System.Data.DataSet GetWaterCaliberInch() {
            return base.Channel.GetWaterCaliberInch();
        }

        public System.Data.DataSet SelectGlycol(string outdoorClass1BCD) {
            return base.Channel.SelectGlycol(outdoorClass1BCD);
        }

        public System.Data.DataSet LoadChillerPressDrop(string outdoorID) {
            return base.Channel.LoadChillerPressDrop(outdoorID);
        }

        public bool ClearChillerPressDrop(string outdoorID) {
            return base.Channel.ClearChillerPressDrop(outdoorID);
        }

        public bool SaveChillerPressDrop(System.Data.DataTable dt) {
            return base.Channel.SaveChillerPressDrop(dt);
        }

        public System.Data.DataSet GetMaxDefrostID() {
            return base.Channel.GetMaxDefrostID();
        }

        public System.Data.DataSet LoadChillerDefrost() {
            return base.Channel.LoadChillerDefrost();
        }

        public bool SaveChillerDefrost(System.Data.DataTable dt) {
            return base.Channel.SaveChillerDefrost(dt);
        }

        public System.Data.DataSet LoadChillerDefrostDetail(string defrostID) {
            return base.Channel.LoadChillerDefrostDetail(defrostID);
        }

        public bool ClearChillerDefrostDetail(string defrostID) {
            return base.Channel.ClearChillerDefrostDetail(defrostID);
        }

        public bool SaveChillerDefrostDetail(System.Data.DataTable dt) {
            return base.Channel.SaveChillerDefrostDetail(dt);
        }

        public System.Data.DataSet SelectDefrostFactor(string outdoorClass1BCD) {
            return base.Channel.SelectDefrostFactor(outdoorClass1BCD);
        }

        public System.Data.DataSet LoadGridData_PipeCaliberWater() {
            return base.Channel.LoadGridData_PipeCaliberWater();
        }

        public bool DBWriter_PipeCaliberWater(System.Data.DataSet ds) {
            return base.Channel.DBWriter_PipeCaliberWater(ds);
        }

        public System.Data.DataSet LoadPartLoadEffi(string outdoorID) {
            return base.Channel.LoadPartLoadEffi(outdoorID);
        }

        public bool ClearPartLoadEffi(int outdoorID) {
            return base.Channel.ClearPartLoadEffi(outdoorID);
        }

        public bool SavePartLoadEffi(System.Data.DataTable dt) {
            return base.Channel.SavePartLoadEffi(dt);
        }

        public System.Data.DataSet GetEnergyGradeOutdoor(int outdoorID) {
            return base.Channel.GetEnergyGradeOutdoor(outdoorID);
        }

        public System.Data.DataSet LoadNationListForFCU() {
            return base.Channel.LoadNationListForFCU();
        }

        public System.Data.DataSet LoadFCUAccessory() {
            return base.Channel.LoadFCUAccessory();
        }

        public System.Data.DataSet LoadFCUAccDepartNation(string equipID) {
            return base.Channel.LoadFCUAccDepartNation(equipID);
        }

        public bool Save_FCUAccDepartNation(string fcuAccID, string nationIds) {
            return base.Channel.Save_FCUAccDepartNation(fcuAccID, nationIds);
        }

        public bool InsertFCUAccessory(string accClassBCD, string accBCD, bool usable, bool must, int cnt) {
            return base.Channel.InsertFCUAccessory(accClassBCD, accBCD, usable, must, cnt);
        }

        public bool UpdateFCUAccessory(string fcuAccID, bool bUsable, bool bMust, int cnt) {
            return base.Channel.UpdateFCUAccessory(fcuAccID, bUsable, bMust, cnt);
        }

        public bool DeleteFCUAccessory(string fcuAccID) {
            return base.Channel.DeleteFCUAccessory(fcuAccID);
        }

        public System.Data.DataSet GetCurMaxFCUAccID() {
            return base.Channel.GetCurMaxFCUAccID();
        }

        public System.Data.DataSet LoadAltCorrection(string outdoorID) {
            return base.Channel.LoadAltCorrection(outdoorID);
        }

        public bool SaveAltCorrection(System.Data.DataTable dt) {
            return base.Channel.SaveAltCorrection(dt);
        }

        public System.Data.DataTable LoadAirflowRev() {
            return base.Channel.LoadAirflowRev();
        }

        public System.Data.DataTable LoadAirflowRatioRev() {
            return base.Channel.LoadAirflowRatioRev();
        }

        public bool SaveAirflowRev(System.Data.DataTable dt) {
            return base.Channel.SaveAirflowRev(dt);
        }

        public bool SaveAirflowRatioRev(System.Data.DataTable dt) {
            return base.Channel.SaveAirflowRatioRev(dt);
        }

        public bool ClearWaterMixTable(string outdoorID, bool bIsCooling) {
            return base.Channel.ClearWaterMixTable(outdoorID, bIsCooling);
        }

        public bool SaveDOASAbilityRevCooling(System.Data.DataTable dt) {
            return base.Channel.SaveDOASAbilityRevCooling(dt);
        }

        public bool SaveDOASAbilityRevHeating(System.Data.DataTable dt) {
            return base.Channel.SaveDOASAbilityRevHeating(dt);
        }

        public System.Data.DataSet LoadDOASConfigOutdoor(int SelindoorID) {
            return base.Channel.LoadDOASConfigOutdoor(SelindoorID);
        }

        public System.Data.DataSet LoadDOASConfigMCU(int SelindoorID) {
            return base.Channel.LoadDOASConfigMCU(SelindoorID);
        }

        public System.Data.DataSet LoadDOASConfig_AllMCU() {
            return base.Channel.LoadDOASConfig_AllMCU();
        }

        public System.Data.DataSet ultraGrid1_InitializeRow_2() {
            return base.Channel.ultraGrid1_InitializeRow_2();
        }

        public System.Data.DataSet ultraGrid1_InitializeRow_3(string refriTypeBCD) {
            return base.Channel.ultraGrid1_InitializeRow_3(refriTypeBCD);
        }

        public System.Data.DataSet ultraGrid2_InitializeRow_1(string indoorClass2BCD) {
            return base.Channel.ultraGrid2_InitializeRow_1(indoorClass2BCD);
        }

        public System.Data.DataSet ultraGrid2_InitializeRow_2() {
            return base.Channel.ultraGrid2_InitializeRow_2();
        }

        public System.Data.DataSet ultraGrid2_InitializeRow_3(string refriTypeBCD) {
            return base.Channel.ultraGrid2_InitializeRow_3(refriTypeBCD);
        }

        public System.Data.DataSet ultraGrid2_InitializeRow_4(string outdoorClass1BCD) {
            return base.Channel.ultraGrid2_InitializeRow_4(outdoorClass1BCD);
        }

        public System.Data.DataSet ultraGrid2_InitializeRow_5(string outdoorClass1BCD) {
            return base.Channel.ultraGrid2_InitializeRow_5(outdoorClass1BCD);
        }

        public System.Data.DataSet ultraGrid2_InitializeRow_6() {
            return base.Channel.ultraGrid2_InitializeRow_6();
        }

        public System.Data.DataSet ultraGrid2_InitializeRow_7() {
            return base.Channel.ultraGrid2_InitializeRow_7();
        }

        public System.Data.DataSet ultraGrid3_InitializeRow_1(string indoorClass2BCD) {
            return base.Channel.ultraGrid3_InitializeRow_1(indoorClass2BCD);
        }

        public System.Data.DataSet ultraGrid3_InitializeRow_2() {
            return base.Channel.ultraGrid3_InitializeRow_2();
        }

        public System.Data.DataSet ultraGrid4_InitializeRow_1(string indoorClass2BCD) {
            return base.Channel.ultraGrid4_InitializeRow_1(indoorClass2BCD);
        }

        public System.Data.DataSet ultraGrid4_InitializeRow_2() {
            return base.Channel.ultraGrid4_InitializeRow_2();
        }

        public System.Data.DataSet ultraGrid4_InitializeRow_3(string refriTypeBCD) {
            return base.Channel.ultraGrid4_InitializeRow_3(refriTypeBCD);
        }

        public System.Data.DataSet OnCellListSelected_1(string indoorClass2BCD) {
            return base.Channel.OnCellListSelected_1(indoorClass2BCD);
        }

        public System.Data.DataSet OnCellListSelected_2(string pipeCaliberBCD) {
            return base.Channel.OnCellListSelected_2(pipeCaliberBCD);
        }

        public System.Data.DataSet DVM_FJM_DataLoader_1(string strIDX) {
            return base.Channel.DVM_FJM_DataLoader_1(strIDX);
        }

        public System.Data.DataSet CAC_DataLoader_1(string strIDX) {
            return base.Channel.CAC_DataLoader_1(strIDX);
        }

        public System.Data.DataSet ERV_DataLoader_1(string strIDX) {
            return base.Channel.ERV_DataLoader_1(strIDX);
        }

        public System.Data.DataSet EHS_DataLoader_1(string strIDX) {
            return base.Channel.EHS_DataLoader_1(strIDX);
        }

        public System.Data.DataSet DOAS_DataLoader(string strIDX) {
            return base.Channel.DOAS_DataLoader(strIDX);
        }

        public bool DVM_FJM_Save(System.Data.DataSet ds) {
            return base.Channel.DVM_FJM_Save(ds);
        }

        public bool CAC_Save(System.Data.DataSet ds) {
            return base.Channel.CAC_Save(ds);
        }

        public bool ERV_Save(System.Data.DataSet ds) {
            return base.Channel.ERV_Save(ds);
        }

        public bool EHS_Save(System.Data.DataSet ds) {
            return base.Channel.EHS_Save(ds);
        }

        public bool DOAS_Save(System.Data.DataSet ds) {
            return base.Channel.DOAS_Save(ds);
        }

        public System.Data.DataSet InitDroplist() {
            return base.Channel.InitDroplist();
        }

        public System.Data.DataSet LoadNationList(string contBCD) {
            return base.Channel.LoadNationList(contBCD);
        }

        public System.Data.DataSet LoadComboBoxItems() {
            return base.Channel.LoadComboBoxItems();
        }

        public System.Data.DataSet CreateGridHeader(string strPart) {
            return base.Channel.CreateGridHeader(strPart);
        }

        public System.Data.DataSet OnSave_OutdoorCombi_1() {
            return base.Channel.OnSave_OutdoorCombi_1();
        }

        public System.Data.DataSet OnSave_OutdoorCombi_2(string equipID) {
            return base.Channel.OnSave_OutdoorCombi_2(equipID);
        }

        public System.Data.DataSet GetMixDS(string ids) {
            return base.Channel.GetMixDS(ids);
        }

        public bool SaveOutdoorCombi(System.Data.DataSet inDS, string newID) {
            return base.Channel.SaveOutdoorCombi(inDS, newID);
        }

        public bool DeleteOutdoorCombi(string mixOutdoorID) {
            return base.Channel.DeleteOutdoorCombi(mixOutdoorID);
        }

        public bool WriteDepartNation(System.Data.DataSet departDS, string newID) {
            return base.Channel.WriteDepartNation(departDS, newID);
        }

        public bool WriteOutdoorCombi(string newID, string singleOutdoorID, string singleOutdoorCount) {
            return base.Channel.WriteOutdoorCombi(newID, singleOutdoorID, singleOutdoorCount);
        }

        public System.Data.DataSet SelectTemperMixCooling(string outdoorID) {
            return base.Channel.SelectTemperMixCooling(outdoorID);
        }

        public System.Data.DataSet SelectTemperMixHeating(string outdoorID) {
            return base.Channel.SelectTemperMixHeating(outdoorID);
        }

        public System.Data.DataSet SelectWaterMixCooling(string outdoorID) {
            return base.Channel.SelectWaterMixCooling(outdoorID);
        }

        public System.Data.DataSet SelectWaterMixHeating(string outdoorID) {
            return base.Channel.SelectWaterMixHeating(outdoorID);
        }

        public bool UpdateTemperMixCooling(System.Data.DataSet ds) {
            return base.Channel.UpdateTemperMixCooling(ds);
        }

        public bool UpdateTemperMixHeating(System.Data.DataSet ds) {
            return base.Channel.UpdateTemperMixHeating(ds);
        }

        public bool UpdateWaterMixCooling(System.Data.DataSet ds) {
            return base.Channel.UpdateWaterMixCooling(ds);
        }

        public bool UpdateWaterMixHeating(System.Data.DataSet ds) {
            return base.Channel.UpdateWaterMixHeating(ds);
        }

        public System.Data.DataSet SelectPowerSpec() {
            return base.Channel.SelectPowerSpec();
        }

        public System.Data.DataSet SelectPipeCaliber(string refriTypeBCD) {
            return base.Channel.SelectPipeCaliber(refriTypeBCD);
        }

        public System.Data.DataSet SelectCompressor(string outdoorClass1BCD) {
            return base.Channel.SelectCompressor(outdoorClass1BCD);
        }

        public System.Data.DataSet SelectRefriFormula(string outdoorClass1BCD) {
            return base.Channel.SelectRefriFormula(outdoorClass1BCD);
        }

        public System.Data.DataSet SelectPipeLenFormula(string outdoorClass1BCD) {
            return base.Channel.SelectPipeLenFormula(outdoorClass1BCD);
        }

        public System.Data.DataSet SelectBaseCode(string groupCD, string baseCD) {
            return base.Channel.SelectBaseCode(groupCD, baseCD);
        }

        public System.Data.DataSet ODMgr_DVM_FJM_Loader(string strIDX) {
            return base.Channel.ODMgr_DVM_FJM_Loader(strIDX);
        }

        public System.Data.DataSet ODMgr_GHP_Loader(string strIDX) {
            return base.Channel.ODMgr_GHP_Loader(strIDX);
        }

        public System.Data.DataSet ODMgr_WATER_GEO_Loader(string strIDX) {
            return base.Channel.ODMgr_WATER_GEO_Loader(strIDX);
        }

        public bool ODMgr_DVM_FJM_Save(System.Data.DataSet ds) {
            return base.Channel.ODMgr_DVM_FJM_Save(ds);
        }

        public bool ODMgr_WATER_GEO_Save(System.Data.DataSet ds) {
            return base.Channel.ODMgr_WATER_GEO_Save(ds);
        }

        public bool ODMgr_GHP_Save(System.Data.DataSet ds) {
            return base.Channel.ODMgr_GHP_Save(ds);
        }

        public bool ODComb_DepartNation_Delete(string deletedID) {
            return base.Channel.ODComb_DepartNation_Delete(deletedID);
        }

        public bool ODComb_OutdoorDVM_Delete(string deletedID) {
            return base.Channel.ODComb_OutdoorDVM_Delete(deletedID);
        }

        public bool ODComb_Comb_Delete(string deletedID) {
            return base.Channel.ODComb_Comb_Delete(deletedID);
        }

        public System.Data.DataSet ODComb_Wizard(string outdoorID) {
            return base.Channel.ODComb_Wizard(outdoorID);
        }

        public System.Data.DataSet ODMgr_GetCombinationSpecs(string outdoorID) {
            return base.Channel.ODMgr_GetCombinationSpecs(outdoorID);
        }

        public System.Data.DataSet UnfitOutdoor_IDSearch(string strFamilySQL, string strNationSQL, string strLandSQL, string strFreqSQL) {
            return base.Channel.UnfitOutdoor_IDSearch(strFamilySQL, strNationSQL, strLandSQL, strFreqSQL);
        }

        public bool UploadFile_FileInfo(string destFileSubPath) {
            return base.Channel.UploadFile_FileInfo(destFileSubPath);
        }

        public System.Data.DataSet GetPipeInchMap() {
            return base.Channel.GetPipeInchMap();
        }

        public System.Data.DataSet GetIndoorSerarch(bool isCAC, string indoorQuery, string strDepartNation, string strPart, string strNation) {
            return base.Channel.GetIndoorSerarch(isCAC, indoorQuery, strDepartNation, strPart, strNation);
        }

        public System.Data.DataSet GetOutdoorSearch(bool isCAC, string outdoorQuery, string strDepartNation, string strPart, string strNation) {
            return base.Channel.GetOutdoorSearch(isCAC, outdoorQuery, strDepartNation, strPart, strNation);
        }

        public System.Data.DataSet GetSingleList_OutdoorCombi(string strOutdoorClass, string strDepartNation, string strNationalString) {
            return base.Channel.GetSingleList_OutdoorCombi(strOutdoorClass, strDepartNation, strNationalString);
        }

        public System.Data.DataSet GetLoadModuleList_OutdoorCombi(string strOutdoorClass, string strDepartNation, string strNationalString) {
            return base.Channel.GetLoadModuleList_OutdoorCombi(strOutdoorClass, strDepartNation, strNationalString);
        }

        public System.Data.DataSet GetColumnNM_AbilityRevHydroHT(int SelHydroID) {
            return base.Channel.GetColumnNM_AbilityRevHydroHT(SelHydroID);
        }

        public System.Data.DataSet GetColumnNM_AbilityRevHydroHE_Cooling(int SelHydroID) {
            return base.Channel.GetColumnNM_AbilityRevHydroHE_Cooling(SelHydroID);
        }

        public System.Data.DataSet GetColumnNM_AbilityRevHydroHE_Heating(int SelHydroID) {
            return base.Channel.GetColumnNM_AbilityRevHydroHE_Heating(SelHydroID);
        }

        public System.Data.DataSet LoadIndoorAbilityRevHydroHT(int SelHydroID) {
            return base.Channel.LoadIndoorAbilityRevHydroHT(SelHydroID);
        }

        public bool InsertOrUpdateColumnNM_HydroHT(int hydroID, decimal TC1, decimal TC2, decimal TC3, decimal TC4) {
            return base.Channel.InsertOrUpdateColumnNM_HydroHT(hydroID, TC1, TC2, TC3, TC4);
        }

        public bool InsertOrUpdateColumnNM_HydroHECooling(int hydroID, decimal TC1, decimal TC2, decimal TC3, decimal TC4, decimal TC5) {
            return base.Channel.InsertOrUpdateColumnNM_HydroHECooling(hydroID, TC1, TC2, TC3, TC4, TC5);
        }

        public bool InsertOrUpdateColumnNM_HydroHEHeating(int hydroID, decimal TC1, decimal TC2, decimal TC3, decimal TC4) {
            return base.Channel.InsertOrUpdateColumnNM_HydroHEHeating(hydroID, TC1, TC2, TC3, TC4);
        }

        public bool SaveHydroHTAbilityRev(System.Data.DataTable dt) {
            return base.Channel.SaveHydroHTAbilityRev(dt);
        }

        public bool SaveHydroHECoolingAbilityRev(System.Data.DataTable dt) {
            return base.Channel.SaveHydroHECoolingAbilityRev(dt);
        }

        public bool SaveHydroHEHeatingAbilityRev(System.Data.DataTable dt) {
            return base.Channel.SaveHydroHEHeatingAbilityRev(dt);
        }

        public System.Data.DataSet LoadIndoorAbilityRevHydroHE_Cooling(int SelHydroID) {
            return base.Channel.LoadIndoorAbilityRevHydroHE_Cooling(SelHydroID);
        }

        public System.Data.DataSet LoadIndoorAbilityRevHydroHE_Heating(int SelHydroID) {
            return base.Channel.LoadIndoorAbilityRevHydroHE_Heating(SelHydroID);
        }

        public System.Data.DataSet GetHydroType(int SelHydroID) {
            return base.Channel.GetHydroType(SelHydroID);
        }

        public int CheckOutdoorUnitType(int SelOutdoorID) {
            return base.Channel.CheckOutdoorUnitType(SelOutdoorID);
        }

        public System.Data.DataSet LoadHydroFlowRate(int SelHydroID, string coolHeatDivBCD) {
            return base.Channel.LoadHydroFlowRate(SelHydroID, coolHeatDivBCD);
        }

        public bool SaveHydroFlowRate(System.Data.DataTable dt) {
            return base.Channel.SaveHydroFlowRate(dt);
        }

        public void InsertIndoorAcc(System.Data.DataTable dt, int SelindoorID) {
            base.Channel.InsertIndoorAcc(dt, SelindoorID);
        }

        public System.Data.DataSet GetPanel(int indoorID, string accClassBCD) {
            return base.Channel.GetPanel(indoorID, accClassBCD);
        }

        public System.Data.DataSet GetAcc(int indoorID, string accClassBCD) {
            return base.Channel.GetAcc(indoorID, accClassBCD);
        }

        public System.Data.DataSet LoadIndoorDepartNation() {
            return base.Channel.LoadIndoorDepartNation();
        }

        public System.Data.DataSet LoadLongPipeHeadCooling(int SeloutdoorID) {
            return base.Channel.LoadLongPipeHeadCooling(SeloutdoorID);
        }

        public bool DeleteLongPipeHeadCooling(int SeloutdoorID) {
            return base.Channel.DeleteLongPipeHeadCooling(SeloutdoorID);
        }

        public bool DeleteLongPipeHeadHeating(int SeloutdoorID) {
            return base.Channel.DeleteLongPipeHeadHeating(SeloutdoorID);
        }

        public void InsertLongPipeHeadCoolingHeader(int SeloutdoorID, System.Data.DataTable dt_c) {
            base.Channel.InsertLongPipeHeadCoolingHeader(SeloutdoorID, dt_c);
        }

        public void InsertLongPipeHeadHeatingHeader(int SeloutdoorID, System.Data.DataTable dt_h) {
            base.Channel.InsertLongPipeHeadHeatingHeader(SeloutdoorID, dt_h);
        }

        public void InsertLongPipeHeadCoolingData(int SeloutdoorID, System.Data.DataTable dt_c) {
            base.Channel.InsertLongPipeHeadCoolingData(SeloutdoorID, dt_c);
        }

        public void InsertLongPipeHeadHeatingData(int SeloutdoorID, System.Data.DataTable dt_h) {
            base.Channel.InsertLongPipeHeadHeatingData(SeloutdoorID, dt_h);
        }

        public System.Data.DataSet LoadLongPipeHeadHeating(int SeloutdoorID) {
            return base.Channel.LoadLongPipeHeadHeating(SeloutdoorID);
        }

        public System.Data.DataSet LoadOutdoorAcc() {
            return base.Channel.LoadOutdoorAcc();
        }

        public bool DeleteOutdoorAcc(int outdoorID) {
            return base.Channel.DeleteOutdoorAcc(outdoorID);
        }

        public void InsertOutdoorAcc(System.Data.DataTable dt_Acc, int SeloutdoorID) {
            base.Channel.InsertOutdoorAcc(dt_Acc, SeloutdoorID);
        }

        public System.Data.DataSet GetAcc_outdoor(int outdoorID) {
            return base.Channel.GetAcc_outdoor(outdoorID);
        }

        public System.Data.DataSet LoadOutdoorDepartNation_OutdoorDepartNation() {
            return base.Channel.LoadOutdoorDepartNation_OutdoorDepartNation();
        }

        public System.Data.DataSet LoadPipeSize() {
            return base.Channel.LoadPipeSize();
        }

        public bool DeletePipeSizeOutdoor() {
            return base.Channel.DeletePipeSizeOutdoor();
        }

        public bool SavePipeSize(System.Data.DataTable dt) {
            return base.Channel.SavePipeSize(dt);
        }

        public bool InsertPipeSize(int ID, string specBCD, string refriTypeBCD, string pipeTypeBCD, decimal doorCpctFrom, decimal doorCpctTo, int liqPipeID, int gasPipeID, int highGasPipeID, int liqPipeUP, int gasPipeUP, int highGasPipeUP) {
            return base.Channel.InsertPipeSize(ID, specBCD, refriTypeBCD, pipeTypeBCD, doorCpctFrom, doorCpctTo, liqPipeID, gasPipeID, highGasPipeID, liqPipeUP, gasPipeUP, highGasPipeUP);
        }

        public System.Data.DataSet LoadTemperMixCooling(int SeloutdoorID) {
            return base.Channel.LoadTemperMixCooling(SeloutdoorID);
        }

        public System.Data.DataSet LoadTemperMixHeating(int SeloutdoorID) {
            return base.Channel.LoadTemperMixHeating(SeloutdoorID);
        }

        public System.Data.DataSet LoadWaterMixCooling(int SeloutdoorID) {
            return base.Channel.LoadWaterMixCooling(SeloutdoorID);
        }

        public System.Data.DataSet LoadWaterMixHeating(int SeloutdoorID) {
            return base.Channel.LoadWaterMixHeating(SeloutdoorID);
        }

        public System.Data.DataSet LoadTemperMixCoolingHeader(int outdoorID) {
            return base.Channel.LoadTemperMixCoolingHeader(outdoorID);
        }

        public System.Data.DataSet LoadTemperMixHeatingHeader(int outdoorID) {
            return base.Channel.LoadTemperMixHeatingHeader(outdoorID);
        }

        public System.Data.DataSet LoadWaterMixCoolingHeader(int outdoorID) {
            return base.Channel.LoadWaterMixCoolingHeader(outdoorID);
        }

        public System.Data.DataSet LoadWaterMixHeatingHeader(int outdoorID) {
            return base.Channel.LoadWaterMixHeatingHeader(outdoorID);
        }

        public System.Data.DataSet LoadCACMixCooling(int SelCACID) {
            return base.Channel.LoadCACMixCooling(SelCACID);
        }

        public System.Data.DataSet LoadCACMixHeating(int SelCACID) {
            return base.Channel.LoadCACMixHeating(SelCACID);
        }

        public System.Data.DataSet GetColumnNM_TemperMixCooling(int SeloutdoorID) {
            return base.Channel.GetColumnNM_TemperMixCooling(SeloutdoorID);
        }

        public System.Data.DataSet GetColumnNM_TemperMixHeating(int SeloutdoorID) {
            return base.Channel.GetColumnNM_TemperMixHeating(SeloutdoorID);
        }

        public System.Data.DataSet GetColumnNM_WaterMixCooling(int SeloutdoorID) {
            return base.Channel.GetColumnNM_WaterMixCooling(SeloutdoorID);
        }

        public System.Data.DataSet GetColumnNM_WaterMixHeating(int SeloutdoorID) {
            return base.Channel.GetColumnNM_WaterMixHeating(SeloutdoorID);
        }

        public System.Data.DataSet GetColumnNM_CACMixCooling(int SelCACID) {
            return base.Channel.GetColumnNM_CACMixCooling(SelCACID);
        }

        public System.Data.DataSet GetColumnNM_CACMixHeating(int SelCACID) {
            return base.Channel.GetColumnNM_CACMixHeating(SelCACID);
        }

        public System.Data.DataSet LoadDOASAbilityRevCooling(int SelindoorID) {
            return base.Channel.LoadDOASAbilityRevCooling(SelindoorID);
        }

        public System.Data.DataSet LoadDOASAbilityRevHeating(int SelindoorID) {
            return base.Channel.LoadDOASAbilityRevHeating(SelindoorID);
        }

        public System.Data.DataSet GetColumnNM_DOASAbilityRevCooling(int SelindoorID) {
            return base.Channel.GetColumnNM_DOASAbilityRevCooling(SelindoorID);
        }

        public bool SaveTemperMixCooling(System.Data.DataTable dt) {
            return base.Channel.SaveTemperMixCooling(dt);
        }

        public bool SaveTemperMixHeating(System.Data.DataTable dt) {
            return base.Channel.SaveTemperMixHeating(dt);
        }

        public bool SaveWaterMixCooling(System.Data.DataTable dt) {
            return base.Channel.SaveWaterMixCooling(dt);
        }

        public bool SaveWaterMixHeating(System.Data.DataTable dt) {
            return base.Channel.SaveWaterMixHeating(dt);
        }

        public bool SaveCACMixCooling(System.Data.DataTable dt) {
            return base.Channel.SaveCACMixCooling(dt);
        }

        public bool SaveCACMixHeating(System.Data.DataTable dt) {
            return base.Channel.SaveCACMixHeating(dt);
        }

        public System.Data.DataSet LoadUnfitInOutdoor(int SelindoorID) {
            return base.Channel.LoadUnfitInOutdoor(SelindoorID);
        }

        public bool DeleteUnfitInOutdoor(int indoorID) {
            return base.Channel.DeleteUnfitInOutdoor(indoorID);
        }

        public void InsertUnfitInOutdoor(System.Data.DataTable dt, int SelindoorID) {
            base.Channel.InsertUnfitInOutdoor(dt, SelindoorID);
        }

        public bool SaveUnfitInOutdoor(System.Data.DataTable dt, int SelindoorID) {
            return base.Channel.SaveUnfitInOutdoor(dt, SelindoorID);
        }

        public System.Data.DataSet LoadGridData_Compressor() {
            return base.Channel.LoadGridData_Compressor();
        }

        public bool DBWriter_Compressor(System.Data.DataSet ds) {
            return base.Channel.DBWriter_Compressor(ds);
        }

        public System.Data.DataSet CalcTestResult_IndoorAbilityRev(string opt, decimal DBT, decimal WBT, int _indoorID) {
            return base.Channel.CalcTestResult_IndoorAbilityRev(opt, DBT, WBT, _indoorID);
        }

        public System.Data.DataSet CalcTestResult_LongPipeHead(string coolHeatDivBCD, decimal head, decimal longPipe, int _outdoorID) {
            return base.Channel.CalcTestResult_LongPipeHead(coolHeatDivBCD, head, longPipe, _outdoorID);
        }

        public int DistributeDB(string remark) {
            return base.Channel.DistributeDB(remark);
        }

        public int RestoreDB() {
            return base.Channel.RestoreDB();
        }

        public bool RestorePhysicalDB() {
            return base.Channel.RestorePhysicalDB();
        }

        public System.Data.DataSet LoadGridData_PanelMgr() {
            return base.Channel.LoadGridData_PanelMgr();
        }

        public bool DBWriter_PanelMgr(System.Data.DataSet ds) {
            return base.Channel.DBWriter_PanelMgr(ds);
        }

        public System.Data.DataSet LoadGridData_PipeCaliber() {
            return base.Channel.LoadGridData_PipeCaliber();
        }

        public bool DBWriter_PipeCaliber(System.Data.DataSet ds) {
            return base.Channel.DBWriter_PipeCaliber(ds);
        }

        public System.Data.DataSet LoadData_PowerSpecMgr() {
            return base.Channel.LoadData_PowerSpecMgr();
        }

        public bool Save_PowerSpecMgr(System.Data.DataTable dt) {
            return base.Channel.Save_PowerSpecMgr(dt);
        }

        public System.Data.DataSet CalcTestResult_TemperMix(string opt, decimal DBT, decimal WBT, int _outdoorID, decimal comb) {
            return base.Channel.CalcTestResult_TemperMix(opt, DBT, WBT, _outdoorID, comb);
        }

        public System.Data.DataSet LoadData_ConnectLog() {
            return base.Channel.LoadData_ConnectLog();
        }

        public System.Data.DataTable LoadData_ConnectionLogs(string from, string to) {
            return base.Channel.LoadData_ConnectionLogs(from, to);
        }

        public System.Data.DataSet LoadDBHistory() {
            return base.Channel.LoadDBHistory();
        }

        public bool SaveDBHistory(System.Data.DataTable dt) {
            return base.Channel.SaveDBHistory(dt);
        }

        public System.Data.DataSet LoadGridData_PipeLenFormula() {
            return base.Channel.LoadGridData_PipeLenFormula();
        }

        public bool DBWriter_PipeLenFormula(System.Data.DataSet ds) {
            return base.Channel.DBWriter_PipeLenFormula(ds);
        }

        public System.Data.DataSet LoadGridData_PipeMaterial() {
            return base.Channel.LoadGridData_PipeMaterial();
        }

        public bool DBWriter_PipeMaterial(System.Data.DataSet ds) {
            return base.Channel.DBWriter_PipeMaterial(ds);
        }

        public System.Data.DataSet LoadGridData_RefriFormula() {
            return base.Channel.LoadGridData_RefriFormula();
        }

        public bool DBWriter_RefriFormula(System.Data.DataSet ds) {
            return base.Channel.DBWriter_RefriFormula(ds);
        }

        public bool AddRefriSave(System.Data.DataSet ds, string m_strFormulaID) {
            return base.Channel.AddRefriSave(ds, m_strFormulaID);
        }

        public System.Data.DataSet OnBuildAddRefriGrid(string strFormulaID, bool bInch) {
            return base.Channel.OnBuildAddRefriGrid(strFormulaID, bInch);
        }

        public System.Data.DataSet GetMaxformulaID() {
            return base.Channel.GetMaxformulaID();
        }

        public System.Data.DataSet LoadData_UserManager() {
            return base.Channel.LoadData_UserManager();
        }

        public bool Save_UserManager1(System.Data.DataTable dt) {
            return base.Channel.Save_UserManager1(dt);
        }

        public bool Save_UserManager2(int userId, string inSql) {
            return base.Channel.Save_UserManager2(userId, inSql);
        }

        public bool Save_UserManager3(string userId, string inSql) {
            return base.Channel.Save_UserManager3(userId, inSql);
        }

        public System.Data.DataSet GetAllowedNations(int userId) {
            return base.Channel.GetAllowedNations(userId);
        }

        public System.Data.DataTable GetBaseCodes(string groupCD) {
            return base.Channel.GetBaseCodes(groupCD);
        }

        public System.Data.DataTable GetBaseCodes2(string groupCD, string parentBaseCD) {
            return base.Channel.GetBaseCodes2(groupCD, parentBaseCD);
        }

        public System.Data.DataSet ultraGrid1_InitializeRow_1(string indoorClass2BCD) {
            return base.Channel.ultraGrid1_InitializeRow_1(indoorClass2BCD);
        }

        public bool FileExists(string fileSubPath) {
            return base.Channel.FileExists(fileSubPath);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DVMPro.DVMWebService.UploadFileResponse ServiceSoap.UploadFile(DVMPro.DVMWebService.UploadFileRequest request) {
            return base.Channel.UploadFile(request);
        }
        
        public string UploadFile(byte[] f, string fileSubPath) {
            UploadFileRequest inValue = new UploadFileRequest();
            inValue.f = f;
            inValue.fileSubPath = fileSubPath;
            UploadFileResponse retVal = ((ServiceSoap)(this)).UploadFile(inValue);
            return retVal.UploadFileResult;
        }

        public object GetThumbNailImage(string fileSubPath) {
            return base.Channel.GetThumbNailImage(fileSubPath);
        }

        public System.Data.DataSet GetSWUpdateList(int version) {
            return base.Channel.GetSWUpdateList(version);
        }

        public System.Data.DataSet GetSWUpdateList64(int version) {
            return base.Channel.GetSWUpdateList64(version);
        }

        public System.Data.DataSet GetDBUpdateList(int version, bool isTestMode) {
            return base.Channel.GetDBUpdateList(version, isTestMode);
        }

        public System.Data.DataSet GetDBUpdateListByFile(int version, bool isTestMode) {
            return base.Channel.GetDBUpdateListByFile(version, isTestMode);
        }

        public System.Data.DataSet GetDBUpdateListByFile_ASVR(int version, bool isTestMode) {
            return base.Channel.GetDBUpdateListByFile_ASVR(version, isTestMode);
        }

        public System.Data.DataSet GetFileUpdateList(int version, bool isTestMode) {
            return base.Channel.GetFileUpdateList(version, isTestMode);
        }

        public System.Data.DataSet GetDBUpdateInfo(int version) {
            return base.Channel.GetDBUpdateInfo(version);
        }

        public int RequestAuthoCodeTest(string reqCD, string email, string familyNM, string firstNM, string secondNM, string tel, string company, int nationID) {
            return base.Channel.RequestAuthoCodeTest(reqCD, email, familyNM, firstNM, secondNM, tel, company, nationID);
        }

        public string GetAuthoCode(int userID) {
            return base.Channel.GetAuthoCode(userID);
        }

        public bool InsertConnectLog(int nationID, int type) {
            return base.Channel.InsertConnectLog(nationID, type);
        }

        public System.Data.DataSet GetSWHistory() {
            return base.Channel.GetSWHistory();
        }

        public System.Data.DataSet LoadBaseGroup() {
            return base.Channel.LoadBaseGroup();
        }

        public System.Data.DataSet LoadBaseCode(string GroupCD) {
            return base.Channel.LoadBaseCode(GroupCD);
        }

        public System.Data.DataSet LoadBaseCode4(string GroupCD) {
            return base.Channel.LoadBaseCode4(GroupCD);
        }

        public System.Data.DataSet GetBaseUPCD(string GroupCD) {
            return base.Channel.GetBaseUPCD(GroupCD);
        }

        public bool SaveCode_ugCode4(System.Data.DataTable dt) {
            return base.Channel.SaveCode_ugCode4(dt);
        }

        public bool SaveCode_ugCode2(System.Data.DataTable dt) {
            return base.Channel.SaveCode_ugCode2(dt);
        }

        public bool InsertBaseCode(string GroupCD, string BaseCD, string BaseNM, int seq, string remark) {
            return base.Channel.InsertBaseCode(GroupCD, BaseCD, BaseNM, seq, remark);
        }

        public string GetNewbaseCD(string GroupCD, string baseUPCD) {
            return base.Channel.GetNewbaseCD(GroupCD, baseUPCD);
        }

        public int GetNewseq(string GroupCD, string baseUPCD) {
            return base.Channel.GetNewseq(GroupCD, baseUPCD);
        }

        public System.Data.DataSet LoadIndoorType() {
            return base.Channel.LoadIndoorType();
        }

        public System.Data.DataSet GetClass2(string Class1) {
            return base.Channel.GetClass2(Class1);
        }

        public void SaveIndoor(System.Data.DataTable dt, string SelGroupCD) {
            base.Channel.SaveIndoor(dt, SelGroupCD);
        }

        public int GetNewIndoorTypeID(string IndoorClass2BCD) {
            return base.Channel.GetNewIndoorTypeID(IndoorClass2BCD);
        }

        public bool DeleteIndoorType(string IndoorClass2BCD) {
            return base.Channel.DeleteIndoorType(IndoorClass2BCD);
        }

        public bool InsertIndoorType(string IndoorTypeID, string LangBCD, string IndoorClass2BCD, string Name) {
            return base.Channel.InsertIndoorType(IndoorTypeID, LangBCD, IndoorClass2BCD, Name);
        }

        public System.Data.DataSet Getlang() {
            return base.Channel.Getlang();
        }

        public System.Data.DataSet GetIndoorTypeInfo(string IndoorClass2BCD) {
            return base.Channel.GetIndoorTypeInfo(IndoorClass2BCD);
        }

        public System.Data.DataSet LoadPipeCaliberUp() {
            return base.Channel.LoadPipeCaliberUp();
        }

        public System.Data.DataSet LoadPipeCaliberUpInfo(string PipeUpSpecBCD) {
            return base.Channel.LoadPipeCaliberUpInfo(PipeUpSpecBCD);
        }

        public System.Data.DataSet GetPipeCaliber() {
            return base.Channel.GetPipeCaliber();
        }

        public System.Data.DataSet GetPipeCaliberInch() {
            return base.Channel.GetPipeCaliberInch();
        }

        public System.Data.DataSet GetcaliberMM(string refriTypeBCD) {
            return base.Channel.GetcaliberMM(refriTypeBCD);
        }

        public System.Data.DataSet GetcaliberInch(string refriTypeBCD) {
            return base.Channel.GetcaliberInch(refriTypeBCD);
        }

        public bool SaveBaseCode_PipeCaliber(System.Data.DataTable dt) {
            return base.Channel.SaveBaseCode_PipeCaliber(dt);
        }

        public bool InsertBaseCode_PipeCaliberUp(string GroupCD, string BaseCD, string BaseNM, int seq) {
            return base.Channel.InsertBaseCode_PipeCaliberUp(GroupCD, BaseCD, BaseNM, seq);
        }

        public bool DeletePipeCaliberUp(string pipeUpSpecBCD) {
            return base.Channel.DeletePipeCaliberUp(pipeUpSpecBCD);
        }

        public void InsertPipeCaliberUp(System.Data.DataTable dt) {
            base.Channel.InsertPipeCaliberUp(dt);
        }

        public System.Data.DataSet GetBaseCodeNaming() {
            return base.Channel.GetBaseCodeNaming();
        }

        public string GetlangNM(string baseCD) {
            return base.Channel.GetlangNM(baseCD);
        }

        public System.Data.DataSet GetGroupNMBaseNM() {
            return base.Channel.GetGroupNMBaseNM();
        }

        public bool UpdateBaseCodeNaming(string groupCD, string baseCD, string langBCD, string name) {
            return base.Channel.UpdateBaseCodeNaming(groupCD, baseCD, langBCD, name);
        }

        public System.Data.DataSet LoadController() {
            return base.Channel.LoadController();
        }

        public System.Data.DataSet LoadOutdoorDepartNation() {
            return base.Channel.LoadOutdoorDepartNation();
        }

        public System.Data.DataSet LoadControllerLine(int SelequipID) {
            return base.Channel.LoadControllerLine(SelequipID);
        }

        public System.Data.DataSet LoadControllerOutdoor(int SelequipID) {
            return base.Channel.LoadControllerOutdoor(SelequipID);
        }

        public System.Data.DataSet GetDepartNation(int equipID, string equipTypeBCD) {
            return base.Channel.GetDepartNation(equipID, equipTypeBCD);
        }

        public bool DeleteDepartNation(int equipID, string equipTypeBCD) {
            return base.Channel.DeleteDepartNation(equipID, equipTypeBCD);
        }

        public void InsertDepartNation(System.Data.DataTable dt, int SelequipID, string equipTypeBCD) {
            base.Channel.InsertDepartNation(dt, SelequipID, equipTypeBCD);
        }

        public bool Save_ugController(System.Data.DataTable dt) {
            return base.Channel.Save_ugController(dt);
        }

        public System.Data.DataSet GetControllerID() {
            return base.Channel.GetControllerID();
        }

        public bool DeleteControllerLine(int upCtrlID) {
            return base.Channel.DeleteControllerLine(upCtrlID);
        }

        public void InsertControllerLine(System.Data.DataTable dt, int SelequipID) {
            base.Channel.InsertControllerLine(dt, SelequipID);
        }

        public bool DeleteControllerOutdoor(int ctrlID) {
            return base.Channel.DeleteControllerOutdoor(ctrlID);
        }

        public void InsertControllerOutdoor(System.Data.DataTable dt, int SelequipID) {
            base.Channel.InsertControllerOutdoor(dt, SelequipID);
        }

        public string GetChannelCnt(int ctrlID, string what) {
            return base.Channel.GetChannelCnt(ctrlID, what);
        }

        public System.Data.DataSet Get2BCD(string GroupCD, string Sel1BCD) {
            return base.Channel.Get2BCD(GroupCD, Sel1BCD);
        }

        public System.Data.DataSet LoadNation() {
            return base.Channel.LoadNation();
        }

        public System.Data.DataSet LoadState(int NationID) {
            return base.Channel.LoadState(NationID);
        }

        public System.Data.DataSet LoadCity(int NationID, int StateID) {
            return base.Channel.LoadCity(NationID, StateID);
        }

        public bool SaveNation(System.Data.DataTable dt) {
            return base.Channel.SaveNation(dt);
        }

        public bool SaveState(System.Data.DataTable dt) {
            return base.Channel.SaveState(dt);
        }

        public bool SaveDesignTemper(System.Data.DataTable dt) {
            return base.Channel.SaveDesignTemper(dt);
        }

        public System.Data.DataSet LoadDrainPipe() {
            return base.Channel.LoadDrainPipe();
        }

        public bool Save_ugDrainPipe(System.Data.DataTable dt) {
            return base.Channel.Save_ugDrainPipe(dt);
        }

        public bool InsertOrUpdateColumnNM(int doorID, decimal Column1, decimal Column2, decimal Column3, decimal Column4, decimal Column5, decimal Column6, decimal Column7, string Type) {
            return base.Channel.InsertOrUpdateColumnNM(doorID, Column1, Column2, Column3, Column4, Column5, Column6, Column7, Type);
        }

        public bool InsertOrUpdateWaterColumnNM(int doorID, decimal Column1_DB, decimal Column2_DB, decimal Column3_DB, decimal Column4_DB, decimal Column5_DB, string type) {
            return base.Channel.InsertOrUpdateWaterColumnNM(doorID, Column1_DB, Column2_DB, Column3_DB, Column4_DB, Column5_DB, type);
        }

        public bool InsertOrUpdateCAC_ColumnNM(int doorID, decimal Column1_DB, decimal Column2_DB, decimal Column3_DB, decimal Column4_DB, decimal Column5_DB, decimal Column6_DB, decimal Column1_WB, decimal Column2_WB, decimal Column3_WB, decimal Column4_WB, decimal Column5_WB, decimal Column6_WB, string type) {
            return base.Channel.InsertOrUpdateCAC_ColumnNM(doorID, Column1_DB, Column2_DB, Column3_DB, Column4_DB, Column5_DB, Column6_DB, Column1_WB, Column2_WB, Column3_WB, Column4_WB, Column5_WB, Column6_WB, type);
        }

        public bool InsertOrUpdateCAC_Cooling_ColumnNM_3Headers(int doorID, decimal Column1_DB, decimal Column2_DB, decimal Column3_DB, decimal Column1_WB, decimal Column2_WB, decimal Column3_WB) {
            return base.Channel.InsertOrUpdateCAC_Cooling_ColumnNM_3Headers(doorID, Column1_DB, Column2_DB, Column3_DB, Column1_WB, Column2_WB, Column3_WB);
        }

        public bool InsertOrUpdateCAC_Heating_ColumnNM_3Headers(int doorID, decimal Column1_DB, decimal Column2_DB, decimal Column3_DB) {
            return base.Channel.InsertOrUpdateCAC_Heating_ColumnNM_3Headers(doorID, Column1_DB, Column2_DB, Column3_DB);
        }

        public bool InsertOrUpdateColumnNM_DOAS(int doorID, decimal Column1, decimal Column2, decimal Column3, decimal Column4, decimal Column5, decimal Column6, decimal Column7) {
            return base.Channel.InsertOrUpdateColumnNM_DOAS(doorID, Column1, Column2, Column3, Column4, Column5, Column6, Column7);
        }

        public System.Data.DataSet LoadIndoorAbilityRevCooling(int SelindoorID) {
            return base.Channel.LoadIndoorAbilityRevCooling(SelindoorID);
        }

        public System.Data.DataSet LoadIndoorAbilityRevHeating(int SelindoorID) {
            return base.Channel.LoadIndoorAbilityRevHeating(SelindoorID);
        }

        public System.Data.DataSet GetColumnNM_IndoorAbilityRevCooling(int SelindoorID) {
            return base.Channel.GetColumnNM_IndoorAbilityRevCooling(SelindoorID);
        }

        public System.Data.DataSet GetColumnNM_IndoorAbilityRevHeating(int SelindoorID) {
            return base.Channel.GetColumnNM_IndoorAbilityRevHeating(SelindoorID);
        }

        public bool SaveIndoorAbilityRevCooling(System.Data.DataTable dt) {
            return base.Channel.SaveIndoorAbilityRevCooling(dt);
        }

        public bool SaveIndoorAbilityRevHeating(System.Data.DataTable dt) {
            return base.Channel.SaveIndoorAbilityRevHeating(dt);
        }

        public System.Data.DataSet LoadIndoorPanel() {
            return base.Channel.LoadIndoorPanel();
        }

        public System.Data.DataSet LoadIndoorAcc() {
            return base.Channel.LoadIndoorAcc();
        }

        public bool DeleteIndoorAcc(int indoorID) {
            return base.Channel.DeleteIndoorAcc(indoorID);
        }

        public void InsertIndoorPanel(System.Data.DataTable dt, string AccClassBCD, int SelindoorID) {
            base.Channel.InsertIndoorPanel(dt, AccClassBCD, SelindoorID);
        }
    }
}
