namespace CUZK_Library.VyhledatReference {

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/vyhledat/types/v2.9", IncludeInSchema=false)]
public enum ItemsChoiceType3 {
    
    /// <remarks/>
    castObceKod,
    
    /// <remarks/>
    typStavbyKod,
    
    /// <remarks/>
    cisloDomovni,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://katastr.cuzk.cz/vyhledat/v2.9", ConfigurationName="VyhledatReference.vyhledat")]
internal interface vyhledat {
    
    /// <remarks/>
    [System.ServiceModel.OperationContractAttribute(Action="http://katastr.cuzk.cz/vyhledat/najdiStavbu", ReplyAction="*")]
    [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
    CUZK_Library.VyhledatReference.najdiStavbuResponse najdiStavbu(CUZK_Library.VyhledatReference.najdiStavbuRequest request);
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
internal partial class vyhledatClient : System.ServiceModel.ClientBase<CUZK_Library.VyhledatReference.vyhledat> {
    
    public vyhledatClient() {
    }
    
    public CUZK_Library.VyhledatReference.NajdiStavbuResponseType najdiStavbu(CUZK_Library.VyhledatReference.NajdiStavbuRequestType NajdiStavbuRequest1) {
        CUZK_Library.VyhledatReference.najdiStavbuRequest inValue = new CUZK_Library.VyhledatReference.najdiStavbuRequest();
        inValue.NajdiStavbuRequest1 = NajdiStavbuRequest1;
        CUZK_Library.VyhledatReference.najdiStavbuResponse retVal = base.Channel.najdiStavbu(inValue);
        return retVal.NajdiStavbuResponse1;
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class najdiStavbuRequest {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="NajdiStavbuRequest", Namespace="http://katastr.cuzk.cz/vyhledat/types/v2.9", Order=0)]
    public CUZK_Library.VyhledatReference.NajdiStavbuRequestType NajdiStavbuRequest1;
    
    public najdiStavbuRequest() {
    }
}

/// <remarks/>
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
[System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
public partial class najdiStavbuResponse {
    
    [System.ServiceModel.MessageBodyMemberAttribute(Name="NajdiStavbuResponse", Namespace="http://katastr.cuzk.cz/vyhledat/types/v2.9", Order=0)]
    public CUZK_Library.VyhledatReference.NajdiStavbuResponseType NajdiStavbuResponse1;
    
    public najdiStavbuResponse() {
    }
}

/// <remarks/>
[System.Xml.Serialization.XmlIncludeAttribute(typeof(StavWSRequestType1))]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/baseTypes/v2.9")]
public partial class StavWSRequestType {
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/vyhledat/types/v2.9")]
public partial class NajdiStavbuRequestType {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("castObceKod", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("cisloDomovni", typeof(string))]
    [System.Xml.Serialization.XmlElementAttribute("typStavbyKod", typeof(string))]
    [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
    public string[] Items;
    
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("ItemsElementName")]
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public ItemsChoiceType3[] ItemsElementName;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/vyhledat/types/v2.9")]
public partial class NajdiStavbuResponseType {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("stavba", IsNullable=false)]
    public StavbaType[] StavbaList;
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://katastr.cuzk.cz/vyhledat/types/v2.9")]
public partial class StavbaType {
    
    /// <remarks/>
    public string idStavby;
}

}
