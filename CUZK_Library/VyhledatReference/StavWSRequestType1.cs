using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace CUZK_Library.VyhledatReference
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "StavWSRequestType", Namespace = "http://katastr.cuzk.cz/vyhledat/types/v2.9")]
    public class StavWSRequestType1 : StavWSRequestType
    {
    }
}
