/*
 * Client-side SOAP proxy for the PII web service. PIIInterface turns each remote operation into a
 * method that packs its arguments, in signature order, into an object array and hands them with
 * the operation name to SoapHttpClientProtocol, which serializes them as document/literal wrapped
 * XML and posts them to Url. Every operation appears as a blocking call plus a Begin/End pair, and
 * End must receive the IAsyncResult from the matching Begin. Return values come back as the first
 * element of the result array, cast to the declared type. Credential is the record that
 * Authenticate and GetEmailSecretAnswerQuestion deserialize into.
 */
namespace DORROVIK.PII.Proxy.PIIWS {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.Data;
    


    /// <summary>
    /// DebuggerStepThrough makes the debugger skip into these methods. The binding attribute names
    /// the SOAP binding and XML namespace that every operation below uses. XmlInclude of object[]
    /// lets the serializer handle an object array appearing as an element inside the Parameters
    /// arrays.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PIIInterfaceSoap", Namespace="http://services.example/PIIWebService/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(object[]))]
    public class PIIInterface : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Sets only the default endpoint. Callers point the proxy elsewhere by assigning Url
        /// before invoking any operation.
        /// </summary>
        public PIIInterface() {
            this.Url = "http://localhost:8989/DORROVIK.PII/PIIInterface.asmx";
        }
        
        /// <summary>
        /// The first string is the SOAPAction header value. Wrapped means all parameters become
        /// child elements of one request element named after the operation, with the C# parameter
        /// names as element names. Renaming a parameter here therefore changes the XML the server
        /// receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/Execute", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet Execute(string ApplicationName, string FunctionName, object[] Parameters) {
            // Invoke looks up the proxy method with this exact name to get its serialization
            // metadata, so the string must match the method name. The array order must match the
            // parameter order.
            object[] results = this.Invoke("Execute", new object[] {
                        ApplicationName,
                        FunctionName,
                        Parameters});
            // The return value is the first element of the result array. A response whose element
            // does not deserialize to a DataSet fails this cast with InvalidCastException.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Starts the same call without blocking. The callback runs when the response arrives, and
        /// asyncState is passed through untouched so the callback can identify the call.
        /// </summary>
        public System.IAsyncResult BeginExecute(string ApplicationName, string FunctionName, object[] Parameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Execute", new object[] {
                        ApplicationName,
                        FunctionName,
                        Parameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call started by BeginExecute completes, then returns its DataSet. Any
        /// SOAP fault from the server is thrown here rather than in Begin.
        /// </summary>
        public System.Data.DataSet EndExecute(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/ExecuteNoResult", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ExecuteNoResult(string ApplicationName, string FunctionName, object[] Parameters) {
            // Same request shape as Execute, but under a different SOAPAction. The server returns
            // an int instead of a DataSet.
            object[] results = this.Invoke("ExecuteNoResult", new object[] {
                        ApplicationName,
                        FunctionName,
                        Parameters});
            // This is an unboxing cast, so the boxed value must be exactly an int.
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginExecuteNoResult(string ApplicationName, string FunctionName, object[] Parameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExecuteNoResult", new object[] {
                        ApplicationName,
                        FunctionName,
                        Parameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs only with BeginExecuteNoResult. Passing an IAsyncResult from another Begin method
        /// is not a valid pairing.
        /// </summary>
        public int EndExecuteNoResult(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/ExecuteScalar", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public object ExecuteScalar(string ApplicationName, string FunctionName, object[] Parameters) {
            // Each element of Parameters goes out with its runtime type recorded in the XML. Only
            // types the XML serializer knows, such as primitives, strings and the included
            // object[], can be sent.
            object[] results = this.Invoke("ExecuteScalar", new object[] {
                        ApplicationName,
                        FunctionName,
                        Parameters});
            // The cast to object does nothing. The runtime type of the value is whatever the
            // serializer read from the response's type information.
            return ((object)(results[0]));
        }
        
        public System.IAsyncResult BeginExecuteScalar(string ApplicationName, string FunctionName, object[] Parameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExecuteScalar", new object[] {
                        ApplicationName,
                        FunctionName,
                        Parameters}, callback, asyncState);
        }
        
        public object EndExecuteScalar(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((object)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/Authenticate", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Credential Authenticate(string ApplicationName, string Email, string Password) {
            // A failed login is whatever the server returns or throws. This proxy adds no checks
            // of its own before or after the call.
            object[] results = this.Invoke("Authenticate", new object[] {
                        ApplicationName,
                        Email,
                        Password});
            // Credential fields absent from the response XML keep their defaults: false,
            // Guid.Empty, 0 or null.
            return ((Credential)(results[0]));
        }
        
        public System.IAsyncResult BeginAuthenticate(string ApplicationName, string Email, string Password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Authenticate", new object[] {
                        ApplicationName,
                        Email,
                        Password}, callback, asyncState);
        }
        
        public Credential EndAuthenticate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Credential)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/AddUser", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid AddUser(string ApplicationName, string Email, string Password, int RoleID, string RoleLevel, int QuestionID, string SecretAnswer) {
            // Seven values in signature order. RoleID and QuestionID go out as XML integers; the
            // strings are sent as given, and a null string is omitted by the serializer.
            object[] results = this.Invoke("AddUser", new object[] {
                        ApplicationName,
                        Email,
                        Password,
                        RoleID,
                        RoleLevel,
                        QuestionID,
                        SecretAnswer});
            // The new user's identifier is unboxed to Guid. A response without a value cannot
            // satisfy this cast.
            return ((System.Guid)(results[0]));
        }
        
        public System.IAsyncResult BeginAddUser(string ApplicationName, string Email, string Password, int RoleID, string RoleLevel, int QuestionID, string SecretAnswer, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddUser", new object[] {
                        ApplicationName,
                        Email,
                        Password,
                        RoleID,
                        RoleLevel,
                        QuestionID,
                        SecretAnswer}, callback, asyncState);
        }
        
        public System.Guid EndAddUser(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Guid)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/IsUserExist", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsUserExist(string ApplicationName, string Email) {
            // Only the application name and email are sent. The reply is a single boolean.
            object[] results = this.Invoke("IsUserExist", new object[] {
                        ApplicationName,
                        Email});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginIsUserExist(string ApplicationName, string Email, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("IsUserExist", new object[] {
                        ApplicationName,
                        Email}, callback, asyncState);
        }
        
        public bool EndIsUserExist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/DeleteUser", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteUser(string ApplicationName, System.Guid CredentialID) {
            // No result is read. Success is signalled only by Invoke returning without throwing,
            // since server faults surface as exceptions from Invoke.
            this.Invoke("DeleteUser", new object[] {
                        ApplicationName,
                        CredentialID});
        }
        
        public System.IAsyncResult BeginDeleteUser(string ApplicationName, System.Guid CredentialID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteUser", new object[] {
                        ApplicationName,
                        CredentialID}, callback, asyncState);
        }
        
        /// <summary>
        /// Must still be called for a void operation, because it waits for completion and rethrows
        /// any server fault.
        /// </summary>
        public void EndDeleteUser(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/ActivateUser", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ActivateUser(string ApplicationName, System.Guid CredentialID) {
            // Same shape as DeleteUser: an application name and a credential Guid, and no return
            // value.
            this.Invoke("ActivateUser", new object[] {
                        ApplicationName,
                        CredentialID});
        }
        
        public System.IAsyncResult BeginActivateUser(string ApplicationName, System.Guid CredentialID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ActivateUser", new object[] {
                        ApplicationName,
                        CredentialID}, callback, asyncState);
        }
        
        public void EndActivateUser(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/InActivateUser", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void InActivateUser(string ApplicationName, System.Guid CredentialID) {
            // Mirrors ActivateUser under a different operation name.
            this.Invoke("InActivateUser", new object[] {
                        ApplicationName,
                        CredentialID});
        }
        
        public System.IAsyncResult BeginInActivateUser(string ApplicationName, System.Guid CredentialID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("InActivateUser", new object[] {
                        ApplicationName,
                        CredentialID}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginInActivateUser and rethrows any fault it raised.
        /// </summary>
        public void EndInActivateUser(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/UpdateCredentials", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateCredentials(string ApplicationName, System.Guid CredentialID, string Email, string oldPassword, string NewPassword, int QuestionID, string SecretAnswer) {
            // The lower-case oldPassword becomes the element name oldPassword in the wrapped
            // request. It must keep that exact spelling for the server to bind it.
            this.Invoke("UpdateCredentials", new object[] {
                        ApplicationName,
                        CredentialID,
                        Email,
                        oldPassword,
                        NewPassword,
                        QuestionID,
                        SecretAnswer});
        }
        
        public System.IAsyncResult BeginUpdateCredentials(string ApplicationName, System.Guid CredentialID, string Email, string oldPassword, string NewPassword, int QuestionID, string SecretAnswer, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateCredentials", new object[] {
                        ApplicationName,
                        CredentialID,
                        Email,
                        oldPassword,
                        NewPassword,
                        QuestionID,
                        SecretAnswer}, callback, asyncState);
        }
        
        public void EndUpdateCredentials(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/UpdateRole", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateRole(string ApplicationName, System.Guid CredentialID, int RoleID, string RoleLevel) {
            // Changes role data only; the email and password fields are not part of this request.
            this.Invoke("UpdateRole", new object[] {
                        ApplicationName,
                        CredentialID,
                        RoleID,
                        RoleLevel});
        }
        
        public System.IAsyncResult BeginUpdateRole(string ApplicationName, System.Guid CredentialID, int RoleID, string RoleLevel, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateRole", new object[] {
                        ApplicationName,
                        CredentialID,
                        RoleID,
                        RoleLevel}, callback, asyncState);
        }
        
        public void EndUpdateRole(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/GetEmailSecretAnswerQuestion", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Credential GetEmailSecretAnswerQuestion(string ApplicationName, System.Guid CredentialID) {
            // Returns a Credential looked up by its Guid. Fields the server leaves out arrive at
            // their defaults.
            object[] results = this.Invoke("GetEmailSecretAnswerQuestion", new object[] {
                        ApplicationName,
                        CredentialID});
            return ((Credential)(results[0]));
        }
        
        public System.IAsyncResult BeginGetEmailSecretAnswerQuestion(string ApplicationName, System.Guid CredentialID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetEmailSecretAnswerQuestion", new object[] {
                        ApplicationName,
                        CredentialID}, callback, asyncState);
        }
        
        public Credential EndGetEmailSecretAnswerQuestion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Credential)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/ResetPassword", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResetPassword(string ApplicationName, string Email, int QuestionID, string SecretAnswer) {
            // The new value is returned as a plain string from the first result element. A null
            // reply yields null here.
            object[] results = this.Invoke("ResetPassword", new object[] {
                        ApplicationName,
                        Email,
                        QuestionID,
                        SecretAnswer});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginResetPassword(string ApplicationName, string Email, int QuestionID, string SecretAnswer, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ResetPassword", new object[] {
                        ApplicationName,
                        Email,
                        QuestionID,
                        SecretAnswer}, callback, asyncState);
        }
        
        public string EndResetPassword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/GetQuestions", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetQuestions(string ApplicationName) {
            // Takes only the application name, so the returned DataSet is chosen by application
            // alone.
            object[] results = this.Invoke("GetQuestions", new object[] {
                        ApplicationName});
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BeginGetQuestions(string ApplicationName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetQuestions", new object[] {
                        ApplicationName}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call from BeginGetQuestions, rethrows any fault and casts the first result
        /// to DataSet.
        /// </summary>
        public System.Data.DataSet EndGetQuestions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
    }
    
    /// <summary>
    /// Public fields are serialized as child elements in the service namespace, in declaration
    /// order and under their field names. Renaming or reordering them changes the expected XML.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/PIIWebService/")]
    public class Credential {
        
        /// <summary>
        /// A value type with no null state, so an absent element reads as false.
        /// </summary>
        public bool IsPasswordExpired;
        
        /// <summary>
        /// Guid.Empty when the response omits it.
        /// </summary>
        public System.Guid CredentialID;
        
        public string Email;
        
        /// <summary>
        /// Together with SecretAnswer, this field carries the same values that AddUser,
        /// UpdateCredentials and ResetPassword send as separate parameters.
        /// </summary>
        public int QuestionID;
        
        public string SecretAnswer;
        
        public int RoleID;
        
        public string RoleLevel;
    }
}
