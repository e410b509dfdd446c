namespace Oracle.SmartView.SDMExtension.XmlClasses
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://oracle.apps.epm.sdm.svp.commonschema")]
    public enum ColumnDataType {
        
        /// <remarks/>
        Text,
        
        /// <remarks/>
        Integer,
        
        /// <remarks/>
        Number,
        
        /// <remarks/>
        Date,
        
        /// <remarks/>
        DateTime,
        
        /// <remarks/>
        YesNo,
        
        /// <remarks/>
        TrueFalse,
        
        /// <remarks/>
        List,
    }
}
