namespace DVMPro.DVMWebService {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://dvm-service.example/", ConfigurationName="DVMWebService.ServiceSoap")]
    public interface ServiceSoap {

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveUDOASConfigOutdoor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveUDOASConfigOutdoor(System.Data.DataTable dt, int SelindoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveUDOASConfigMCU", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveUDOASConfigMCU(System.Data.DataTable dt, int SelindoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadAltitudeRev", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LoadAltitudeRev();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveAltitudeRev", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveAltitudeRev(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadIndoorAccRestrict", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LoadIndoorAccRestrict();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveIndoorAccRestrict", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveIndoorAccRestrict(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetIndoorTypes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetIndoorTypes(int indoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetOutdoorClass2BCD", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetOutdoorClass2BCD(int[] outdoorIDS);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetMixedForm_DVM_FJM", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetMixedForm_DVM_FJM(string indoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetMixedForm_CAC", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetMixedForm_CAC(string cacID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetMixedForm_ERV", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetMixedForm_ERV(string indoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetMixedFormOutdoor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetMixedFormOutdoor(string outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetMixOutdoorBySingleOutdoor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetMixOutdoorBySingleOutdoor(string singleOutdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ODMgr_UpdateModuleSpec", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ODMgr_UpdateModuleSpec(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertWaterMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertWaterMixCooling(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertWaterMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertWaterMixHeating(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeleteWaterMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteWaterMixCooling(string outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeleteWaterMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteWaterMixHeating(string outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/IsSingle", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        IsSingleResponse IsSingle(IsSingleRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeleteTemperMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteTemperMixCooling(string outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeleteTemperMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteTemperMixHeating(string outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/CopyTemperMixCoolingHeader", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CopyTemperMixCoolingHeader(int from, int to);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/CopyTemperMixHeatingHeader", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CopyTemperMixHeatingHeader(int from, int to);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadChillerGlycol", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadChillerGlycol();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadChillerGlycolDetail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadChillerGlycolDetail(string glycolID, string type);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ClearChillerGlycolDetail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ClearChillerGlycolDetail(string glycolID, string type);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetMaxGlycolID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetMaxGlycolID();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveChillerGlycol", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveChillerGlycol(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveChillerGlycolDetail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveChillerGlycolDetail(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadChillerFlowRate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadChillerFlowRate(string outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ClearChillerFlowRate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ClearChillerFlowRate(string outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveChillerFlowRate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveChillerFlowRate(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadChillerMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadChillerMixCooling(int outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadChillerMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadChillerMixHeating(int outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadChillerMixCoolingHeader", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadChillerMixCoolingHeader(int outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadChillerMixHeatingHeader", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadChillerMixHeatingHeader(int outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ClearChillerMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ClearChillerMixCooling(int outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ClearChillerMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ClearChillerMixHeating(int outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertOrUpdateColumnNM_ChillerCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertOrUpdateColumnNM_ChillerCooling(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertOrUpdateColumnNM_ChillerHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertOrUpdateColumnNM_ChillerHeating(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveChillerMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveChillerMixCooling(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveChillerMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveChillerMixHeating(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ODMgr_Chiller_Loader", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ODMgr_Chiller_Loader(string strIDX);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ODMgr_Chiller_Save", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ODMgr_Chiller_Save(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetPipeCaliberWater", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetPipeCaliberWater();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertChillerCombiItem", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertChillerCombiItem(double kW, int outdoorID, int count, int waterPipeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/UpdateChillerCombiItem", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateChillerCombiItem(int combID, double kW, int outdoorID, int count, int waterPipeID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeleteChillerCombiItem", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteChillerCombiItem(int combID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetChillerCombiItems", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetChillerCombiItems(string strOutdoorIDs);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetWaterCaliberMM", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetWaterCaliberMM();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetWaterCaliberInch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetWaterCaliberInch();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SelectGlycol", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet SelectGlycol(string outdoorClass1BCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadChillerPressDrop", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadChillerPressDrop(string outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ClearChillerPressDrop", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ClearChillerPressDrop(string outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveChillerPressDrop", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveChillerPressDrop(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetMaxDefrostID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetMaxDefrostID();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadChillerDefrost", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadChillerDefrost();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveChillerDefrost", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveChillerDefrost(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadChillerDefrostDetail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadChillerDefrostDetail(string defrostID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ClearChillerDefrostDetail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ClearChillerDefrostDetail(string defrostID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveChillerDefrostDetail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveChillerDefrostDetail(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SelectDefrostFactor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet SelectDefrostFactor(string outdoorClass1BCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadGridData_PipeCaliberWater", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadGridData_PipeCaliberWater();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DBWriter_PipeCaliberWater", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DBWriter_PipeCaliberWater(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadPartLoadEffi", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadPartLoadEffi(string outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ClearPartLoadEffi", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ClearPartLoadEffi(int outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SavePartLoadEffi", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SavePartLoadEffi(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetEnergyGradeOutdoor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetEnergyGradeOutdoor(int outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadNationListForFCU", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadNationListForFCU();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadFCUAccessory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadFCUAccessory();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadFCUAccDepartNation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadFCUAccDepartNation(string equipID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/Save_FCUAccDepartNation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Save_FCUAccDepartNation(string fcuAccID, string nationIds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertFCUAccessory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertFCUAccessory(string accClassBCD, string accBCD, bool usable, bool must, int cnt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/UpdateFCUAccessory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateFCUAccessory(string fcuAccID, bool bUsable, bool bMust, int cnt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeleteFCUAccessory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteFCUAccessory(string fcuAccID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetCurMaxFCUAccID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetCurMaxFCUAccID();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadAltCorrection", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadAltCorrection(string outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveAltCorrection", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveAltCorrection(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadAirflowRev", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LoadAirflowRev();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadAirflowRatioRev", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LoadAirflowRatioRev();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveAirflowRev", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveAirflowRev(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveAirflowRatioRev", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveAirflowRatioRev(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ClearWaterMixTable", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ClearWaterMixTable(string outdoorID, bool bIsCooling);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveDOASAbilityRevCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveDOASAbilityRevCooling(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveDOASAbilityRevHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveDOASAbilityRevHeating(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadDOASConfigOutdoor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadDOASConfigOutdoor(int SelindoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadDOASConfigMCU", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadDOASConfigMCU(int SelindoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadDOASConfig_AllMCU", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadDOASConfig_AllMCU();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ultraGrid1_InitializeRow_2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ultraGrid1_InitializeRow_2();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ultraGrid1_InitializeRow_3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ultraGrid1_InitializeRow_3(string refriTypeBCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ultraGrid2_InitializeRow_1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ultraGrid2_InitializeRow_1(string indoorClass2BCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ultraGrid2_InitializeRow_2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ultraGrid2_InitializeRow_2();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ultraGrid2_InitializeRow_3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ultraGrid2_InitializeRow_3(string refriTypeBCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ultraGrid2_InitializeRow_4", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ultraGrid2_InitializeRow_4(string outdoorClass1BCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ultraGrid2_InitializeRow_5", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ultraGrid2_InitializeRow_5(string outdoorClass1BCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ultraGrid2_InitializeRow_6", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ultraGrid2_InitializeRow_6();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ultraGrid2_InitializeRow_7", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ultraGrid2_InitializeRow_7();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ultraGrid3_InitializeRow_1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ultraGrid3_InitializeRow_1(string indoorClass2BCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ultraGrid3_InitializeRow_2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ultraGrid3_InitializeRow_2();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ultraGrid4_InitializeRow_1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ultraGrid4_InitializeRow_1(string indoorClass2BCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ultraGrid4_InitializeRow_2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ultraGrid4_InitializeRow_2();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ultraGrid4_InitializeRow_3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ultraGrid4_InitializeRow_3(string refriTypeBCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/OnCellListSelected_1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet OnCellListSelected_1(string indoorClass2BCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/OnCellListSelected_2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet OnCellListSelected_2(string pipeCaliberBCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DVM_FJM_DataLoader_1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet DVM_FJM_DataLoader_1(string strIDX);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/CAC_DataLoader_1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet CAC_DataLoader_1(string strIDX);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ERV_DataLoader_1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ERV_DataLoader_1(string strIDX);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/EHS_DataLoader_1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet EHS_DataLoader_1(string strIDX);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DOAS_DataLoader", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet DOAS_DataLoader(string strIDX);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DVM_FJM_Save", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DVM_FJM_Save(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/CAC_Save", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CAC_Save(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ERV_Save", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ERV_Save(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/EHS_Save", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool EHS_Save(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DOAS_Save", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DOAS_Save(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InitDroplist", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet InitDroplist();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadNationList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadNationList(string contBCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadComboBoxItems", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadComboBoxItems();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/CreateGridHeader", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet CreateGridHeader(string strPart);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/OnSave_OutdoorCombi_1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet OnSave_OutdoorCombi_1();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/OnSave_OutdoorCombi_2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet OnSave_OutdoorCombi_2(string equipID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetMixDS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetMixDS(string ids);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveOutdoorCombi", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveOutdoorCombi(System.Data.DataSet inDS, string newID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeleteOutdoorCombi", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteOutdoorCombi(string mixOutdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/WriteDepartNation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool WriteDepartNation(System.Data.DataSet departDS, string newID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/WriteOutdoorCombi", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool WriteOutdoorCombi(string newID, string singleOutdoorID, string singleOutdoorCount);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SelectTemperMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet SelectTemperMixCooling(string outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SelectTemperMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet SelectTemperMixHeating(string outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SelectWaterMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet SelectWaterMixCooling(string outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SelectWaterMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet SelectWaterMixHeating(string outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/UpdateTemperMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateTemperMixCooling(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/UpdateTemperMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateTemperMixHeating(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/UpdateWaterMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateWaterMixCooling(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/UpdateWaterMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateWaterMixHeating(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SelectPowerSpec", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet SelectPowerSpec();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SelectPipeCaliber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet SelectPipeCaliber(string refriTypeBCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SelectCompressor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet SelectCompressor(string outdoorClass1BCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SelectRefriFormula", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet SelectRefriFormula(string outdoorClass1BCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SelectPipeLenFormula", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet SelectPipeLenFormula(string outdoorClass1BCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SelectBaseCode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet SelectBaseCode(string groupCD, string baseCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ODMgr_DVM_FJM_Loader", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ODMgr_DVM_FJM_Loader(string strIDX);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ODMgr_GHP_Loader", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ODMgr_GHP_Loader(string strIDX);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ODMgr_WATER_GEO_Loader", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ODMgr_WATER_GEO_Loader(string strIDX);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ODMgr_DVM_FJM_Save", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ODMgr_DVM_FJM_Save(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ODMgr_WATER_GEO_Save", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ODMgr_WATER_GEO_Save(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ODMgr_GHP_Save", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ODMgr_GHP_Save(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ODComb_DepartNation_Delete", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ODComb_DepartNation_Delete(string deletedID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ODComb_OutdoorDVM_Delete", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ODComb_OutdoorDVM_Delete(string deletedID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ODComb_Comb_Delete", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool ODComb_Comb_Delete(string deletedID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ODComb_Wizard", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ODComb_Wizard(string outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ODMgr_GetCombinationSpecs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ODMgr_GetCombinationSpecs(string outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/UnfitOutdoor_IDSearch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet UnfitOutdoor_IDSearch(string strFamilySQL, string strNationSQL, string strLandSQL, string strFreqSQL);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/UploadFile_FileInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UploadFile_FileInfo(string destFileSubPath);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetPipeInchMap", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetPipeInchMap();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetIndoorSerarch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetIndoorSerarch(bool isCAC, string indoorQuery, string strDepartNation, string strPart, string strNation);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetOutdoorSearch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetOutdoorSearch(bool isCAC, string outdoorQuery, string strDepartNation, string strPart, string strNation);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetSingleList_OutdoorCombi", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetSingleList_OutdoorCombi(string strOutdoorClass, string strDepartNation, string strNationalString);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetLoadModuleList_OutdoorCombi", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetLoadModuleList_OutdoorCombi(string strOutdoorClass, string strDepartNation, string strNationalString);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetColumnNM_AbilityRevHydroHT", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetColumnNM_AbilityRevHydroHT(int SelHydroID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetColumnNM_AbilityRevHydroHE_Cooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetColumnNM_AbilityRevHydroHE_Cooling(int SelHydroID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetColumnNM_AbilityRevHydroHE_Heating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetColumnNM_AbilityRevHydroHE_Heating(int SelHydroID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadIndoorAbilityRevHydroHT", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadIndoorAbilityRevHydroHT(int SelHydroID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertOrUpdateColumnNM_HydroHT", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertOrUpdateColumnNM_HydroHT(int hydroID, decimal TC1, decimal TC2, decimal TC3, decimal TC4);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertOrUpdateColumnNM_HydroHECooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertOrUpdateColumnNM_HydroHECooling(int hydroID, decimal TC1, decimal TC2, decimal TC3, decimal TC4, decimal TC5);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertOrUpdateColumnNM_HydroHEHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertOrUpdateColumnNM_HydroHEHeating(int hydroID, decimal TC1, decimal TC2, decimal TC3, decimal TC4);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveHydroHTAbilityRev", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveHydroHTAbilityRev(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveHydroHECoolingAbilityRev", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveHydroHECoolingAbilityRev(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveHydroHEHeatingAbilityRev", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveHydroHEHeatingAbilityRev(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadIndoorAbilityRevHydroHE_Cooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadIndoorAbilityRevHydroHE_Cooling(int SelHydroID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadIndoorAbilityRevHydroHE_Heating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadIndoorAbilityRevHydroHE_Heating(int SelHydroID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetHydroType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetHydroType(int SelHydroID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/CheckOutdoorUnitType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int CheckOutdoorUnitType(int SelOutdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadHydroFlowRate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadHydroFlowRate(int SelHydroID, string coolHeatDivBCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveHydroFlowRate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveHydroFlowRate(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertIndoorAcc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void InsertIndoorAcc(System.Data.DataTable dt, int SelindoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetPanel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetPanel(int indoorID, string accClassBCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetAcc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetAcc(int indoorID, string accClassBCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadIndoorDepartNation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadIndoorDepartNation();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadLongPipeHeadCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadLongPipeHeadCooling(int SeloutdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeleteLongPipeHeadCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteLongPipeHeadCooling(int SeloutdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeleteLongPipeHeadHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteLongPipeHeadHeating(int SeloutdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertLongPipeHeadCoolingHeader", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void InsertLongPipeHeadCoolingHeader(int SeloutdoorID, System.Data.DataTable dt_c);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertLongPipeHeadHeatingHeader", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void InsertLongPipeHeadHeatingHeader(int SeloutdoorID, System.Data.DataTable dt_h);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertLongPipeHeadCoolingData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void InsertLongPipeHeadCoolingData(int SeloutdoorID, System.Data.DataTable dt_c);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertLongPipeHeadHeatingData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void InsertLongPipeHeadHeatingData(int SeloutdoorID, System.Data.DataTable dt_h);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadLongPipeHeadHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadLongPipeHeadHeating(int SeloutdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadOutdoorAcc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadOutdoorAcc();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeleteOutdoorAcc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteOutdoorAcc(int outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertOutdoorAcc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void InsertOutdoorAcc(System.Data.DataTable dt_Acc, int SeloutdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetAcc_outdoor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetAcc_outdoor(int outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadOutdoorDepartNation_OutdoorDepartNation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadOutdoorDepartNation_OutdoorDepartNation();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadPipeSize", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadPipeSize();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeletePipeSizeOutdoor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeletePipeSizeOutdoor();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SavePipeSize", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SavePipeSize(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertPipeSize", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertPipeSize(int ID, string specBCD, string refriTypeBCD, string pipeTypeBCD, decimal doorCpctFrom, decimal doorCpctTo, int liqPipeID, int gasPipeID, int highGasPipeID, int liqPipeUP, int gasPipeUP, int highGasPipeUP);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadTemperMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadTemperMixCooling(int SeloutdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadTemperMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadTemperMixHeating(int SeloutdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadWaterMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadWaterMixCooling(int SeloutdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadWaterMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadWaterMixHeating(int SeloutdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadTemperMixCoolingHeader", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadTemperMixCoolingHeader(int outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadTemperMixHeatingHeader", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadTemperMixHeatingHeader(int outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadWaterMixCoolingHeader", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadWaterMixCoolingHeader(int outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadWaterMixHeatingHeader", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadWaterMixHeatingHeader(int outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadCACMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadCACMixCooling(int SelCACID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadCACMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadCACMixHeating(int SelCACID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetColumnNM_TemperMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetColumnNM_TemperMixCooling(int SeloutdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetColumnNM_TemperMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetColumnNM_TemperMixHeating(int SeloutdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetColumnNM_WaterMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetColumnNM_WaterMixCooling(int SeloutdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetColumnNM_WaterMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetColumnNM_WaterMixHeating(int SeloutdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetColumnNM_CACMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetColumnNM_CACMixCooling(int SelCACID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetColumnNM_CACMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetColumnNM_CACMixHeating(int SelCACID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadDOASAbilityRevCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadDOASAbilityRevCooling(int SelindoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadDOASAbilityRevHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadDOASAbilityRevHeating(int SelindoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetColumnNM_DOASAbilityRevCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetColumnNM_DOASAbilityRevCooling(int SelindoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveTemperMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveTemperMixCooling(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveTemperMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveTemperMixHeating(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveWaterMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveWaterMixCooling(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveWaterMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveWaterMixHeating(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveCACMixCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveCACMixCooling(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveCACMixHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveCACMixHeating(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadUnfitInOutdoor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadUnfitInOutdoor(int SelindoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeleteUnfitInOutdoor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteUnfitInOutdoor(int indoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertUnfitInOutdoor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void InsertUnfitInOutdoor(System.Data.DataTable dt, int SelindoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveUnfitInOutdoor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveUnfitInOutdoor(System.Data.DataTable dt, int SelindoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadGridData_Compressor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadGridData_Compressor();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DBWriter_Compressor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DBWriter_Compressor(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/CalcTestResult_IndoorAbilityRev", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet CalcTestResult_IndoorAbilityRev(string opt, decimal DBT, decimal WBT, int _indoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/CalcTestResult_LongPipeHead", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet CalcTestResult_LongPipeHead(string coolHeatDivBCD, decimal head, decimal longPipe, int _outdoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DistributeDB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int DistributeDB(string remark);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/RestoreDB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int RestoreDB();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/RestorePhysicalDB", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool RestorePhysicalDB();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadGridData_PanelMgr", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadGridData_PanelMgr();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DBWriter_PanelMgr", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DBWriter_PanelMgr(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadGridData_PipeCaliber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadGridData_PipeCaliber();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DBWriter_PipeCaliber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DBWriter_PipeCaliber(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadData_PowerSpecMgr", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadData_PowerSpecMgr();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/Save_PowerSpecMgr", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Save_PowerSpecMgr(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/CalcTestResult_TemperMix", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet CalcTestResult_TemperMix(string opt, decimal DBT, decimal WBT, int _outdoorID, decimal comb);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadData_ConnectLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadData_ConnectLog();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadData_ConnectionLogs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable LoadData_ConnectionLogs(string from, string to);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadDBHistory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadDBHistory();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveDBHistory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveDBHistory(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadGridData_PipeLenFormula", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadGridData_PipeLenFormula();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DBWriter_PipeLenFormula", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DBWriter_PipeLenFormula(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadGridData_PipeMaterial", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadGridData_PipeMaterial();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DBWriter_PipeMaterial", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DBWriter_PipeMaterial(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadGridData_RefriFormula", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadGridData_RefriFormula();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DBWriter_RefriFormula", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DBWriter_RefriFormula(System.Data.DataSet ds);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/AddRefriSave", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool AddRefriSave(System.Data.DataSet ds, string m_strFormulaID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/OnBuildAddRefriGrid", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet OnBuildAddRefriGrid(string strFormulaID, bool bInch);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetMaxformulaID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetMaxformulaID();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadData_UserManager", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadData_UserManager();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/Save_UserManager1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Save_UserManager1(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/Save_UserManager2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Save_UserManager2(int userId, string inSql);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/Save_UserManager3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Save_UserManager3(string userId, string inSql);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetAllowedNations", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetAllowedNations(int userId);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetBaseCodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetBaseCodes(string groupCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetBaseCodes2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetBaseCodes2(string groupCD, string parentBaseCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/ultraGrid1_InitializeRow_1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet ultraGrid1_InitializeRow_1(string indoorClass2BCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/FileExists", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool FileExists(string fileSubPath);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/UploadFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UploadFileResponse UploadFile(UploadFileRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetThumbNailImage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object GetThumbNailImage(string fileSubPath);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetSWUpdateList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetSWUpdateList(int version);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetSWUpdateList64", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetSWUpdateList64(int version);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetDBUpdateList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetDBUpdateList(int version, bool isTestMode);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetDBUpdateListByFile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetDBUpdateListByFile(int version, bool isTestMode);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetDBUpdateListByFile_ASVR", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetDBUpdateListByFile_ASVR(int version, bool isTestMode);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetFileUpdateList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetFileUpdateList(int version, bool isTestMode);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetDBUpdateInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetDBUpdateInfo(int version);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/RequestAuthoCodeTest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int RequestAuthoCodeTest(string reqCD, string email, string familyNM, string firstNM, string secondNM, string tel, string company, int nationID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetAuthoCode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetAuthoCode(int userID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertConnectLog", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertConnectLog(int nationID, int type);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetSWHistory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetSWHistory();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadBaseGroup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadBaseGroup();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadBaseCode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadBaseCode(string GroupCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadBaseCode4", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadBaseCode4(string GroupCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetBaseUPCD", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetBaseUPCD(string GroupCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveCode_ugCode4", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveCode_ugCode4(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveCode_ugCode2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveCode_ugCode2(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertBaseCode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertBaseCode(string GroupCD, string BaseCD, string BaseNM, int seq, string remark);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetNewbaseCD", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetNewbaseCD(string GroupCD, string baseUPCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetNewseq", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetNewseq(string GroupCD, string baseUPCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadIndoorType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadIndoorType();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetClass2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetClass2(string Class1);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveIndoor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void SaveIndoor(System.Data.DataTable dt, string SelGroupCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetNewIndoorTypeID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetNewIndoorTypeID(string IndoorClass2BCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeleteIndoorType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteIndoorType(string IndoorClass2BCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertIndoorType", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertIndoorType(string IndoorTypeID, string LangBCD, string IndoorClass2BCD, string Name);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/Getlang", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet Getlang();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetIndoorTypeInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetIndoorTypeInfo(string IndoorClass2BCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadPipeCaliberUp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadPipeCaliberUp();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadPipeCaliberUpInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadPipeCaliberUpInfo(string PipeUpSpecBCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetPipeCaliber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetPipeCaliber();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetPipeCaliberInch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetPipeCaliberInch();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetcaliberMM", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetcaliberMM(string refriTypeBCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetcaliberInch", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetcaliberInch(string refriTypeBCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveBaseCode_PipeCaliber", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveBaseCode_PipeCaliber(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertBaseCode_PipeCaliberUp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertBaseCode_PipeCaliberUp(string GroupCD, string BaseCD, string BaseNM, int seq);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeletePipeCaliberUp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeletePipeCaliberUp(string pipeUpSpecBCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertPipeCaliberUp", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void InsertPipeCaliberUp(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetBaseCodeNaming", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetBaseCodeNaming();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetlangNM", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetlangNM(string baseCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetGroupNMBaseNM", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetGroupNMBaseNM();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/UpdateBaseCodeNaming", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateBaseCodeNaming(string groupCD, string baseCD, string langBCD, string name);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadController", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadController();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadOutdoorDepartNation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadOutdoorDepartNation();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadControllerLine", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadControllerLine(int SelequipID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadControllerOutdoor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadControllerOutdoor(int SelequipID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetDepartNation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetDepartNation(int equipID, string equipTypeBCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeleteDepartNation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteDepartNation(int equipID, string equipTypeBCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertDepartNation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void InsertDepartNation(System.Data.DataTable dt, int SelequipID, string equipTypeBCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/Save_ugController", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Save_ugController(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetControllerID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetControllerID();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeleteControllerLine", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteControllerLine(int upCtrlID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertControllerLine", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void InsertControllerLine(System.Data.DataTable dt, int SelequipID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeleteControllerOutdoor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteControllerOutdoor(int ctrlID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertControllerOutdoor", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void InsertControllerOutdoor(System.Data.DataTable dt, int SelequipID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetChannelCnt", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetChannelCnt(int ctrlID, string what);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/Get2BCD", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet Get2BCD(string GroupCD, string Sel1BCD);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadNation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadNation();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadState(int NationID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadCity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadCity(int NationID, int StateID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveNation", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveNation(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveState", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveState(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveDesignTemper", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveDesignTemper(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadDrainPipe", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadDrainPipe();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/Save_ugDrainPipe", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Save_ugDrainPipe(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertOrUpdateColumnNM", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertOrUpdateColumnNM(int doorID, decimal Column1, decimal Column2, decimal Column3, decimal Column4, decimal Column5, decimal Column6, decimal Column7, string Type);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertOrUpdateWaterColumnNM", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertOrUpdateWaterColumnNM(int doorID, decimal Column1_DB, decimal Column2_DB, decimal Column3_DB, decimal Column4_DB, decimal Column5_DB, string type);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertOrUpdateCAC_ColumnNM", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertOrUpdateCAC_ColumnNM(int doorID, decimal Column1_DB, decimal Column2_DB, decimal Column3_DB, decimal Column4_DB, decimal Column5_DB, decimal Column6_DB, decimal Column1_WB, decimal Column2_WB, decimal Column3_WB, decimal Column4_WB, decimal Column5_WB, decimal Column6_WB, string type);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertOrUpdateCAC_Cooling_ColumnNM_3Headers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertOrUpdateCAC_Cooling_ColumnNM_3Headers(int doorID, decimal Column1_DB, decimal Column2_DB, decimal Column3_DB, decimal Column1_WB, decimal Column2_WB, decimal Column3_WB);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertOrUpdateCAC_Heating_ColumnNM_3Headers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertOrUpdateCAC_Heating_ColumnNM_3Headers(int doorID, decimal Column1_DB, decimal Column2_DB, decimal Column3_DB);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertOrUpdateColumnNM_DOAS", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertOrUpdateColumnNM_DOAS(int doorID, decimal Column1, decimal Column2, decimal Column3, decimal Column4, decimal Column5, decimal Column6, decimal Column7);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadIndoorAbilityRevCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadIndoorAbilityRevCooling(int SelindoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadIndoorAbilityRevHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadIndoorAbilityRevHeating(int SelindoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetColumnNM_IndoorAbilityRevCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetColumnNM_IndoorAbilityRevCooling(int SelindoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/GetColumnNM_IndoorAbilityRevHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet GetColumnNM_IndoorAbilityRevHeating(int SelindoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveIndoorAbilityRevCooling", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveIndoorAbilityRevCooling(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/SaveIndoorAbilityRevHeating", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SaveIndoorAbilityRevHeating(System.Data.DataTable dt);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadIndoorPanel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadIndoorPanel();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/LoadIndoorAcc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataSet LoadIndoorAcc();

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/DeleteIndoorAcc", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteIndoorAcc(int indoorID);

        [System.ServiceModel.OperationContractAttribute(Action="http://dvm-service.example/InsertIndoorPanel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void InsertIndoorPanel(System.Data.DataTable dt, string AccClassBCD, int SelindoorID);
    }
}
