namespace Autodesk.Private.SubAwareService
{
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name = "webservicesPort", Namespace = "http://subaware.example:7001/SubAwareService")]
    [Autodesk.Windows.PrivateUseOnly]
    [System.Xml.Serialization.XmlSerializerAssemblyAttribute("AlneRa")]
    public class webservices : System.Web.Services.Protocols.SoapHttpClientProtocol
    {

        private System.Threading.SendOrPostCallback getSubAwareStatusOperationCompleted;

        private System.Threading.SendOrPostCallback getElearningCoursesOperationCompleted;

        /// <remarks/>
        public webservices(string url)
        {
            this.Url = url;
        }

        /// <remarks/>
        public event getSubAwareStatusCompletedEventHandler getSubAwareStatusCompleted;

        /// <remarks/>
        public event getElearningCoursesCompletedEventHandler getElearningCoursesCompleted;

        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "http://subaware.example:7001/SubAwareService", ResponseNamespace = "http://subaware.example:7001/SubAwareService")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public string getSubAwareStatus(string @string)
        {
            object[] results = this.Invoke("getSubAwareStatus", new object[] {
                    @string});
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BegingetSubAwareStatus(string @string, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("getSubAwareStatus", new object[] {
                    @string}, callback, asyncState);
        }

        /// <remarks/>
        public string EndgetSubAwareStatus(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void getSubAwareStatusAsync(string @string)
        {
            this.getSubAwareStatusAsync(@string, null);
        }

        /// <remarks/>
        public void getSubAwareStatusAsync(string @string, object userState)
        {
            if ((this.getSubAwareStatusOperationCompleted == null))
            {
                this.getSubAwareStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSubAwareStatusOperationCompleted);
            }
            this.InvokeAsync("getSubAwareStatus", new object[] {
                    @string}, this.getSubAwareStatusOperationCompleted, userState);
        }

        private void OngetSubAwareStatusOperationCompleted(object arg)
        {
            if ((this.getSubAwareStatusCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSubAwareStatusCompleted(this, new getSubAwareStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace = "http://subaware.example:7001/SubAwareService", ResponseNamespace = "http://subaware.example:7001/SubAwareService")]
        [return: System.Xml.Serialization.SoapElementAttribute("result")]
        public string getElearningCourses(string @string)
        {
            object[] results = this.Invoke("getElearningCourses", new object[] {
                    @string});
            return ((string)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BegingetElearningCourses(string @string, System.AsyncCallback callback, object asyncState)
        {
            return this.BeginInvoke("getElearningCourses", new object[] {
                    @string}, callback, asyncState);
        }

        /// <remarks/>
        public string EndgetElearningCourses(System.IAsyncResult asyncResult)
        {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }

        /// <remarks/>
        public void getElearningCoursesAsync(string @string)
        {
            this.getElearningCoursesAsync(@string, null);
        }

        /// <remarks/>
        public void getElearningCoursesAsync(string @string, object userState)
        {
            if ((this.getElearningCoursesOperationCompleted == null))
            {
                this.getElearningCoursesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetElearningCoursesOperationCompleted);
            }
            this.InvokeAsync("getElearningCourses", new object[] {
                    @string}, this.getElearningCoursesOperationCompleted, userState);
        }

        private void OngetElearningCoursesOperationCompleted(object arg)
        {
            if ((this.getElearningCoursesCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getElearningCoursesCompleted(this, new getElearningCoursesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        public new void CancelAsync(object userState)
        {
            base.CancelAsync(userState);
        }

    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [Autodesk.Windows.PrivateUseOnly]
    public delegate void getSubAwareStatusCompletedEventHandler(object sender, getSubAwareStatusCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Autodesk.Windows.PrivateUseOnly]
    public class getSubAwareStatusCompletedEventArgs : AsyncCompletedEventArgs
    {

        private object[] results;

        internal getSubAwareStatusCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public string Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [Autodesk.Windows.PrivateUseOnly]
    public delegate void getElearningCoursesCompletedEventHandler(object sender, getElearningCoursesCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [Autodesk.Windows.PrivateUseOnly]
    public class getElearningCoursesCompletedEventArgs : AsyncCompletedEventArgs
    {

        private object[] results;

        internal getElearningCoursesCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) :
            base(exception, cancelled, userState)
        {
            this.results = results;
        }

        /// <remarks/>
        public string Result
        {
            get
            {
                base.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
