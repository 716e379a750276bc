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
}
