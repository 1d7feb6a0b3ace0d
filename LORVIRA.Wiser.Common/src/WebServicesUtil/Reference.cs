namespace LORVIRA.Wiser.WebServicesUtil {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void SearchSubstancesCompletedEventHandler(object sender, SearchSubstancesCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void SetIncidentSubstanceListCompletedEventHandler(object sender, SetIncidentSubstanceListCompletedEventArgs e);
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://wiser.example/webservices")]
    public enum SubstanceSortOrder {
        
        /// <remarks/>
        Name,
        
        /// <remarks/>
        CAS_RN,
        
        /// <remarks/>
        STCC,
        
        /// <remarks/>
        UN_NA,
    }
}
