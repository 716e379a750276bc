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

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
internal partial class ciselnikClient : System.ServiceModel.ClientBase<CUZK_Library.CiselnikReference.ciselnik> {
    
    public ciselnikClient() {
    }
    
    public CUZK_Library.CiselnikReference.SeznamOkresuResponseType seznamOkresu(CUZK_Library.CiselnikReference.SeznamOkresuRequestType SeznamOkresuRequest1) {
        CUZK_Library.CiselnikReference.seznamOkresuRequest inValue = new CUZK_Library.CiselnikReference.seznamOkresuRequest();
        inValue.SeznamOkresuRequest1 = SeznamOkresuRequest1;
        CUZK_Library.CiselnikReference.seznamOkresuResponse retVal = base.Channel.seznamOkresu(inValue);
        return retVal.SeznamOkresuResponse1;
    }
    
    public CUZK_Library.CiselnikReference.SeznamObciResponseType seznamObci(CUZK_Library.CiselnikReference.SeznamObciRequestType SeznamObciRequest1) {
        CUZK_Library.CiselnikReference.seznamObciRequest inValue = new CUZK_Library.CiselnikReference.seznamObciRequest();
        inValue.SeznamObciRequest1 = SeznamObciRequest1;
        CUZK_Library.CiselnikReference.seznamObciResponse retVal = base.Channel.seznamObci(inValue);
        return retVal.SeznamObciResponse1;
    }
    
    public CUZK_Library.CiselnikReference.SeznamCastiObciResponseType seznamCastiObci(CUZK_Library.CiselnikReference.SeznamCastiObciRequestType SeznamCastiObciRequest1) {
        CUZK_Library.CiselnikReference.seznamCastiObciRequest inValue = new CUZK_Library.CiselnikReference.seznamCastiObciRequest();
        inValue.SeznamCastiObciRequest1 = SeznamCastiObciRequest1;
        CUZK_Library.CiselnikReference.seznamCastiObciResponse retVal = base.Channel.seznamCastiObci(inValue);
        return retVal.SeznamCastiObciResponse1;
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class stavWSRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class stavWSResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamCiselnikuRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamCiselnikuResponse {
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamCastiObciRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="SeznamCastiObciRequest", Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9", Order=0)]
    public CUZK_Library.CiselnikReference.SeznamCastiObciRequestType SeznamCastiObciRequest1;
    
    public seznamCastiObciRequest() {
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamCastiObciResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="SeznamCastiObciResponse", Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9", Order=0)]
    public CUZK_Library.CiselnikReference.SeznamCastiObciResponseType SeznamCastiObciResponse1;
    
    public seznamCastiObciResponse() {
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamCislovaniParcelRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamCislovaniParcelResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamDruhuPozemkuRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamDruhuPozemkuResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamHistKURequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamHistKUResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamZpravRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamZpravResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamKrajuRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamKrajuResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamKURequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamKUResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamMestskychCastiRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamMestskychCastiResponse {
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamObciRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="SeznamObciRequest", Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9", Order=0)]
    public CUZK_Library.CiselnikReference.SeznamObciRequestType SeznamObciRequest1;
    
    public seznamObciRequest() {
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamObciResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="SeznamObciResponse", Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9", Order=0)]
    public CUZK_Library.CiselnikReference.SeznamObciResponseType SeznamObciResponse1;
    
    public seznamObciResponse() {
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamOkresuRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="SeznamOkresuRequest", Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9", Order=0)]
    public CUZK_Library.CiselnikReference.SeznamOkresuRequestType SeznamOkresuRequest1;
    
    public seznamOkresuRequest() {
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamOkresuResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="SeznamOkresuResponse", Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9", Order=0)]
    public CUZK_Library.CiselnikReference.SeznamOkresuResponseType SeznamOkresuResponse1;
    
    public seznamOkresuResponse() {
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamOperaciRizeniRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamOperaciRizeniResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamPracovistRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamPracovistResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamPredmetuRizeniRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamPredmetuRizeniResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamStatuRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamStatuResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamTypuJednotekRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamTypuJednotekResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamTypuOperaciRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamTypuOperaciResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamTypuOSRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamTypuOSResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamTypuParcelRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamTypuParcelResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamTypuPravnichVztahuRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamTypuPravnichVztahuResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamTypuRizeniRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamTypuRizeniResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamUlicRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamUlicResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamTypuStavebRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamTypuStavebResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamUceluRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamUceluResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamUrceniVymeryRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamUrceniVymeryResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamVyuzitiJednotkyRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamVyuzitiJednotkyResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamVyuzitiPozemkuRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamVyuzitiPozemkuResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamVyuzitiStavbyRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamVyuzitiStavbyResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamZpusobOchranyRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamZpusobOchranyResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamZdrojuCislovaniZERequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamZdrojuCislovaniZEResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamUceluPSRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamUceluPSResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamTypParcelyRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamTypParcelyResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamCharakteristikOSRequest {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamCharakteristikOSResponse {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class StavWSRequestType {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class StavWSResponseType {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class SeznamOkresuRequestType {
    
    /// <remarks/>
    public SeznamOkresuRequestTypeKde kde;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class SeznamOkresuRequestTypeKde {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("kodOkresu", typeof(SeznamOkresuRequestTypeKdeKodOkresu))]
    public object Item;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class SeznamOkresuRequestTypeKdeKodOkresu {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("kod", typeof(string))]
    public string Item;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class SeznamOkresuResponseType {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("okres")]
    public SeznamOkresuResponseTypeOkres[] okres;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class SeznamOkresuResponseTypeOkres {
    
    /// <remarks/>
    public string kod;
    
    /// <remarks/>
    public string nazev;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class SeznamObciRequestType {
    
    /// <remarks/>
    public SeznamObciRequestTypeKde kde;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class SeznamObciRequestTypeKde {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("kodObce", typeof(SeznamObciRequestTypeKdeKodObce))]
    [System.Xml.Serialization.XmlElementAttribute("nazevObce", typeof(SeznamObciRequestTypeKdeNazevObce))]
    public object Item;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class SeznamObciRequestTypeKdeKodObce {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("kod", typeof(string))]
    public string Item;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class SeznamObciRequestTypeKdeNazevObce {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("nazev", typeof(string))]
    public string Item;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class SeznamObciResponseType {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("obec")]
    public SeznamObciResponseTypeObec[] obec;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class SeznamObciResponseTypeObec {
    
    /// <remarks/>
    public string kod;
    
    /// <remarks/>
    public string nazev;
    
    /// <remarks/>
    public string okresKod;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class SeznamCastiObciRequestType {
    
    /// <remarks/>
    public SeznamCastiObciRequestTypeKde kde;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class SeznamCastiObciRequestTypeKde {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("kodObce", typeof(SeznamCastiObciRequestTypeKdeKodObce))]
    [System.Xml.Serialization.XmlElementAttribute("nazevCastiObce", typeof(SeznamCastiObciRequestTypeKdeNazevCastiObce))]
    public object Item;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class SeznamCastiObciRequestTypeKdeKodObce {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("kod", typeof(string))]
    public string Item;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class SeznamCastiObciRequestTypeKdeNazevCastiObce {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("nazev", typeof(string))]
    public string Item;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class SeznamCastiObciResponseType {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("castObce")]
    public SeznamCastiObciResponseTypeCastObce[] castObce;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("zprava", IsNullable=false)]
    public ZpravaServeruType[] vysledek;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://katastr.cuzk.cz/ciselnik/types/v2.9")]
public partial class SeznamCastiObciResponseTypeCastObce {
    
    /// <remarks/>
    public string kod;
    
    /// <remarks/>
    public string nazev;
    
    /// <remarks/>
    public string obecKod;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/baseTypes/v2.9")]
public partial class ZpravaServeruType {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string kod;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTextAttribute()]
    public string Value;
}
}
