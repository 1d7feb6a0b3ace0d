namespace LORVIRA.Wiser.WebServicesUtil {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WiserSoap", Namespace="http://wiser.example/webservices")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AppModeTdc))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SubstanceGroup[]))]
    public class Wiser : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDatabaseVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetProfilesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDisclaimerOperationCompleted;
        
        private System.Threading.SendOrPostCallback NumSubstancesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAppModesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAppModeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubstanceCategoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubstanceCategoriesByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubstancesOperationCompleted;
        
        private System.Threading.SendOrPostCallback DisplaySubstanceCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubstanceByDisplaySubstanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchForSubstanceIndexOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchSubstancesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMenuItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAllMenuItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataElementsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataElementsPDAOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDataElementsByCatAbbrevOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPropertySearchSubjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSymptomSearchSubjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNFPASearchSubjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSubstanceCategorySearchSubjectsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInitialSearchDataOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCategorySearchItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchItemsForSubjectOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchSubjectsAndItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SearchByItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveSearchItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchResultsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSearchGroupedResultsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveSubstanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback ReinsertSubstanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetIncidentSubstanceListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetIncidentSubstanceListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetToolItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetToolItemOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetToolInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFlowChartOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferenceTopicTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferenceTopicOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferenceTopicByIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferenceTopicByReferenceDocumentIdOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferenceDocumentOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetReferenceDocumentImageOperationCompleted;
        
        public Wiser() {
			this.Url = "http://localhost/WiserService/Wiser.asmx";
			try {
				string configURL = Common.Util.ConfigurationSettings.GetSetting("WebServices URI");
				if (configURL != null) {
					this.Url = configURL;
				}				
			} catch (System.Exception e) {				
				throw new Exception("Error retrieving configuration data from WiserProxy!", e);
			}
        }
        
        public event GetVersionCompletedEventHandler GetVersionCompleted;
        
        public event GetDatabaseVersionCompletedEventHandler GetDatabaseVersionCompleted;
        
        public event GetProfilesCompletedEventHandler GetProfilesCompleted;
        
        public event GetDisclaimerCompletedEventHandler GetDisclaimerCompleted;
        
        public event NumSubstancesCompletedEventHandler NumSubstancesCompleted;
        
        public event GetAppModesCompletedEventHandler GetAppModesCompleted;
        
        public event GetAppModeCompletedEventHandler GetAppModeCompleted;
        
        public event GetSubstanceCategoriesCompletedEventHandler GetSubstanceCategoriesCompleted;
        
        public event GetSubstanceCategoriesByIDCompletedEventHandler GetSubstanceCategoriesByIDCompleted;
        
        public event GetSubstancesCompletedEventHandler GetSubstancesCompleted;
        
        public event DisplaySubstanceCountCompletedEventHandler DisplaySubstanceCountCompleted;
        
        public event GetSubstanceByDisplaySubstanceCompletedEventHandler GetSubstanceByDisplaySubstanceCompleted;
        
        public event SearchForSubstanceIndexCompletedEventHandler SearchForSubstanceIndexCompleted;
        
        public event SearchSubstancesCompletedEventHandler SearchSubstancesCompleted;
        
        public event GetMenuItemsCompletedEventHandler GetMenuItemsCompleted;
        
        public event GetAllMenuItemsCompletedEventHandler GetAllMenuItemsCompleted;
        
        public event GetDataElementsCompletedEventHandler GetDataElementsCompleted;
        
        public event GetDataElementsPDACompletedEventHandler GetDataElementsPDACompleted;
        
        public event GetDataElementsByCatAbbrevCompletedEventHandler GetDataElementsByCatAbbrevCompleted;
        
        public event GetPropertySearchSubjectsCompletedEventHandler GetPropertySearchSubjectsCompleted;
        
        public event GetSymptomSearchSubjectsCompletedEventHandler GetSymptomSearchSubjectsCompleted;
        
        public event GetNFPASearchSubjectsCompletedEventHandler GetNFPASearchSubjectsCompleted;
        
        public event GetSubstanceCategorySearchSubjectsCompletedEventHandler GetSubstanceCategorySearchSubjectsCompleted;
        
        public event GetInitialSearchDataCompletedEventHandler GetInitialSearchDataCompleted;
        
        public event GetCategorySearchItemsCompletedEventHandler GetCategorySearchItemsCompleted;
        
        public event GetSearchItemsForSubjectCompletedEventHandler GetSearchItemsForSubjectCompleted;
        
        public event GetSearchSubjectsAndItemsCompletedEventHandler GetSearchSubjectsAndItemsCompleted;
        
        public event SearchByItemsCompletedEventHandler SearchByItemsCompleted;
        
        public event RemoveSearchItemsCompletedEventHandler RemoveSearchItemsCompleted;
        
        public event GetSearchResultsCompletedEventHandler GetSearchResultsCompleted;
        
        public event GetSearchGroupedResultsCompletedEventHandler GetSearchGroupedResultsCompleted;
        
        public event RemoveSubstanceCompletedEventHandler RemoveSubstanceCompleted;
        
        public event ReinsertSubstanceCompletedEventHandler ReinsertSubstanceCompleted;
        
        public event SetIncidentSubstanceListCompletedEventHandler SetIncidentSubstanceListCompleted;
        
        public event GetIncidentSubstanceListCompletedEventHandler GetIncidentSubstanceListCompleted;
        
        public event GetToolItemsCompletedEventHandler GetToolItemsCompleted;
        
        public event GetToolItemCompletedEventHandler GetToolItemCompleted;
        
        public event GetToolInfoCompletedEventHandler GetToolInfoCompleted;
        
        public event GetFlowChartCompletedEventHandler GetFlowChartCompleted;
        
        public event GetReferenceTopicTypeCompletedEventHandler GetReferenceTopicTypeCompleted;
        
        public event GetReferenceTopicCompletedEventHandler GetReferenceTopicCompleted;
        
        public event GetReferenceTopicByIdCompletedEventHandler GetReferenceTopicByIdCompleted;
        
        public event GetReferenceTopicByReferenceDocumentIdCompletedEventHandler GetReferenceTopicByReferenceDocumentIdCompleted;
        
        public event GetReferenceDocumentCompletedEventHandler GetReferenceDocumentCompleted;
        
        public event GetReferenceDocumentImageCompletedEventHandler GetReferenceDocumentImageCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetVersion", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetVersion() {
            object[] results = this.Invoke("GetVersion", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetVersion(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVersion", new object[0], callback, asyncState);
        }
        
        public string EndGetVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetVersionAsync() {
            this.GetVersionAsync(null);
        }
        
        public void GetVersionAsync(object userState) {
            if ((this.GetVersionOperationCompleted == null)) {
                this.GetVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVersionOperationCompleted);
            }
            this.InvokeAsync("GetVersion", new object[0], this.GetVersionOperationCompleted, userState);
        }
        
        private void OnGetVersionOperationCompleted(object arg) {
            if ((this.GetVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetVersionCompleted(this, new GetVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetDatabaseVersion", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDatabaseVersion() {
            object[] results = this.Invoke("GetDatabaseVersion", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDatabaseVersion(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDatabaseVersion", new object[0], callback, asyncState);
        }
        
        public string EndGetDatabaseVersion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetDatabaseVersionAsync() {
            this.GetDatabaseVersionAsync(null);
        }
        
        public void GetDatabaseVersionAsync(object userState) {
            if ((this.GetDatabaseVersionOperationCompleted == null)) {
                this.GetDatabaseVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDatabaseVersionOperationCompleted);
            }
            this.InvokeAsync("GetDatabaseVersion", new object[0], this.GetDatabaseVersionOperationCompleted, userState);
        }
        
        private void OnGetDatabaseVersionOperationCompleted(object arg) {
            if ((this.GetDatabaseVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDatabaseVersionCompleted(this, new GetDatabaseVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetProfiles", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Profile[] GetProfiles() {
            object[] results = this.Invoke("GetProfiles", new object[0]);
            return ((Profile[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetProfiles(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetProfiles", new object[0], callback, asyncState);
        }
        
        public Profile[] EndGetProfiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Profile[])(results[0]));
        }
        
        public void GetProfilesAsync() {
            this.GetProfilesAsync(null);
        }
        
        public void GetProfilesAsync(object userState) {
            if ((this.GetProfilesOperationCompleted == null)) {
                this.GetProfilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetProfilesOperationCompleted);
            }
            this.InvokeAsync("GetProfiles", new object[0], this.GetProfilesOperationCompleted, userState);
        }
        
        private void OnGetProfilesOperationCompleted(object arg) {
            if ((this.GetProfilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetProfilesCompleted(this, new GetProfilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetDisclaimer", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetDisclaimer() {
            object[] results = this.Invoke("GetDisclaimer", new object[0]);
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetDisclaimer(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDisclaimer", new object[0], callback, asyncState);
        }
        
        public string EndGetDisclaimer(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void GetDisclaimerAsync() {
            this.GetDisclaimerAsync(null);
        }
        
        public void GetDisclaimerAsync(object userState) {
            if ((this.GetDisclaimerOperationCompleted == null)) {
                this.GetDisclaimerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDisclaimerOperationCompleted);
            }
            this.InvokeAsync("GetDisclaimer", new object[0], this.GetDisclaimerOperationCompleted, userState);
        }
        
        private void OnGetDisclaimerOperationCompleted(object arg) {
            if ((this.GetDisclaimerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDisclaimerCompleted(this, new GetDisclaimerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/NumSubstances", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int NumSubstances() {
            object[] results = this.Invoke("NumSubstances", new object[0]);
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginNumSubstances(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("NumSubstances", new object[0], callback, asyncState);
        }
        
        public int EndNumSubstances(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void NumSubstancesAsync() {
            this.NumSubstancesAsync(null);
        }
        
        public void NumSubstancesAsync(object userState) {
            if ((this.NumSubstancesOperationCompleted == null)) {
                this.NumSubstancesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNumSubstancesOperationCompleted);
            }
            this.InvokeAsync("NumSubstances", new object[0], this.NumSubstancesOperationCompleted, userState);
        }
        
        private void OnNumSubstancesOperationCompleted(object arg) {
            if ((this.NumSubstancesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NumSubstancesCompleted(this, new NumSubstancesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetAppModes", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AppMode[] GetAppModes() {
            object[] results = this.Invoke("GetAppModes", new object[0]);
            return ((AppMode[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAppModes(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAppModes", new object[0], callback, asyncState);
        }
        
        public AppMode[] EndGetAppModes(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppMode[])(results[0]));
        }
        
        public void GetAppModesAsync() {
            this.GetAppModesAsync(null);
        }
        
        public void GetAppModesAsync(object userState) {
            if ((this.GetAppModesOperationCompleted == null)) {
                this.GetAppModesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAppModesOperationCompleted);
            }
            this.InvokeAsync("GetAppModes", new object[0], this.GetAppModesOperationCompleted, userState);
        }
        
        private void OnGetAppModesOperationCompleted(object arg) {
            if ((this.GetAppModesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAppModesCompleted(this, new GetAppModesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetAppMode", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AppMode GetAppMode(int id) {
            object[] results = this.Invoke("GetAppMode", new object[] {
                        id});
            return ((AppMode)(results[0]));
        }
        
        public System.IAsyncResult BeginGetAppMode(int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAppMode", new object[] {
                        id}, callback, asyncState);
        }
        
        public AppMode EndGetAppMode(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((AppMode)(results[0]));
        }
        
        public void GetAppModeAsync(int id) {
            this.GetAppModeAsync(id, null);
        }
        
        public void GetAppModeAsync(int id, object userState) {
            if ((this.GetAppModeOperationCompleted == null)) {
                this.GetAppModeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAppModeOperationCompleted);
            }
            this.InvokeAsync("GetAppMode", new object[] {
                        id}, this.GetAppModeOperationCompleted, userState);
        }
        
        private void OnGetAppModeOperationCompleted(object arg) {
            if ((this.GetAppModeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAppModeCompleted(this, new GetAppModeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetSubstanceCategories", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SubstanceCategory[] GetSubstanceCategories(SubstanceCategory parentCategory) {
            object[] results = this.Invoke("GetSubstanceCategories", new object[] {
                        parentCategory});
            return ((SubstanceCategory[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetSubstanceCategories(SubstanceCategory parentCategory, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSubstanceCategories", new object[] {
                        parentCategory}, callback, asyncState);
        }
        
        public SubstanceCategory[] EndGetSubstanceCategories(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SubstanceCategory[])(results[0]));
        }
        
        public void GetSubstanceCategoriesAsync(SubstanceCategory parentCategory) {
            this.GetSubstanceCategoriesAsync(parentCategory, null);
        }
        
        public void GetSubstanceCategoriesAsync(SubstanceCategory parentCategory, object userState) {
            if ((this.GetSubstanceCategoriesOperationCompleted == null)) {
                this.GetSubstanceCategoriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubstanceCategoriesOperationCompleted);
            }
            this.InvokeAsync("GetSubstanceCategories", new object[] {
                        parentCategory}, this.GetSubstanceCategoriesOperationCompleted, userState);
        }
        
        private void OnGetSubstanceCategoriesOperationCompleted(object arg) {
            if ((this.GetSubstanceCategoriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSubstanceCategoriesCompleted(this, new GetSubstanceCategoriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetSubstanceCategoriesByID", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SubstanceCategory[] GetSubstanceCategoriesByID(int[] ids) {
            object[] results = this.Invoke("GetSubstanceCategoriesByID", new object[] {
                        ids});
            return ((SubstanceCategory[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetSubstanceCategoriesByID(int[] ids, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSubstanceCategoriesByID", new object[] {
                        ids}, callback, asyncState);
        }
        
        public SubstanceCategory[] EndGetSubstanceCategoriesByID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SubstanceCategory[])(results[0]));
        }
        
        public void GetSubstanceCategoriesByIDAsync(int[] ids) {
            this.GetSubstanceCategoriesByIDAsync(ids, null);
        }
        
        public void GetSubstanceCategoriesByIDAsync(int[] ids, object userState) {
            if ((this.GetSubstanceCategoriesByIDOperationCompleted == null)) {
                this.GetSubstanceCategoriesByIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubstanceCategoriesByIDOperationCompleted);
            }
            this.InvokeAsync("GetSubstanceCategoriesByID", new object[] {
                        ids}, this.GetSubstanceCategoriesByIDOperationCompleted, userState);
        }
        
        private void OnGetSubstanceCategoriesByIDOperationCompleted(object arg) {
            if ((this.GetSubstanceCategoriesByIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSubstanceCategoriesByIDCompleted(this, new GetSubstanceCategoriesByIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetSubstances", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DisplaySubstance[] GetSubstances(int index, int num, SubstanceSortOrder sortOrder) {
            object[] results = this.Invoke("GetSubstances", new object[] {
                        index,
                        num,
                        sortOrder});
            return ((DisplaySubstance[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetSubstances(int index, int num, SubstanceSortOrder sortOrder, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSubstances", new object[] {
                        index,
                        num,
                        sortOrder}, callback, asyncState);
        }
        
        public DisplaySubstance[] EndGetSubstances(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DisplaySubstance[])(results[0]));
        }
        
        public void GetSubstancesAsync(int index, int num, SubstanceSortOrder sortOrder) {
            this.GetSubstancesAsync(index, num, sortOrder, null);
        }
        
        public void GetSubstancesAsync(int index, int num, SubstanceSortOrder sortOrder, object userState) {
            if ((this.GetSubstancesOperationCompleted == null)) {
                this.GetSubstancesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubstancesOperationCompleted);
            }
            this.InvokeAsync("GetSubstances", new object[] {
                        index,
                        num,
                        sortOrder}, this.GetSubstancesOperationCompleted, userState);
        }
        
        private void OnGetSubstancesOperationCompleted(object arg) {
            if ((this.GetSubstancesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSubstancesCompleted(this, new GetSubstancesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/DisplaySubstanceCount", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DisplaySubstanceCount(SubstanceSortOrder sortOrder) {
            object[] results = this.Invoke("DisplaySubstanceCount", new object[] {
                        sortOrder});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginDisplaySubstanceCount(SubstanceSortOrder sortOrder, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DisplaySubstanceCount", new object[] {
                        sortOrder}, callback, asyncState);
        }
        
        public int EndDisplaySubstanceCount(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void DisplaySubstanceCountAsync(SubstanceSortOrder sortOrder) {
            this.DisplaySubstanceCountAsync(sortOrder, null);
        }
        
        public void DisplaySubstanceCountAsync(SubstanceSortOrder sortOrder, object userState) {
            if ((this.DisplaySubstanceCountOperationCompleted == null)) {
                this.DisplaySubstanceCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDisplaySubstanceCountOperationCompleted);
            }
            this.InvokeAsync("DisplaySubstanceCount", new object[] {
                        sortOrder}, this.DisplaySubstanceCountOperationCompleted, userState);
        }
        
        private void OnDisplaySubstanceCountOperationCompleted(object arg) {
            if ((this.DisplaySubstanceCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DisplaySubstanceCountCompleted(this, new DisplaySubstanceCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetSubstanceByDisplaySubstance", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Substance GetSubstanceByDisplaySubstance(DisplaySubstance ds) {
            object[] results = this.Invoke("GetSubstanceByDisplaySubstance", new object[] {
                        ds});
            return ((Substance)(results[0]));
        }
        
        public System.IAsyncResult BeginGetSubstanceByDisplaySubstance(DisplaySubstance ds, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSubstanceByDisplaySubstance", new object[] {
                        ds}, callback, asyncState);
        }
        
        public Substance EndGetSubstanceByDisplaySubstance(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Substance)(results[0]));
        }
        
        public void GetSubstanceByDisplaySubstanceAsync(DisplaySubstance ds) {
            this.GetSubstanceByDisplaySubstanceAsync(ds, null);
        }
        
        public void GetSubstanceByDisplaySubstanceAsync(DisplaySubstance ds, object userState) {
            if ((this.GetSubstanceByDisplaySubstanceOperationCompleted == null)) {
                this.GetSubstanceByDisplaySubstanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubstanceByDisplaySubstanceOperationCompleted);
            }
            this.InvokeAsync("GetSubstanceByDisplaySubstance", new object[] {
                        ds}, this.GetSubstanceByDisplaySubstanceOperationCompleted, userState);
        }
        
        private void OnGetSubstanceByDisplaySubstanceOperationCompleted(object arg) {
            if ((this.GetSubstanceByDisplaySubstanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSubstanceByDisplaySubstanceCompleted(this, new GetSubstanceByDisplaySubstanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/SearchForSubstanceIndex", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SearchForSubstanceIndex(string searchString, SubstanceSortOrder sortOrder) {
            object[] results = this.Invoke("SearchForSubstanceIndex", new object[] {
                        searchString,
                        sortOrder});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginSearchForSubstanceIndex(string searchString, SubstanceSortOrder sortOrder, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchForSubstanceIndex", new object[] {
                        searchString,
                        sortOrder}, callback, asyncState);
        }
        
        public int EndSearchForSubstanceIndex(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void SearchForSubstanceIndexAsync(string searchString, SubstanceSortOrder sortOrder) {
            this.SearchForSubstanceIndexAsync(searchString, sortOrder, null);
        }
        
        public void SearchForSubstanceIndexAsync(string searchString, SubstanceSortOrder sortOrder, object userState) {
            if ((this.SearchForSubstanceIndexOperationCompleted == null)) {
                this.SearchForSubstanceIndexOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchForSubstanceIndexOperationCompleted);
            }
            this.InvokeAsync("SearchForSubstanceIndex", new object[] {
                        searchString,
                        sortOrder}, this.SearchForSubstanceIndexOperationCompleted, userState);
        }
        
        private void OnSearchForSubstanceIndexOperationCompleted(object arg) {
            if ((this.SearchForSubstanceIndexCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchForSubstanceIndexCompleted(this, new SearchForSubstanceIndexCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/SearchSubstances", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DisplaySubstance[] SearchSubstances(string searchString, SubstanceSortOrder sortOrder, CategoryFilter categoryFilter) {
            object[] results = this.Invoke("SearchSubstances", new object[] {
                        searchString,
                        sortOrder,
                        categoryFilter});
            return ((DisplaySubstance[])(results[0]));
        }
        
        public System.IAsyncResult BeginSearchSubstances(string searchString, SubstanceSortOrder sortOrder, CategoryFilter categoryFilter, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchSubstances", new object[] {
                        searchString,
                        sortOrder,
                        categoryFilter}, callback, asyncState);
        }
        
        public DisplaySubstance[] EndSearchSubstances(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((DisplaySubstance[])(results[0]));
        }
        
        public void SearchSubstancesAsync(string searchString, SubstanceSortOrder sortOrder, CategoryFilter categoryFilter) {
            this.SearchSubstancesAsync(searchString, sortOrder, categoryFilter, null);
        }
        
        public void SearchSubstancesAsync(string searchString, SubstanceSortOrder sortOrder, CategoryFilter categoryFilter, object userState) {
            if ((this.SearchSubstancesOperationCompleted == null)) {
                this.SearchSubstancesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchSubstancesOperationCompleted);
            }
            this.InvokeAsync("SearchSubstances", new object[] {
                        searchString,
                        sortOrder,
                        categoryFilter}, this.SearchSubstancesOperationCompleted, userState);
        }
        
        private void OnSearchSubstancesOperationCompleted(object arg) {
            if ((this.SearchSubstancesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchSubstancesCompleted(this, new SearchSubstancesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetMenuItems", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SimpleMenuItem[] GetMenuItems(Substance s, Profile profile) {
            object[] results = this.Invoke("GetMenuItems", new object[] {
                        s,
                        profile});
            return ((SimpleMenuItem[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetMenuItems(Substance s, Profile profile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMenuItems", new object[] {
                        s,
                        profile}, callback, asyncState);
        }
        
        public SimpleMenuItem[] EndGetMenuItems(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SimpleMenuItem[])(results[0]));
        }
        
        public void GetMenuItemsAsync(Substance s, Profile profile) {
            this.GetMenuItemsAsync(s, profile, null);
        }
        
        public void GetMenuItemsAsync(Substance s, Profile profile, object userState) {
            if ((this.GetMenuItemsOperationCompleted == null)) {
                this.GetMenuItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMenuItemsOperationCompleted);
            }
            this.InvokeAsync("GetMenuItems", new object[] {
                        s,
                        profile}, this.GetMenuItemsOperationCompleted, userState);
        }
        
        private void OnGetMenuItemsOperationCompleted(object arg) {
            if ((this.GetMenuItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMenuItemsCompleted(this, new GetMenuItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetAllMenuItems", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SimpleMenuItem[] GetAllMenuItems(Substance s, Profile profile) {
            object[] results = this.Invoke("GetAllMenuItems", new object[] {
                        s,
                        profile});
            return ((SimpleMenuItem[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetAllMenuItems(Substance s, Profile profile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetAllMenuItems", new object[] {
                        s,
                        profile}, callback, asyncState);
        }
        
        public SimpleMenuItem[] EndGetAllMenuItems(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SimpleMenuItem[])(results[0]));
        }
        
        public void GetAllMenuItemsAsync(Substance s, Profile profile) {
            this.GetAllMenuItemsAsync(s, profile, null);
        }
        
        public void GetAllMenuItemsAsync(Substance s, Profile profile, object userState) {
            if ((this.GetAllMenuItemsOperationCompleted == null)) {
                this.GetAllMenuItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllMenuItemsOperationCompleted);
            }
            this.InvokeAsync("GetAllMenuItems", new object[] {
                        s,
                        profile}, this.GetAllMenuItemsOperationCompleted, userState);
        }
        
        private void OnGetAllMenuItemsOperationCompleted(object arg) {
            if ((this.GetAllMenuItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllMenuItemsCompleted(this, new GetAllMenuItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetDataElements", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetDataElements(Substance s, SimpleMenuItem smi) {
            object[] results = this.Invoke("GetDataElements", new object[] {
                        s,
                        smi});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetDataElements(Substance s, SimpleMenuItem smi, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDataElements", new object[] {
                        s,
                        smi}, callback, asyncState);
        }
        
        public string[] EndGetDataElements(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetDataElementsAsync(Substance s, SimpleMenuItem smi) {
            this.GetDataElementsAsync(s, smi, null);
        }
        
        public void GetDataElementsAsync(Substance s, SimpleMenuItem smi, object userState) {
            if ((this.GetDataElementsOperationCompleted == null)) {
                this.GetDataElementsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataElementsOperationCompleted);
            }
            this.InvokeAsync("GetDataElements", new object[] {
                        s,
                        smi}, this.GetDataElementsOperationCompleted, userState);
        }
        
        private void OnGetDataElementsOperationCompleted(object arg) {
            if ((this.GetDataElementsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataElementsCompleted(this, new GetDataElementsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetDataElementsPDA", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetDataElementsPDA(Substance s, SimpleMenuItem smi) {
            object[] results = this.Invoke("GetDataElementsPDA", new object[] {
                        s,
                        smi});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetDataElementsPDA(Substance s, SimpleMenuItem smi, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDataElementsPDA", new object[] {
                        s,
                        smi}, callback, asyncState);
        }
        
        public string[] EndGetDataElementsPDA(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetDataElementsPDAAsync(Substance s, SimpleMenuItem smi) {
            this.GetDataElementsPDAAsync(s, smi, null);
        }
        
        public void GetDataElementsPDAAsync(Substance s, SimpleMenuItem smi, object userState) {
            if ((this.GetDataElementsPDAOperationCompleted == null)) {
                this.GetDataElementsPDAOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataElementsPDAOperationCompleted);
            }
            this.InvokeAsync("GetDataElementsPDA", new object[] {
                        s,
                        smi}, this.GetDataElementsPDAOperationCompleted, userState);
        }
        
        private void OnGetDataElementsPDAOperationCompleted(object arg) {
            if ((this.GetDataElementsPDACompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataElementsPDACompleted(this, new GetDataElementsPDACompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetDataElementsByCatAbbrev", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetDataElementsByCatAbbrev(Substance s, string catAbbrev) {
            object[] results = this.Invoke("GetDataElementsByCatAbbrev", new object[] {
                        s,
                        catAbbrev});
            return ((string[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetDataElementsByCatAbbrev(Substance s, string catAbbrev, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetDataElementsByCatAbbrev", new object[] {
                        s,
                        catAbbrev}, callback, asyncState);
        }
        
        public string[] EndGetDataElementsByCatAbbrev(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        public void GetDataElementsByCatAbbrevAsync(Substance s, string catAbbrev) {
            this.GetDataElementsByCatAbbrevAsync(s, catAbbrev, null);
        }
        
        public void GetDataElementsByCatAbbrevAsync(Substance s, string catAbbrev, object userState) {
            if ((this.GetDataElementsByCatAbbrevOperationCompleted == null)) {
                this.GetDataElementsByCatAbbrevOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDataElementsByCatAbbrevOperationCompleted);
            }
            this.InvokeAsync("GetDataElementsByCatAbbrev", new object[] {
                        s,
                        catAbbrev}, this.GetDataElementsByCatAbbrevOperationCompleted, userState);
        }
        
        private void OnGetDataElementsByCatAbbrevOperationCompleted(object arg) {
            if ((this.GetDataElementsByCatAbbrevCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDataElementsByCatAbbrevCompleted(this, new GetDataElementsByCatAbbrevCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetPropertySearchSubjects", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchSubject[] GetPropertySearchSubjects() {
            object[] results = this.Invoke("GetPropertySearchSubjects", new object[0]);
            return ((SearchSubject[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetPropertySearchSubjects(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPropertySearchSubjects", new object[0], callback, asyncState);
        }
        
        public SearchSubject[] EndGetPropertySearchSubjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SearchSubject[])(results[0]));
        }
        
        public void GetPropertySearchSubjectsAsync() {
            this.GetPropertySearchSubjectsAsync(null);
        }
        
        public void GetPropertySearchSubjectsAsync(object userState) {
            if ((this.GetPropertySearchSubjectsOperationCompleted == null)) {
                this.GetPropertySearchSubjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPropertySearchSubjectsOperationCompleted);
            }
            this.InvokeAsync("GetPropertySearchSubjects", new object[0], this.GetPropertySearchSubjectsOperationCompleted, userState);
        }
        
        private void OnGetPropertySearchSubjectsOperationCompleted(object arg) {
            if ((this.GetPropertySearchSubjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPropertySearchSubjectsCompleted(this, new GetPropertySearchSubjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetSymptomSearchSubjects", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchSubject[] GetSymptomSearchSubjects() {
            object[] results = this.Invoke("GetSymptomSearchSubjects", new object[0]);
            return ((SearchSubject[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetSymptomSearchSubjects(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSymptomSearchSubjects", new object[0], callback, asyncState);
        }
        
        public SearchSubject[] EndGetSymptomSearchSubjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SearchSubject[])(results[0]));
        }
        
        public void GetSymptomSearchSubjectsAsync() {
            this.GetSymptomSearchSubjectsAsync(null);
        }
        
        public void GetSymptomSearchSubjectsAsync(object userState) {
            if ((this.GetSymptomSearchSubjectsOperationCompleted == null)) {
                this.GetSymptomSearchSubjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSymptomSearchSubjectsOperationCompleted);
            }
            this.InvokeAsync("GetSymptomSearchSubjects", new object[0], this.GetSymptomSearchSubjectsOperationCompleted, userState);
        }
        
        private void OnGetSymptomSearchSubjectsOperationCompleted(object arg) {
            if ((this.GetSymptomSearchSubjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSymptomSearchSubjectsCompleted(this, new GetSymptomSearchSubjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetNFPASearchSubjects", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchSubject[] GetNFPASearchSubjects() {
            object[] results = this.Invoke("GetNFPASearchSubjects", new object[0]);
            return ((SearchSubject[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetNFPASearchSubjects(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetNFPASearchSubjects", new object[0], callback, asyncState);
        }
        
        public SearchSubject[] EndGetNFPASearchSubjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SearchSubject[])(results[0]));
        }
        
        public void GetNFPASearchSubjectsAsync() {
            this.GetNFPASearchSubjectsAsync(null);
        }
        
        public void GetNFPASearchSubjectsAsync(object userState) {
            if ((this.GetNFPASearchSubjectsOperationCompleted == null)) {
                this.GetNFPASearchSubjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNFPASearchSubjectsOperationCompleted);
            }
            this.InvokeAsync("GetNFPASearchSubjects", new object[0], this.GetNFPASearchSubjectsOperationCompleted, userState);
        }
        
        private void OnGetNFPASearchSubjectsOperationCompleted(object arg) {
            if ((this.GetNFPASearchSubjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNFPASearchSubjectsCompleted(this, new GetNFPASearchSubjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetSubstanceCategorySearchSubjects", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchSubject[] GetSubstanceCategorySearchSubjects() {
            object[] results = this.Invoke("GetSubstanceCategorySearchSubjects", new object[0]);
            return ((SearchSubject[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetSubstanceCategorySearchSubjects(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSubstanceCategorySearchSubjects", new object[0], callback, asyncState);
        }
        
        public SearchSubject[] EndGetSubstanceCategorySearchSubjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SearchSubject[])(results[0]));
        }
        
        public void GetSubstanceCategorySearchSubjectsAsync() {
            this.GetSubstanceCategorySearchSubjectsAsync(null);
        }
        
        public void GetSubstanceCategorySearchSubjectsAsync(object userState) {
            if ((this.GetSubstanceCategorySearchSubjectsOperationCompleted == null)) {
                this.GetSubstanceCategorySearchSubjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSubstanceCategorySearchSubjectsOperationCompleted);
            }
            this.InvokeAsync("GetSubstanceCategorySearchSubjects", new object[0], this.GetSubstanceCategorySearchSubjectsOperationCompleted, userState);
        }
        
        private void OnGetSubstanceCategorySearchSubjectsOperationCompleted(object arg) {
            if ((this.GetSubstanceCategorySearchSubjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSubstanceCategorySearchSubjectsCompleted(this, new GetSubstanceCategorySearchSubjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetInitialSearchData", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchData GetInitialSearchData() {
            object[] results = this.Invoke("GetInitialSearchData", new object[0]);
            return ((SearchData)(results[0]));
        }
        
        public System.IAsyncResult BeginGetInitialSearchData(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetInitialSearchData", new object[0], callback, asyncState);
        }
        
        public SearchData EndGetInitialSearchData(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SearchData)(results[0]));
        }
        
        public void GetInitialSearchDataAsync() {
            this.GetInitialSearchDataAsync(null);
        }
        
        public void GetInitialSearchDataAsync(object userState) {
            if ((this.GetInitialSearchDataOperationCompleted == null)) {
                this.GetInitialSearchDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInitialSearchDataOperationCompleted);
            }
            this.InvokeAsync("GetInitialSearchData", new object[0], this.GetInitialSearchDataOperationCompleted, userState);
        }
        
        private void OnGetInitialSearchDataOperationCompleted(object arg) {
            if ((this.GetInitialSearchDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetInitialSearchDataCompleted(this, new GetInitialSearchDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetCategorySearchItems", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchItem[] GetCategorySearchItems(SearchData searchData) {
            object[] results = this.Invoke("GetCategorySearchItems", new object[] {
                        searchData});
            return ((SearchItem[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetCategorySearchItems(SearchData searchData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCategorySearchItems", new object[] {
                        searchData}, callback, asyncState);
        }
        
        public SearchItem[] EndGetCategorySearchItems(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SearchItem[])(results[0]));
        }
        
        public void GetCategorySearchItemsAsync(SearchData searchData) {
            this.GetCategorySearchItemsAsync(searchData, null);
        }
        
        public void GetCategorySearchItemsAsync(SearchData searchData, object userState) {
            if ((this.GetCategorySearchItemsOperationCompleted == null)) {
                this.GetCategorySearchItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategorySearchItemsOperationCompleted);
            }
            this.InvokeAsync("GetCategorySearchItems", new object[] {
                        searchData}, this.GetCategorySearchItemsOperationCompleted, userState);
        }
        
        private void OnGetCategorySearchItemsOperationCompleted(object arg) {
            if ((this.GetCategorySearchItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategorySearchItemsCompleted(this, new GetCategorySearchItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetSearchItemsForSubject", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchItem[] GetSearchItemsForSubject(SearchData searchData, SearchSubject selectedSubject) {
            object[] results = this.Invoke("GetSearchItemsForSubject", new object[] {
                        searchData,
                        selectedSubject});
            return ((SearchItem[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetSearchItemsForSubject(SearchData searchData, SearchSubject selectedSubject, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSearchItemsForSubject", new object[] {
                        searchData,
                        selectedSubject}, callback, asyncState);
        }
        
        public SearchItem[] EndGetSearchItemsForSubject(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SearchItem[])(results[0]));
        }
        
        public void GetSearchItemsForSubjectAsync(SearchData searchData, SearchSubject selectedSubject) {
            this.GetSearchItemsForSubjectAsync(searchData, selectedSubject, null);
        }
        
        public void GetSearchItemsForSubjectAsync(SearchData searchData, SearchSubject selectedSubject, object userState) {
            if ((this.GetSearchItemsForSubjectOperationCompleted == null)) {
                this.GetSearchItemsForSubjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSearchItemsForSubjectOperationCompleted);
            }
            this.InvokeAsync("GetSearchItemsForSubject", new object[] {
                        searchData,
                        selectedSubject}, this.GetSearchItemsForSubjectOperationCompleted, userState);
        }
        
        private void OnGetSearchItemsForSubjectOperationCompleted(object arg) {
            if ((this.GetSearchItemsForSubjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSearchItemsForSubjectCompleted(this, new GetSearchItemsForSubjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetSearchSubjectsAndItems", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public SearchSubjectsAndItems[] GetSearchSubjectsAndItems(SearchData searchData) {
            object[] results = this.Invoke("GetSearchSubjectsAndItems", new object[] {
                        searchData});
            return ((SearchSubjectsAndItems[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetSearchSubjectsAndItems(SearchData searchData, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSearchSubjectsAndItems", new object[] {
                        searchData}, callback, asyncState);
        }
        
        public SearchSubjectsAndItems[] EndGetSearchSubjectsAndItems(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SearchSubjectsAndItems[])(results[0]));
        }
        
        public void GetSearchSubjectsAndItemsAsync(SearchData searchData) {
            this.GetSearchSubjectsAndItemsAsync(searchData, null);
        }
        
        public void GetSearchSubjectsAndItemsAsync(SearchData searchData, object userState) {
            if ((this.GetSearchSubjectsAndItemsOperationCompleted == null)) {
                this.GetSearchSubjectsAndItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSearchSubjectsAndItemsOperationCompleted);
            }
            this.InvokeAsync("GetSearchSubjectsAndItems", new object[] {
                        searchData}, this.GetSearchSubjectsAndItemsOperationCompleted, userState);
        }
        
        private void OnGetSearchSubjectsAndItemsOperationCompleted(object arg) {
            if ((this.GetSearchSubjectsAndItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSearchSubjectsAndItemsCompleted(this, new GetSearchSubjectsAndItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/SearchByItems", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchData SearchByItems(SearchData searchData, SearchItem[] searchItems) {
            object[] results = this.Invoke("SearchByItems", new object[] {
                        searchData,
                        searchItems});
            return ((SearchData)(results[0]));
        }
        
        public System.IAsyncResult BeginSearchByItems(SearchData searchData, SearchItem[] searchItems, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SearchByItems", new object[] {
                        searchData,
                        searchItems}, callback, asyncState);
        }
        
        public SearchData EndSearchByItems(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SearchData)(results[0]));
        }
        
        public void SearchByItemsAsync(SearchData searchData, SearchItem[] searchItems) {
            this.SearchByItemsAsync(searchData, searchItems, null);
        }
        
        public void SearchByItemsAsync(SearchData searchData, SearchItem[] searchItems, object userState) {
            if ((this.SearchByItemsOperationCompleted == null)) {
                this.SearchByItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchByItemsOperationCompleted);
            }
            this.InvokeAsync("SearchByItems", new object[] {
                        searchData,
                        searchItems}, this.SearchByItemsOperationCompleted, userState);
        }
        
        private void OnSearchByItemsOperationCompleted(object arg) {
            if ((this.SearchByItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchByItemsCompleted(this, new SearchByItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/RemoveSearchItems", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchData RemoveSearchItems(SearchData searchData, SearchItem[] searchItems) {
            object[] results = this.Invoke("RemoveSearchItems", new object[] {
                        searchData,
                        searchItems});
            return ((SearchData)(results[0]));
        }
        
        public System.IAsyncResult BeginRemoveSearchItems(SearchData searchData, SearchItem[] searchItems, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveSearchItems", new object[] {
                        searchData,
                        searchItems}, callback, asyncState);
        }
        
        public SearchData EndRemoveSearchItems(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SearchData)(results[0]));
        }
        
        public void RemoveSearchItemsAsync(SearchData searchData, SearchItem[] searchItems) {
            this.RemoveSearchItemsAsync(searchData, searchItems, null);
        }
        
        public void RemoveSearchItemsAsync(SearchData searchData, SearchItem[] searchItems, object userState) {
            if ((this.RemoveSearchItemsOperationCompleted == null)) {
                this.RemoveSearchItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveSearchItemsOperationCompleted);
            }
            this.InvokeAsync("RemoveSearchItems", new object[] {
                        searchData,
                        searchItems}, this.RemoveSearchItemsOperationCompleted, userState);
        }
        
        private void OnRemoveSearchItemsOperationCompleted(object arg) {
            if ((this.RemoveSearchItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveSearchItemsCompleted(this, new RemoveSearchItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetSearchResults", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Substance[] GetSearchResults(SearchData searchData, SubstanceSortOrder sortBy) {
            object[] results = this.Invoke("GetSearchResults", new object[] {
                        searchData,
                        sortBy});
            return ((Substance[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetSearchResults(SearchData searchData, SubstanceSortOrder sortBy, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSearchResults", new object[] {
                        searchData,
                        sortBy}, callback, asyncState);
        }
        
        public Substance[] EndGetSearchResults(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Substance[])(results[0]));
        }
        
        public void GetSearchResultsAsync(SearchData searchData, SubstanceSortOrder sortBy) {
            this.GetSearchResultsAsync(searchData, sortBy, null);
        }
        
        public void GetSearchResultsAsync(SearchData searchData, SubstanceSortOrder sortBy, object userState) {
            if ((this.GetSearchResultsOperationCompleted == null)) {
                this.GetSearchResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSearchResultsOperationCompleted);
            }
            this.InvokeAsync("GetSearchResults", new object[] {
                        searchData,
                        sortBy}, this.GetSearchResultsOperationCompleted, userState);
        }
        
        private void OnGetSearchResultsOperationCompleted(object arg) {
            if ((this.GetSearchResultsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSearchResultsCompleted(this, new GetSearchResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetSearchGroupedResults", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SubstanceGroup[] GetSearchGroupedResults(SearchData searchData, SearchSubject subjectGroupBy, SubstanceSortOrder sortBy) {
            object[] results = this.Invoke("GetSearchGroupedResults", new object[] {
                        searchData,
                        subjectGroupBy,
                        sortBy});
            return ((SubstanceGroup[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetSearchGroupedResults(SearchData searchData, SearchSubject subjectGroupBy, SubstanceSortOrder sortBy, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSearchGroupedResults", new object[] {
                        searchData,
                        subjectGroupBy,
                        sortBy}, callback, asyncState);
        }
        
        public SubstanceGroup[] EndGetSearchGroupedResults(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SubstanceGroup[])(results[0]));
        }
        
        public void GetSearchGroupedResultsAsync(SearchData searchData, SearchSubject subjectGroupBy, SubstanceSortOrder sortBy) {
            this.GetSearchGroupedResultsAsync(searchData, subjectGroupBy, sortBy, null);
        }
        
        public void GetSearchGroupedResultsAsync(SearchData searchData, SearchSubject subjectGroupBy, SubstanceSortOrder sortBy, object userState) {
            if ((this.GetSearchGroupedResultsOperationCompleted == null)) {
                this.GetSearchGroupedResultsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSearchGroupedResultsOperationCompleted);
            }
            this.InvokeAsync("GetSearchGroupedResults", new object[] {
                        searchData,
                        subjectGroupBy,
                        sortBy}, this.GetSearchGroupedResultsOperationCompleted, userState);
        }
        
        private void OnGetSearchGroupedResultsOperationCompleted(object arg) {
            if ((this.GetSearchGroupedResultsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSearchGroupedResultsCompleted(this, new GetSearchGroupedResultsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/RemoveSubstance", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchData RemoveSubstance(SearchData searchData, Substance substance) {
            object[] results = this.Invoke("RemoveSubstance", new object[] {
                        searchData,
                        substance});
            return ((SearchData)(results[0]));
        }
        
        public System.IAsyncResult BeginRemoveSubstance(SearchData searchData, Substance substance, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveSubstance", new object[] {
                        searchData,
                        substance}, callback, asyncState);
        }
        
        public SearchData EndRemoveSubstance(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SearchData)(results[0]));
        }
        
        public void RemoveSubstanceAsync(SearchData searchData, Substance substance) {
            this.RemoveSubstanceAsync(searchData, substance, null);
        }
        
        public void RemoveSubstanceAsync(SearchData searchData, Substance substance, object userState) {
            if ((this.RemoveSubstanceOperationCompleted == null)) {
                this.RemoveSubstanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveSubstanceOperationCompleted);
            }
            this.InvokeAsync("RemoveSubstance", new object[] {
                        searchData,
                        substance}, this.RemoveSubstanceOperationCompleted, userState);
        }
        
        private void OnRemoveSubstanceOperationCompleted(object arg) {
            if ((this.RemoveSubstanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveSubstanceCompleted(this, new RemoveSubstanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/ReinsertSubstance", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SearchData ReinsertSubstance(SearchData searchData, Substance substance) {
            object[] results = this.Invoke("ReinsertSubstance", new object[] {
                        searchData,
                        substance});
            return ((SearchData)(results[0]));
        }
        
        public System.IAsyncResult BeginReinsertSubstance(SearchData searchData, Substance substance, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReinsertSubstance", new object[] {
                        searchData,
                        substance}, callback, asyncState);
        }
        
        public SearchData EndReinsertSubstance(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((SearchData)(results[0]));
        }
        
        public void ReinsertSubstanceAsync(SearchData searchData, Substance substance) {
            this.ReinsertSubstanceAsync(searchData, substance, null);
        }
        
        public void ReinsertSubstanceAsync(SearchData searchData, Substance substance, object userState) {
            if ((this.ReinsertSubstanceOperationCompleted == null)) {
                this.ReinsertSubstanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReinsertSubstanceOperationCompleted);
            }
            this.InvokeAsync("ReinsertSubstance", new object[] {
                        searchData,
                        substance}, this.ReinsertSubstanceOperationCompleted, userState);
        }
        
        private void OnReinsertSubstanceOperationCompleted(object arg) {
            if ((this.ReinsertSubstanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReinsertSubstanceCompleted(this, new ReinsertSubstanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/SetIncidentSubstanceList", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetIncidentSubstanceList(Substance[] substances, bool overwriteMode) {
            object[] results = this.Invoke("SetIncidentSubstanceList", new object[] {
                        substances,
                        overwriteMode});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginSetIncidentSubstanceList(Substance[] substances, bool overwriteMode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetIncidentSubstanceList", new object[] {
                        substances,
                        overwriteMode}, callback, asyncState);
        }
        
        public bool EndSetIncidentSubstanceList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void SetIncidentSubstanceListAsync(Substance[] substances, bool overwriteMode) {
            this.SetIncidentSubstanceListAsync(substances, overwriteMode, null);
        }
        
        public void SetIncidentSubstanceListAsync(Substance[] substances, bool overwriteMode, object userState) {
            if ((this.SetIncidentSubstanceListOperationCompleted == null)) {
                this.SetIncidentSubstanceListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetIncidentSubstanceListOperationCompleted);
            }
            this.InvokeAsync("SetIncidentSubstanceList", new object[] {
                        substances,
                        overwriteMode}, this.SetIncidentSubstanceListOperationCompleted, userState);
        }
        
        private void OnSetIncidentSubstanceListOperationCompleted(object arg) {
            if ((this.SetIncidentSubstanceListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetIncidentSubstanceListCompleted(this, new SetIncidentSubstanceListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetIncidentSubstanceList", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Substance[] GetIncidentSubstanceList() {
            object[] results = this.Invoke("GetIncidentSubstanceList", new object[0]);
            return ((Substance[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetIncidentSubstanceList(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetIncidentSubstanceList", new object[0], callback, asyncState);
        }
        
        public Substance[] EndGetIncidentSubstanceList(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Substance[])(results[0]));
        }
        
        public void GetIncidentSubstanceListAsync() {
            this.GetIncidentSubstanceListAsync(null);
        }
        
        public void GetIncidentSubstanceListAsync(object userState) {
            if ((this.GetIncidentSubstanceListOperationCompleted == null)) {
                this.GetIncidentSubstanceListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIncidentSubstanceListOperationCompleted);
            }
            this.InvokeAsync("GetIncidentSubstanceList", new object[0], this.GetIncidentSubstanceListOperationCompleted, userState);
        }
        
        private void OnGetIncidentSubstanceListOperationCompleted(object arg) {
            if ((this.GetIncidentSubstanceListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIncidentSubstanceListCompleted(this, new GetIncidentSubstanceListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetToolItems", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ToolItem[] GetToolItems() {
            object[] results = this.Invoke("GetToolItems", new object[0]);
            return ((ToolItem[])(results[0]));
        }
        
        public System.IAsyncResult BeginGetToolItems(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetToolItems", new object[0], callback, asyncState);
        }
        
        public ToolItem[] EndGetToolItems(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ToolItem[])(results[0]));
        }
        
        public void GetToolItemsAsync() {
            this.GetToolItemsAsync(null);
        }
        
        public void GetToolItemsAsync(object userState) {
            if ((this.GetToolItemsOperationCompleted == null)) {
                this.GetToolItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetToolItemsOperationCompleted);
            }
            this.InvokeAsync("GetToolItems", new object[0], this.GetToolItemsOperationCompleted, userState);
        }
        
        private void OnGetToolItemsOperationCompleted(object arg) {
            if ((this.GetToolItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetToolItemsCompleted(this, new GetToolItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetToolItem", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ToolItem GetToolItem(int id) {
            object[] results = this.Invoke("GetToolItem", new object[] {
                        id});
            return ((ToolItem)(results[0]));
        }
        
        public System.IAsyncResult BeginGetToolItem(int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetToolItem", new object[] {
                        id}, callback, asyncState);
        }
        
        public ToolItem EndGetToolItem(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ToolItem)(results[0]));
        }
        
        public void GetToolItemAsync(int id) {
            this.GetToolItemAsync(id, null);
        }
        
        public void GetToolItemAsync(int id, object userState) {
            if ((this.GetToolItemOperationCompleted == null)) {
                this.GetToolItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetToolItemOperationCompleted);
            }
            this.InvokeAsync("GetToolItem", new object[] {
                        id}, this.GetToolItemOperationCompleted, userState);
        }
        
        private void OnGetToolItemOperationCompleted(object arg) {
            if ((this.GetToolItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetToolItemCompleted(this, new GetToolItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetToolInfo", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ToolInfo GetToolInfo(int id) {
            object[] results = this.Invoke("GetToolInfo", new object[] {
                        id});
            return ((ToolInfo)(results[0]));
        }
        
        public System.IAsyncResult BeginGetToolInfo(int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetToolInfo", new object[] {
                        id}, callback, asyncState);
        }
        
        public ToolInfo EndGetToolInfo(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ToolInfo)(results[0]));
        }
        
        public void GetToolInfoAsync(int id) {
            this.GetToolInfoAsync(id, null);
        }
        
        public void GetToolInfoAsync(int id, object userState) {
            if ((this.GetToolInfoOperationCompleted == null)) {
                this.GetToolInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetToolInfoOperationCompleted);
            }
            this.InvokeAsync("GetToolInfo", new object[] {
                        id}, this.GetToolInfoOperationCompleted, userState);
        }
        
        private void OnGetToolInfoOperationCompleted(object arg) {
            if ((this.GetToolInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetToolInfoCompleted(this, new GetToolInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetFlowChart", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public FlowChart GetFlowChart(int id) {
            object[] results = this.Invoke("GetFlowChart", new object[] {
                        id});
            return ((FlowChart)(results[0]));
        }
        
        public System.IAsyncResult BeginGetFlowChart(int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFlowChart", new object[] {
                        id}, callback, asyncState);
        }
        
        public FlowChart EndGetFlowChart(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((FlowChart)(results[0]));
        }
        
        public void GetFlowChartAsync(int id) {
            this.GetFlowChartAsync(id, null);
        }
        
        public void GetFlowChartAsync(int id, object userState) {
            if ((this.GetFlowChartOperationCompleted == null)) {
                this.GetFlowChartOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFlowChartOperationCompleted);
            }
            this.InvokeAsync("GetFlowChart", new object[] {
                        id}, this.GetFlowChartOperationCompleted, userState);
        }
        
        private void OnGetFlowChartOperationCompleted(object arg) {
            if ((this.GetFlowChartCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFlowChartCompleted(this, new GetFlowChartCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetReferenceTopicType", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReferenceTopicType GetReferenceTopicType(string name) {
            object[] results = this.Invoke("GetReferenceTopicType", new object[] {
                        name});
            return ((ReferenceTopicType)(results[0]));
        }
        
        public System.IAsyncResult BeginGetReferenceTopicType(string name, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetReferenceTopicType", new object[] {
                        name}, callback, asyncState);
        }
        
        public ReferenceTopicType EndGetReferenceTopicType(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ReferenceTopicType)(results[0]));
        }
        
        public void GetReferenceTopicTypeAsync(string name) {
            this.GetReferenceTopicTypeAsync(name, null);
        }
        
        public void GetReferenceTopicTypeAsync(string name, object userState) {
            if ((this.GetReferenceTopicTypeOperationCompleted == null)) {
                this.GetReferenceTopicTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReferenceTopicTypeOperationCompleted);
            }
            this.InvokeAsync("GetReferenceTopicType", new object[] {
                        name}, this.GetReferenceTopicTypeOperationCompleted, userState);
        }
        
        private void OnGetReferenceTopicTypeOperationCompleted(object arg) {
            if ((this.GetReferenceTopicTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReferenceTopicTypeCompleted(this, new GetReferenceTopicTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetReferenceTopic", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReferenceTopic GetReferenceTopic(string referenceTopicTypeName, string title) {
            object[] results = this.Invoke("GetReferenceTopic", new object[] {
                        referenceTopicTypeName,
                        title});
            return ((ReferenceTopic)(results[0]));
        }
        
        public System.IAsyncResult BeginGetReferenceTopic(string referenceTopicTypeName, string title, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetReferenceTopic", new object[] {
                        referenceTopicTypeName,
                        title}, callback, asyncState);
        }
        
        public ReferenceTopic EndGetReferenceTopic(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ReferenceTopic)(results[0]));
        }
        
        public void GetReferenceTopicAsync(string referenceTopicTypeName, string title) {
            this.GetReferenceTopicAsync(referenceTopicTypeName, title, null);
        }
        
        public void GetReferenceTopicAsync(string referenceTopicTypeName, string title, object userState) {
            if ((this.GetReferenceTopicOperationCompleted == null)) {
                this.GetReferenceTopicOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReferenceTopicOperationCompleted);
            }
            this.InvokeAsync("GetReferenceTopic", new object[] {
                        referenceTopicTypeName,
                        title}, this.GetReferenceTopicOperationCompleted, userState);
        }
        
        private void OnGetReferenceTopicOperationCompleted(object arg) {
            if ((this.GetReferenceTopicCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReferenceTopicCompleted(this, new GetReferenceTopicCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetReferenceTopicById", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReferenceTopic GetReferenceTopicById(int id) {
            object[] results = this.Invoke("GetReferenceTopicById", new object[] {
                        id});
            return ((ReferenceTopic)(results[0]));
        }
        
        public System.IAsyncResult BeginGetReferenceTopicById(int id, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetReferenceTopicById", new object[] {
                        id}, callback, asyncState);
        }
        
        public ReferenceTopic EndGetReferenceTopicById(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ReferenceTopic)(results[0]));
        }
        
        public void GetReferenceTopicByIdAsync(int id) {
            this.GetReferenceTopicByIdAsync(id, null);
        }
        
        public void GetReferenceTopicByIdAsync(int id, object userState) {
            if ((this.GetReferenceTopicByIdOperationCompleted == null)) {
                this.GetReferenceTopicByIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReferenceTopicByIdOperationCompleted);
            }
            this.InvokeAsync("GetReferenceTopicById", new object[] {
                        id}, this.GetReferenceTopicByIdOperationCompleted, userState);
        }
        
        private void OnGetReferenceTopicByIdOperationCompleted(object arg) {
            if ((this.GetReferenceTopicByIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReferenceTopicByIdCompleted(this, new GetReferenceTopicByIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetReferenceTopicByReferenceDocumentId", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReferenceTopic GetReferenceTopicByReferenceDocumentId(int referenceDocumentId) {
            object[] results = this.Invoke("GetReferenceTopicByReferenceDocumentId", new object[] {
                        referenceDocumentId});
            return ((ReferenceTopic)(results[0]));
        }
        
        public System.IAsyncResult BeginGetReferenceTopicByReferenceDocumentId(int referenceDocumentId, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetReferenceTopicByReferenceDocumentId", new object[] {
                        referenceDocumentId}, callback, asyncState);
        }
        
        public ReferenceTopic EndGetReferenceTopicByReferenceDocumentId(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ReferenceTopic)(results[0]));
        }
        
        public void GetReferenceTopicByReferenceDocumentIdAsync(int referenceDocumentId) {
            this.GetReferenceTopicByReferenceDocumentIdAsync(referenceDocumentId, null);
        }
        
        public void GetReferenceTopicByReferenceDocumentIdAsync(int referenceDocumentId, object userState) {
            if ((this.GetReferenceTopicByReferenceDocumentIdOperationCompleted == null)) {
                this.GetReferenceTopicByReferenceDocumentIdOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReferenceTopicByReferenceDocumentIdOperationCompleted);
            }
            this.InvokeAsync("GetReferenceTopicByReferenceDocumentId", new object[] {
                        referenceDocumentId}, this.GetReferenceTopicByReferenceDocumentIdOperationCompleted, userState);
        }
        
        private void OnGetReferenceTopicByReferenceDocumentIdOperationCompleted(object arg) {
            if ((this.GetReferenceTopicByReferenceDocumentIdCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReferenceTopicByReferenceDocumentIdCompleted(this, new GetReferenceTopicByReferenceDocumentIdCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetReferenceDocument", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReferenceDocument GetReferenceDocument(string fileName) {
            object[] results = this.Invoke("GetReferenceDocument", new object[] {
                        fileName});
            return ((ReferenceDocument)(results[0]));
        }
        
        public System.IAsyncResult BeginGetReferenceDocument(string fileName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetReferenceDocument", new object[] {
                        fileName}, callback, asyncState);
        }
        
        public ReferenceDocument EndGetReferenceDocument(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ReferenceDocument)(results[0]));
        }
        
        public void GetReferenceDocumentAsync(string fileName) {
            this.GetReferenceDocumentAsync(fileName, null);
        }
        
        public void GetReferenceDocumentAsync(string fileName, object userState) {
            if ((this.GetReferenceDocumentOperationCompleted == null)) {
                this.GetReferenceDocumentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReferenceDocumentOperationCompleted);
            }
            this.InvokeAsync("GetReferenceDocument", new object[] {
                        fileName}, this.GetReferenceDocumentOperationCompleted, userState);
        }
        
        private void OnGetReferenceDocumentOperationCompleted(object arg) {
            if ((this.GetReferenceDocumentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReferenceDocumentCompleted(this, new GetReferenceDocumentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://wiser.example/webservices/GetReferenceDocumentImage", RequestNamespace="http://wiser.example/webservices", ResponseNamespace="http://wiser.example/webservices", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReferenceDocumentImage GetReferenceDocumentImage(string fileName) {
            object[] results = this.Invoke("GetReferenceDocumentImage", new object[] {
                        fileName});
            return ((ReferenceDocumentImage)(results[0]));
        }
        
        public System.IAsyncResult BeginGetReferenceDocumentImage(string fileName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetReferenceDocumentImage", new object[] {
                        fileName}, callback, asyncState);
        }
        
        public ReferenceDocumentImage EndGetReferenceDocumentImage(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((ReferenceDocumentImage)(results[0]));
        }
        
        public void GetReferenceDocumentImageAsync(string fileName) {
            this.GetReferenceDocumentImageAsync(fileName, null);
        }
        
        public void GetReferenceDocumentImageAsync(string fileName, object userState) {
            if ((this.GetReferenceDocumentImageOperationCompleted == null)) {
                this.GetReferenceDocumentImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetReferenceDocumentImageOperationCompleted);
            }
            this.InvokeAsync("GetReferenceDocumentImage", new object[] {
                        fileName}, this.GetReferenceDocumentImageOperationCompleted, userState);
        }
        
        private void OnGetReferenceDocumentImageOperationCompleted(object arg) {
            if ((this.GetReferenceDocumentImageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetReferenceDocumentImageCompleted(this, new GetReferenceDocumentImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
