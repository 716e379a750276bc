namespace CUZK_Library.CiselnikReference {

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/baseTypes/v2.9")]
public enum ZpravaServeruTypeType {
    
    /// <remarks/>
    INFORMACE,
    
    /// <remarks/>
    VAROVANI,
    
    /// <remarks/>
    CHYBA,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://katastr.cuzk.cz/ciselnik/v2.9", ConfigurationName="CiselnikReference.ciselnik")]
internal interface ciselnik {
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/stavWS", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    stavWSResponse stavWS(stavWSRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/stavWS", ReplyAction="*")]
    System.Threading.Tasks.Task<stavWSResponse> stavWSAsync(stavWSRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamCiselniku", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamCiselnikuResponse seznamCiselniku(seznamCiselnikuRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamCiselniku", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamCiselnikuResponse> seznamCiselnikuAsync(seznamCiselnikuRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamCastiObci", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamCastiObciResponse seznamCastiObci(seznamCastiObciRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamCastiObci", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamCastiObciResponse> seznamCastiObciAsync(seznamCastiObciRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamCislovaniParcel", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamCislovaniParcelResponse seznamCislovaniParcel(seznamCislovaniParcelRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamCislovaniParcel", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamCislovaniParcelResponse> seznamCislovaniParcelAsync(seznamCislovaniParcelRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamDruhuPozemku", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamDruhuPozemkuResponse seznamDruhuPozemku(seznamDruhuPozemkuRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamDruhuPozemku", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamDruhuPozemkuResponse> seznamDruhuPozemkuAsync(seznamDruhuPozemkuRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamHistKU", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamHistKUResponse seznamHistKU(seznamHistKURequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamHistKU", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamHistKUResponse> seznamHistKUAsync(seznamHistKURequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamZprav", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamZpravResponse seznamZprav(seznamZpravRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamZprav", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamZpravResponse> seznamZpravAsync(seznamZpravRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamKraju", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamKrajuResponse seznamKraju(seznamKrajuRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamKraju", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamKrajuResponse> seznamKrajuAsync(seznamKrajuRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamKU", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamKUResponse seznamKU(seznamKURequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamKU", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamKUResponse> seznamKUAsync(seznamKURequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamMestskychCasti", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamMestskychCastiResponse seznamMestskychCasti(seznamMestskychCastiRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamMestskychCasti", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamMestskychCastiResponse> seznamMestskychCastiAsync(seznamMestskychCastiRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamObci", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamObciResponse seznamObci(seznamObciRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamObci", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamObciResponse> seznamObciAsync(seznamObciRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamOkresu", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamOkresuResponse seznamOkresu(seznamOkresuRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamOkresu", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamOkresuResponse> seznamOkresuAsync(seznamOkresuRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamOperaciRizeni", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamOperaciRizeniResponse seznamOperaciRizeni(seznamOperaciRizeniRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamOperaciRizeni", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamOperaciRizeniResponse> seznamOperaciRizeniAsync(seznamOperaciRizeniRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamPracovist", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamPracovistResponse seznamPracovist(seznamPracovistRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamPracovist", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamPracovistResponse> seznamPracovistAsync(seznamPracovistRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamPredmetuRizeni", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamPredmetuRizeniResponse seznamPredmetuRizeni(seznamPredmetuRizeniRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamPredmetuRizeni", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamPredmetuRizeniResponse> seznamPredmetuRizeniAsync(seznamPredmetuRizeniRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamStatu", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamStatuResponse seznamStatu(seznamStatuRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamStatu", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamStatuResponse> seznamStatuAsync(seznamStatuRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamTypuJednotek", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamTypuJednotekResponse seznamTypuJednotek(seznamTypuJednotekRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamTypuJednotek", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamTypuJednotekResponse> seznamTypuJednotekAsync(seznamTypuJednotekRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamTypuOperaci", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamTypuOperaciResponse seznamTypuOperaci(seznamTypuOperaciRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamTypuOperaci", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamTypuOperaciResponse> seznamTypuOperaciAsync(seznamTypuOperaciRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamTypuOS", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamTypuOSResponse seznamTypuOS(seznamTypuOSRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamTypuOS", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamTypuOSResponse> seznamTypuOSAsync(seznamTypuOSRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamTypuParcel", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamTypuParcelResponse seznamTypuParcel(seznamTypuParcelRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamTypuParcel", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamTypuParcelResponse> seznamTypuParcelAsync(seznamTypuParcelRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamTypuPravnichVztahu", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamTypuPravnichVztahuResponse seznamTypuPravnichVztahu(seznamTypuPravnichVztahuRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamTypuPravnichVztahu", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamTypuPravnichVztahuResponse> seznamTypuPravnichVztahuAsync(seznamTypuPravnichVztahuRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamTypuRizeni", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamTypuRizeniResponse seznamTypuRizeni(seznamTypuRizeniRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamTypuRizeni", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamTypuRizeniResponse> seznamTypuRizeniAsync(seznamTypuRizeniRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamUlic", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamUlicResponse seznamUlic(seznamUlicRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamUlic", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamUlicResponse> seznamUlicAsync(seznamUlicRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamTypuStaveb", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamTypuStavebResponse seznamTypuStaveb(seznamTypuStavebRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamTypuStaveb", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamTypuStavebResponse> seznamTypuStavebAsync(seznamTypuStavebRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamUcelu", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamUceluResponse seznamUcelu(seznamUceluRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamUcelu", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamUceluResponse> seznamUceluAsync(seznamUceluRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamUrceniVymery", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamUrceniVymeryResponse seznamUrceniVymery(seznamUrceniVymeryRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamUrceniVymery", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamUrceniVymeryResponse> seznamUrceniVymeryAsync(seznamUrceniVymeryRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamVyuzitiJednotky", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamVyuzitiJednotkyResponse seznamVyuzitiJednotky(seznamVyuzitiJednotkyRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamVyuzitiJednotky", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamVyuzitiJednotkyResponse> seznamVyuzitiJednotkyAsync(seznamVyuzitiJednotkyRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamVyuzitiPozemku", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamVyuzitiPozemkuResponse seznamVyuzitiPozemku(seznamVyuzitiPozemkuRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamVyuzitiPozemku", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamVyuzitiPozemkuResponse> seznamVyuzitiPozemkuAsync(seznamVyuzitiPozemkuRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamVyuzitiStavby", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamVyuzitiStavbyResponse seznamVyuzitiStavby(seznamVyuzitiStavbyRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamVyuzitiStavby", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamVyuzitiStavbyResponse> seznamVyuzitiStavbyAsync(seznamVyuzitiStavbyRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamZpusobOchrany", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamZpusobOchranyResponse seznamZpusobOchrany(seznamZpusobOchranyRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamZpusobOchrany", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamZpusobOchranyResponse> seznamZpusobOchranyAsync(seznamZpusobOchranyRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamZdrojuCislovaniZE", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamZdrojuCislovaniZEResponse seznamZdrojuCislovaniZE(seznamZdrojuCislovaniZERequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamZdrojuCislovaniZE", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamZdrojuCislovaniZEResponse> seznamZdrojuCislovaniZEAsync(seznamZdrojuCislovaniZERequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamUceluPS", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamUceluPSResponse seznamUceluPS(seznamUceluPSRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamUceluPS", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamUceluPSResponse> seznamUceluPSAsync(seznamUceluPSRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamTypParcely", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamTypParcelyResponse seznamTypParcely(seznamTypParcelyRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamTypParcely", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamTypParcelyResponse> seznamTypParcelyAsync(seznamTypParcelyRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamCharakteristikOS", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSResponseType))]
    [System.ServiceModel.ServiceKnownTypeAttribute(typeof(StavWSRequestType))]
    seznamCharakteristikOSResponse seznamCharakteristikOS(seznamCharakteristikOSRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/ciselnik/seznamCharakteristikOS", ReplyAction="*")]
    System.Threading.Tasks.Task<seznamCharakteristikOSResponse> seznamCharakteristikOSAsync(seznamCharakteristikOSRequest request);
}
}
