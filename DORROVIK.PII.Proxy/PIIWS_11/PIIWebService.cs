/*
 * Client-side SOAP proxy for the PII web service, built on SoapHttpClientProtocol. Every operation
 * comes in three forms: a synchronous method that calls Invoke, and a Begin/End pair that calls
 * BeginInvoke and EndInvoke. All three pack the arguments into an object array in the service's
 * parameter order and read the reply from element 0 of the returned array. The attributes drive
 * serialization: each SoapDocumentMethodAttribute fixes the SOAPAction and the namespace of the
 * literal, wrapped request and response, and Credential is the data shape that the authentication
 * and lookup operations return.
 */
namespace DORROVIK.PII.Proxy.PIIWS_11 {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these methods, and DesignerCategory("code")
    /// opens the file as code rather than in a designer. The binding attribute ties the class to
    /// the PIIInterfaceSoap binding in the namespace that every method attribute repeats.
    /// XmlInclude registers object[] with the serializer so that an array can be written where the
    /// declared type is object, as in the Parameters argument.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PIIInterfaceSoap", Namespace="http://services.example/PIIWebService/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(object[]))]
    public class PIIInterface : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// A new instance starts out pointed at the built-in endpoint; callers that need another
        /// server assign Url after construction and before the first call.
        /// </summary>
        public PIIInterface() {
            this.Url = "https://piiserver.example/PIIInterface.asmx";
        }
        
        /// <summary>
        /// The first argument is the SOAPAction header value. Literal use with Wrapped style means
        /// the three arguments travel as child elements of one Execute element in the service
        /// namespace, with element names taken from the parameter names, so renaming a parameter
        /// changes what goes on the wire.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/Execute", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet Execute(string ApplicationName, string FunctionName, object[] Parameters) {
            // The string passed to Invoke names this C# method, and the base class uses it to find
            // the attribute above by reflection, so renaming the method without changing the
            // string breaks the call. The values in the array map to the parameters by position.
            object[] results = this.Invoke("Execute", new object[] {
                        ApplicationName,
                        FunctionName,
                        Parameters});
            // Element 0 holds the deserialized return value; the cast throws InvalidCastException
            // if the reply carries another type.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Sends the same request without blocking; callback runs when the reply arrives, and
        /// asyncState can be read back from the returned IAsyncResult.
        /// </summary>
        public System.IAsyncResult BeginExecute(string ApplicationName, string FunctionName, object[] Parameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Execute", new object[] {
                        ApplicationName,
                        FunctionName,
                        Parameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult that BeginExecute returned. It waits until the reply is
        /// in, rethrows any fault raised by the call, and unpacks element 0 just as the synchronous
        /// form does.
        /// </summary>
        public System.Data.DataSet EndExecute(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Same binding settings as Execute; only the SOAPAction and the wrapper element name
        /// change to ExecuteNoResult.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/ExecuteNoResult", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ExecuteNoResult(string ApplicationName, string FunctionName, object[] Parameters) {
            // Packs the arguments just as Execute does; only the operation name and the result
            // type differ.
            object[] results = this.Invoke("ExecuteNoResult", new object[] {
                        ApplicationName,
                        FunctionName,
                        Parameters});
            // The reply value is unboxed to int, so the service must return an integer element for
            // this cast to succeed.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Non-blocking form; pair every call with EndExecuteNoResult to collect the integer and
        /// any fault.
        /// </summary>
        public System.IAsyncResult BeginExecuteNoResult(string ApplicationName, string FunctionName, object[] Parameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExecuteNoResult", new object[] {
                        ApplicationName,
                        FunctionName,
                        Parameters}, callback, asyncState);
        }
        
        /// <summary>
        /// Unboxes element 0 exactly as the synchronous ExecuteNoResult does.
        /// </summary>
        public int EndExecuteNoResult(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/ExecuteScalar", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public object ExecuteScalar(string ApplicationName, string FunctionName, object[] Parameters) {
            // The result is declared as object, so its runtime type is whatever the serializer
            // produced from the reply.
            object[] results = this.Invoke("ExecuteScalar", new object[] {
                        ApplicationName,
                        FunctionName,
                        Parameters});
            // The cast to object changes nothing; the deserialized value is passed on as it is.
            return ((object)(results[0]));
        }
        
        public System.IAsyncResult BeginExecuteScalar(string ApplicationName, string FunctionName, object[] Parameters, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ExecuteScalar", new object[] {
                        ApplicationName,
                        FunctionName,
                        Parameters}, callback, asyncState);
        }
        
        /// <summary>
        /// The asynchronous result is returned untyped, just as in the synchronous form.
        /// </summary>
        public object EndExecuteScalar(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((object)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/Authenticate", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Credential Authenticate(string ApplicationName, string Email, string Password) {
            // The email and password travel as plain string elements inside the request body, in
            // that order after the application name.
            object[] results = this.Invoke("Authenticate", new object[] {
                        ApplicationName,
                        Email,
                        Password});
            // A cast of a reference type lets a null reply value through unchanged, so the caller
            // sees null rather than an exception.
            return ((Credential)(results[0]));
        }
        
        public System.IAsyncResult BeginAuthenticate(string ApplicationName, string Email, string Password, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Authenticate", new object[] {
                        ApplicationName,
                        Email,
                        Password}, callback, asyncState);
        }
        
        /// <summary>
        /// Same cast as the synchronous Authenticate, applied to the finished asynchronous call.
        /// </summary>
        public Credential EndAuthenticate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Credential)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/AddUser", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Guid AddUser(string ApplicationName, string Email, string Password, int RoleID, string RoleLevel, int QuestionID, string SecretAnswer) {
            // Seven values in a fixed order; RoleID and QuestionID are ints that are boxed into
            // the object array, and their position alone decides which service parameter each one
            // fills.
            object[] results = this.Invoke("AddUser", new object[] {
                        ApplicationName,
                        Email,
                        Password,
                        RoleID,
                        RoleLevel,
                        QuestionID,
                        SecretAnswer});
            // Unboxed to Guid, a value type that cannot be null, so a reply without an identifier
            // fails here instead of returning an empty key.
            return ((System.Guid)(results[0]));
        }
        
        /// <summary>
        /// The asynchronous form takes the same seven values followed by the callback and state.
        /// </summary>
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
            // Unboxes the new credential's Guid once the asynchronous call completes.
            return ((System.Guid)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/IsUserExist", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsUserExist(string ApplicationName, string Email) {
            // A two-argument request; the reply is read from element 0 and unboxed to bool.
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
        
        /// <summary>
        /// Yields the same bool as IsUserExist once the asynchronous call has finished.
        /// </summary>
        public bool EndIsUserExist(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/DeleteUser", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void DeleteUser(string ApplicationName, System.Guid CredentialID) {
            // Void operation: the array that Invoke returns is ignored, and only an exception
            // reports a failure.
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
        /// EndInvoke is still required to complete the call and surface any fault, even though
        /// there is no value to return.
        /// </summary>
        public void EndDeleteUser(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/ActivateUser", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void ActivateUser(string ApplicationName, System.Guid CredentialID) {
            // Same two-argument shape as DeleteUser; only the operation name differs.
            this.Invoke("ActivateUser", new object[] {
                        ApplicationName,
                        CredentialID});
        }
        
        public System.IAsyncResult BeginActivateUser(string ApplicationName, System.Guid CredentialID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ActivateUser", new object[] {
                        ApplicationName,
                        CredentialID}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes the asynchronous activation; a failure surfaces here as an exception.
        /// </summary>
        public void EndActivateUser(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/InActivateUser", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void InActivateUser(string ApplicationName, System.Guid CredentialID) {
            // Same two-argument shape again; only the operation name selects inactivation.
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
        /// Completes the asynchronous inactivation and rethrows any fault from the call.
        /// </summary>
        public void EndInActivateUser(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/UpdateCredentials", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void UpdateCredentials(string ApplicationName, System.Guid CredentialID, string Email, string oldPassword, string NewPassword, int QuestionID, string SecretAnswer) {
            // Seven arguments with CredentialID second. oldPassword and NewPassword are both
            // strings, so swapping them here would still compile, and their order can only be
            // checked by reading.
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
            // The asynchronous form keeps the same argument order as the synchronous
            // UpdateCredentials.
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
            // RoleID goes as an int and RoleLevel as a string, in that order after the
            // CredentialID.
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
        
        /// <summary>
        /// Completes the role update; there is no result, only a possible fault.
        /// </summary>
        public void EndUpdateRole(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/GetEmailSecretAnswerQuestion", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public Credential GetEmailSecretAnswerQuestion(string ApplicationName, System.Guid CredentialID) {
            // The lookup needs only the application name and the CredentialID.
            object[] results = this.Invoke("GetEmailSecretAnswerQuestion", new object[] {
                        ApplicationName,
                        CredentialID});
            // The reply is cast to Credential, which has no password field, so a password can
            // never come back through this operation.
            return ((Credential)(results[0]));
        }
        
        public System.IAsyncResult BeginGetEmailSecretAnswerQuestion(string ApplicationName, System.Guid CredentialID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetEmailSecretAnswerQuestion", new object[] {
                        ApplicationName,
                        CredentialID}, callback, asyncState);
        }
        
        /// <summary>
        /// Same Credential cast as the synchronous lookup.
        /// </summary>
        public Credential EndGetEmailSecretAnswerQuestion(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((Credential)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/ResetPassword", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ResetPassword(string ApplicationName, string Email, int QuestionID, string SecretAnswer) {
            // The email, question ID and answer go together; the server's newly generated password
            // comes back as element 0.
            object[] results = this.Invoke("ResetPassword", new object[] {
                        ApplicationName,
                        Email,
                        QuestionID,
                        SecretAnswer});
            // The new password is returned as a plain string.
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
            // Returns the same string result once the asynchronous reset completes.
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.example/PIIWebService/GetQuestions", RequestNamespace="http://services.example/PIIWebService/", ResponseNamespace="http://services.example/PIIWebService/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetQuestions(string ApplicationName) {
            // A single-argument request: the application name alone selects which questions come
            // back.
            object[] results = this.Invoke("GetQuestions", new object[] {
                        ApplicationName});
            // The reply is deserialized into a DataSet, which keeps the table and column layout
            // sent by the service.
            return ((System.Data.DataSet)(results[0]));
        }
        
        public System.IAsyncResult BeginGetQuestions(string ApplicationName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetQuestions", new object[] {
                        ApplicationName}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the question DataSet once the asynchronous call has completed.
        /// </summary>
        public System.Data.DataSet EndGetQuestions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((System.Data.DataSet)(results[0]));
        }
    }
    
    /// <summary>
    /// A plain data type that XmlSerializer fills from reply elements in the service namespace; it
    /// has only public fields and the implicit parameterless constructor, which is what the
    /// serializer needs to build it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.example/PIIWebService/")]
    public class Credential {
        
        /// <summary>
        /// The key that DeleteUser, ActivateUser, InActivateUser, UpdateCredentials, UpdateRole and
        /// GetEmailSecretAnswerQuestion take as input.
        /// </summary>
        public System.Guid CredentialID;
        
        public string Email;
        
        /// <summary>
        /// Pairs with SecretAnswer, matching the QuestionID and SecretAnswer arguments of AddUser
        /// and UpdateCredentials.
        /// </summary>
        public int QuestionID;
        
        public string SecretAnswer;
        
        /// <summary>
        /// Pairs with RoleLevel, the same two values that AddUser and UpdateRole send.
        /// </summary>
        public int RoleID;
        
        public string RoleLevel;
    }
}
