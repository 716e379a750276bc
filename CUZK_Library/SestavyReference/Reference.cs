namespace CUZK_Library.SestavyReference {

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/baseTypes/v2.9")]
public enum AnoNeType {
    
    /// <remarks/>
    a,
    
    /// <remarks/>
    n,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/baseTypes/v2.9")]
public enum FormatSestavyType {
    
    /// <remarks/>
    pdf,
    
    /// <remarks/>
    xml,
    
    /// <remarks/>
    html,
    
    /// <remarks/>
    zip,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9", IncludeInSchema=false)]
public enum ItemChoiceType {
    
    /// <remarks/>
    rizeniCislo,
    
    /// <remarks/>
    rizeniId,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9", IncludeInSchema=false)]
public enum ItemChoiceType1 {
    
    /// <remarks/>
    rizeniCislo,
    
    /// <remarks/>
    rizeniId,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9", IncludeInSchema=false)]
public enum ItemChoiceType2 {
    
    /// <remarks/>
    krajKod,
    
    /// <remarks/>
    obecKod,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9", IncludeInSchema=false)]
public enum ItemChoiceType3 {
    
    /// <remarks/>
    krajKod,
    
    /// <remarks/>
    obecKod,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9", IncludeInSchema=false)]
public enum Items1ChoiceType {
    
    /// <remarks/>
    cisloJednaci,
    
    /// <remarks/>
    overovaciDolozka,
    
    /// <remarks/>
    poradoveCislo,
    
    /// <remarks/>
    ucelKod,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9", IncludeInSchema=false)]
public enum Items1ChoiceType1 {
    
    /// <remarks/>
    cisloJednaci,
    
    /// <remarks/>
    overovaciDolozka,
    
    /// <remarks/>
    poradoveCislo,
    
    /// <remarks/>
    ucelKod,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9", IncludeInSchema=false)]
public enum Items1ChoiceType2 {
    
    /// <remarks/>
    cisloJednaci,
    
    /// <remarks/>
    overovaciDolozka,
    
    /// <remarks/>
    poradoveCislo,
    
    /// <remarks/>
    ucelKod,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9", IncludeInSchema=false)]
public enum Items1ChoiceType3 {
    
    /// <remarks/>
    cisloJednaci,
    
    /// <remarks/>
    overovaciDolozka,
    
    /// <remarks/>
    poradoveCislo,
    
    /// <remarks/>
    ucelKod,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9", IncludeInSchema=false)]
public enum Items1ChoiceType4 {
    
    /// <remarks/>
    cisloJednaci,
    
    /// <remarks/>
    overovaciDolozka,
    
    /// <remarks/>
    poradoveCislo,
    
    /// <remarks/>
    ucelKod,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9")]
public enum TypSeznamuObjektuType {
    
    /// <remarks/>
    STA_S,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9")]
public enum ReportStavType {
    
    /// <remarks/>
    čeká,
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("vytváří se")]
    vytváříse,
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("podepisuje se")]
    podepisujese,
    
    /// <remarks/>
    zpracován,
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("chyba při vytváření")]
    chybapřivytváření,
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("chyba při zpracování")]
    chybapřizpracování,
    
    /// <remarks/>
    zaúčtován,
    
    /// <remarks/>
    zrušen,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://katastr.cuzk.cz/sestavy/v2.9", ConfigurationName="SestavyReference.sestavy")]
internal interface sestavy {
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/sestavy/generujLVPresObjekty", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    CUZK_Library.SestavyReference.generujLVPresObjektyResponse generujLVPresObjekty(CUZK_Library.SestavyReference.generujLVPresObjektyRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/sestavy/vratSestavu", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    CUZK_Library.SestavyReference.vratSestavuResponse vratSestavu(CUZK_Library.SestavyReference.vratSestavuRequest request);
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/sestavy/seznamSestav", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    CUZK_Library.SestavyReference.seznamSestavResponse seznamSestav(CUZK_Library.SestavyReference.seznamSestavRequest request);
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
internal partial class sestavyClient : System.ServiceModel.ClientBase<CUZK_Library.SestavyReference.sestavy> {
    
    public sestavyClient() {
    }
    
    public CUZK_Library.SestavyReference.GenerujSestavuResponseType generujLVPresObjekty(CUZK_Library.SestavyReference.GenerujLVPresObjektyRequestType GenerujLVPresObjektyRequest1) {
        CUZK_Library.SestavyReference.generujLVPresObjektyRequest inValue = new CUZK_Library.SestavyReference.generujLVPresObjektyRequest();
        inValue.GenerujLVPresObjektyRequest1 = GenerujLVPresObjektyRequest1;
        CUZK_Library.SestavyReference.generujLVPresObjektyResponse retVal = base.Channel.generujLVPresObjekty(inValue);
        return retVal.GenerujLVPresObjektyResponse1;
    }
    
    public CUZK_Library.SestavyReference.GenerujSestavuResponseType vratSestavu(CUZK_Library.SestavyReference.VratSestavuRequestType VratSestavuRequest1) {
        CUZK_Library.SestavyReference.vratSestavuRequest inValue = new CUZK_Library.SestavyReference.vratSestavuRequest();
        inValue.VratSestavuRequest1 = VratSestavuRequest1;
        CUZK_Library.SestavyReference.vratSestavuResponse retVal = base.Channel.vratSestavu(inValue);
        return retVal.VratSestavuResponse1;
    }
    
    public CUZK_Library.SestavyReference.GenerujSestavuResponseType seznamSestav(CUZK_Library.SestavyReference.SeznamSestavRequestType SeznamSestavRequest1) {
        CUZK_Library.SestavyReference.seznamSestavRequest inValue = new CUZK_Library.SestavyReference.seznamSestavRequest();
        inValue.SeznamSestavRequest1 = SeznamSestavRequest1;
        CUZK_Library.SestavyReference.seznamSestavResponse retVal = base.Channel.seznamSestav(inValue);
        return retVal.SeznamSestavResponse1;
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class generujLVPresObjektyRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="GenerujLVPresObjektyRequest", Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9", Order=0)]
    public CUZK_Library.SestavyReference.GenerujLVPresObjektyRequestType GenerujLVPresObjektyRequest1;
    
    public generujLVPresObjektyRequest() {
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class generujLVPresObjektyResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="GenerujLVPresObjektyResponse", Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9", Order=0)]
    public CUZK_Library.SestavyReference.GenerujSestavuResponseType GenerujLVPresObjektyResponse1;
    
    public generujLVPresObjektyResponse() {
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class vratSestavuRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="VratSestavuRequest", Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9", Order=0)]
    public CUZK_Library.SestavyReference.VratSestavuRequestType VratSestavuRequest1;
    
    public vratSestavuRequest() {
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class vratSestavuResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="VratSestavuResponse", Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9", Order=0)]
    public CUZK_Library.SestavyReference.GenerujSestavuResponseType VratSestavuResponse1;
    
    public vratSestavuResponse() {
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamSestavRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="SeznamSestavRequest", Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9", Order=0)]
    public CUZK_Library.SestavyReference.SeznamSestavRequestType SeznamSestavRequest1;
    
    public seznamSestavRequest() {
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class seznamSestavResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="SeznamSestavResponse", Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9", Order=0)]
    public CUZK_Library.SestavyReference.GenerujSestavuResponseType SeznamSestavResponse1;
    
    public seznamSestavResponse() {
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9")]
public partial class GenerujLVPresObjektyRequestType {
    
    /// <remarks/>
    public FormatSestavyType format;
    
    /// <remarks/>
    public AnoNeType castecnyVypis;
    
    /// <remarks/>
    public TypSeznamuObjektuType seznamuObjektuTyp;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("objektId", IsNullable=false)]
    public string[] seznamObjektu;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9")]
public partial class VratSestavuRequestType {
    
    /// <remarks/>
    public string idSestavy;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9")]
public partial class SeznamSestavRequestType {
    
    /// <remarks/>
    public string idSestavy;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9")]
public partial class GenerujSestavuResponseType {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("report", IsNullable=false)]
    public ReportType[] reportList;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/sestavy/types/v2.9")]
public partial class ReportType {
    
    /// <remarks/>
    public string id;
    
    /// <remarks/>
    public string nazev;
    
    /// <remarks/>
    public System.DateTime datumPozadavku;
    
    /// <remarks/>
    public FormatSestavyType format;
    
    /// <remarks/>
    public ReportStavType stav;
    
    /// <remarks/>
    public string pocetJednotek;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
    public byte[] souborSestavy;
}
}
